/*
 * Shows an image-only document in a Windows Forms user control. The left Infragistics explorer bar
 * holds one thumbnail item per page, and each item's Tag is the page object. The right-hand image
 * editor shows the selected page. The order of the bar items is the page order, and
 * ApplyChangesToDocument copies it back into the document after any insert, delete or drag
 * reorder. Setting Document fills the bar, starts a background pass that loads missing thumbnails,
 * and shows page 0; turning EditModeEnabled on locks the page file and shows the toolbar, and
 * turning it off writes pending image changes, saves and unlocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Common.Documents;
using Rallato.Common.Security;
using Rallato.Document.CommonUtils.CaptureDevices;
using Rallato.Document.CommonUtils.Controls;
using Rallato.Document.CommonUtils.Import;
using Rallato.Document.CommonUtils.ImageForms;
using Rallato.Document.CommonUtils.Settings;
using Rallato.Imaging;
using Rallato.Shared.Legacy;
using Rallato.POAssist.Documents;
using Pelnero.Common.Helpers;

namespace Rallato.Document.Viewer
{
    /// <summary>
    /// Implements IDocumentViewControl for image documents only: Format always reports Image, and
    /// the Document setter throws for a document with no pages, or with one page whose PageData is
    /// null.
    /// </summary>
    public  class ImageViewControl : UserControl, IDocumentViewControl
    {
        /// <summary>
        /// Created on the first entry into edit mode by PopulateAcquireMenu and kept afterwards;
        /// its callback DocumentsAcquired turns captured images into new pages.
        /// </summary>
        private StandardAcqusitionManager          _acquistionManager;

        /// <summary>
        /// The document on display; it is cast to IEditableDocument for every edit, and its
        /// DocumentPages list is replaced from the bar order by ApplyChangesToDocument.
        /// </summary>
        private IDocument                          _document;
        /// <summary>
        /// Set only through the write-only Manager property; when present, its events are suspended
        /// while edit mode is being left and resumed afterwards.
        /// </summary>
        private DocumentManager                    m_man;

        /// <summary>
        /// Page loaded in the editor, null until the first successful GoToPageNumber; its bar
        /// position is found by comparing item Tags with it by reference.
        /// </summary>
        private IDocumentImagePage                 _previewingPage;
        /// <summary>
        /// True only while GoToPageNumber hands the new page's image to the editor, so
        /// ImageEditor1_ImageChangedEvent does not paste that image onto the thumbnail during the
        /// switch.
        /// </summary>
        private bool                               _changingPageNumber;

        /// <summary>
        /// Backing field for EditModeEnabled; toolbar clicks, item drops and image-change events
        /// are ignored while it is false.
        /// </summary>
        private bool                               m_editModeEnabled;
        private bool                               _showPageList = true;

        /// <summary>
        /// Replaced by a new worker on each StartAsyncThumbnailLoading; this first instance gets no
        /// DoWork handler and is only ever cancelled.
        /// </summary>
        private BackgroundWorker                   _thumbnailImageLoader = new BackgroundWorker();
        /// <summary>
        /// Pixel box for thumbnails, used both as the explorer bar's large image size and as the
        /// size requested from SafeGetThumbnailFromFile.
        /// </summary>
        private const int            THUMB_WIDTH   = 95;
        private const int            THUMB_HEIGHT  = 125;
        /// <summary>
        /// Sentinel for InsertPages meaning append after the last page; InsertPages replaces it
        /// with the document's page count.
        /// </summary>
        private const int            INSERTPAGE_AT_END = -1;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created by InitializeComponent; code reaches tools and status panels by string key, so
        /// those keys must match the designer.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel DocViewControl_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DocViewControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DocViewControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DocViewControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DocViewControl_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
        private Rallato.Document.CommonUtils.Controls.PreviewZoomCombo ultraComboEditorZoom;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ultraExplorerBar1;
        private Rallato.Document.CommonUtils.ImageForms.ImageEditor imageEditor1;

        /// <summary>
        /// InitializeComponent must run first because the bar group, toolbar manager and status bar
        /// used below are created there. The toolbar starts hidden and becomes visible only in edit
        /// mode.
        /// </summary>
        public ImageViewControl()
        {
            InitializeComponent();

            // Thumbnails are shown as large images with the page label below, sized to the
            // THUMB_WIDTH by THUMB_HEIGHT box.
            ultraExplorerBar1.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.LargeImagesWithTextBelow;
            ultraExplorerBar1.GroupSettings.ShowToolTips = DefaultableBoolean.True;
            ultraExplorerBar1.ImageSizeLarge = new Size( THUMB_WIDTH, THUMB_HEIGHT);

            imageEditor1.Visible         = true;
            _previewingPage              = null;
            ultraToolbarsManager1.Visible   = false;
            ultraStatusBar1.Visible         = true;

            _thumbnailImageLoader.WorkerSupportsCancellation = true;

            // Group gradient colours come from the shared settings; OnDCSettingChanged repeats
            // these two assignments when those settings change.
            ultraExplorerBar1.Groups[0].Settings.AppearancesLarge.Appearance.BackColor    =
                DCSettingsManager.DisplayColor_Top;
            ultraExplorerBar1.Groups[0].Settings.AppearancesLarge.Appearance.BackColor2   =
                DCSettingsManager.DisplayColor_Bottom;
            ultraExplorerBar1.Groups[0].Settings.AppearancesLarge.Appearance.BackGradientStyle = GradientStyle.Vertical;

            // Static event subscription; Dispose removes it so the settings manager does not keep
            // a reference to a disposed control.
            DCSettingsManager.DCSettingsChangedEvent += OnDCSettingChanged;

            //Pendo setup for UltraToolbarManager
            ToolStripPendoHelper.InitToolbarManager(ultraToolbarsManager1);
        }

        /// <summary>
        /// Flag test on the changed-item mask: the colours are repainted whenever DisplayColors is
        /// among the changed items, even if other flags are also set, and nothing happens
        /// otherwise.
        /// </summary>
        private void OnDCSettingChanged(EDCSettingChangedItem changedItem)
        {
            if ((changedItem & EDCSettingChangedItem.DisplayColors) == EDCSettingChangedItem.DisplayColors)
            {
                ultraExplorerBar1.Groups[0].Settings.AppearancesLarge.Appearance.BackColor = DCSettingsManager.DisplayColor_Top;
                ultraExplorerBar1.Groups[0].Settings.AppearancesLarge.Appearance.BackColor2 = DCSettingsManager.DisplayColor_Bottom;
            }
        }

        /// <summary>
        /// Only requests cancellation and returns at once without waiting; DoWork checks the flag
        /// before each item, so the thumbnail already being read still finishes.
        /// </summary>
        private void StopAsyncThumbnailLoading()
        {
            if (_thumbnailImageLoader.IsBusy)
            {
                _thumbnailImageLoader.CancelAsync();
            }
        }

        /// <summary>
        /// Detaches and disposes the current worker, then starts a new one with the handler
        /// attached. Each call therefore begins a fresh pass over every bar item from the first
        /// one.
        /// </summary>
        private void StartAsyncThumbnailLoading()
        {
      _thumbnailImageLoader.DoWork -= new DoWorkEventHandler(ThumbnailImageLoader_DoWork);
      _thumbnailImageLoader.Dispose();
      _thumbnailImageLoader = null;
      _thumbnailImageLoader = new BackgroundWorker();
      _thumbnailImageLoader.DoWork += new DoWorkEventHandler(ThumbnailImageLoader_DoWork);

      _thumbnailImageLoader.WorkerSupportsCancellation = true;
            _thumbnailImageLoader.RunWorkerAsync();
        }

        /// <summary>
        /// Signature used with Invoke to run UpdateThumbnail on the UI thread from the worker.
        /// </summary>
        private delegate void ControlPageUpdate(Image i, UltraExplorerBarItem item);

        /// <summary>
        /// Runs on the worker thread. It walks the bar items in order and, for each page without a
        /// cached image, reads a thumbnail from the file path in PageData and puts it on the item.
        /// Pages that already have a cached image are skipped because AddPageNodeToPagesBar showed
        /// that image.
        /// </summary>
        private void ThumbnailImageLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.Document != null)
            {
                foreach (UltraExplorerBarItem item in ultraExplorerBar1.Groups[0].Items)
                {
                    IDocumentPage iDocPage = item.Tag as IDocumentPage;

                    // Checked before each item, so a StopAsyncThumbnailLoading call takes effect
                    // between two files.
                    if ((sender as BackgroundWorker).CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if ((iDocPage as IDocumentImagePage).CachedImage == null)
                    {
                        try
                        {
                            Image i = StandardAcqusitionManager.SafeGetThumbnailFromFile(
                                iDocPage.PageData as string,
                                THUMB_WIDTH,
                                THUMB_HEIGHT);

                            // Invoke blocks the worker until the UI thread has set the image, so
                            // items are updated one at a time in bar order.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ControlPageUpdate(UpdateThumbnail), new object[] { i, item });
                            }
                            else
                            {
                                UpdateThumbnail(i, item);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing file leaves the item's stand-by image in place, and the
                            // loop goes on with the next item.
                            System.Console.WriteLine("Error loading image for thumbnail, default page icon will remain; " + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null image or item leaves the current thumbnail unchanged.
        /// </summary>
        private void UpdateThumbnail(Image image, UltraExplorerBarItem item)
        {
            if (image != null && item != null)
            {
                item.Settings.AppearancesLarge.Appearance.Image = image;
            }
        }

        /// <summary>
        /// Fills the AddPage popup with capture devices once; later calls do nothing because the
        /// manager already exists. Acquisition is limited to image types, and results arrive
        /// through DocumentsAcquired.
        /// </summary>
        private void PopulateAcquireMenu()
        {
            if (_acquistionManager == null)
            {
                _acquistionManager = new StandardAcqusitionManager( DocumentsAcquired );
                _acquistionManager.PopulateInfragisticsAcquireMenuExcludePatPicture(ultraToolbarsManager1,
                    ultraToolbarsManager1.Tools["AddPage"] as Infragistics.Win.UltraWinToolbars.PopupMenuTool, null );
                _acquistionManager.RestrictAcqusitionToImageType();
            }
        }

        private void DocumentsAcquired(string deviceName, List<CapturedDocument> acquiredImages)
        {
            // New pages are appended after the last page and the last one created is selected.
            InsertPages(deviceName, acquiredImages, true);
        }

        /// <summary>
        /// Inserts captured documents into the current document. Returns true if successful, false if not.
        /// </summary>
        private bool InsertPages(string deviceName, List<CapturedDocument> addItems, bool selectNewPage = true, int insertPosition = INSERTPAGE_AT_END)
        {
            // Appending starts at the current page count; for example, with 3 pages, two new
            // images go to bar positions 3 and 4.
            if (insertPosition == INSERTPAGE_AT_END)
            {
                insertPosition = _document.NumberOfPages;
            }

            // Without the EditImages right the whole body is skipped, nothing is added, and the
            // method returns true.
            if (Password.CheckRights(EPermission.EditImages))
            {
                try
                {
                    bool imageAdded = false;
                    if (addItems.Count > 0)
                    {
                        // The worker is stopped before the bar items change, so its pass does not
                        // walk the list while items are being inserted.
                        StopAsyncThumbnailLoading();
                    }

                    IDocumentPage lastAdded = null;
                    foreach (CapturedDocument item in addItems)
                    {
                        // Items that are not images are skipped; if none in the batch is an image,
                        // the message below is shown.
                        if (item.EDocumentFormat == EDocumentFormat.Image)
                        {
                            IDocumentPage newPage = (_document as IEditableDocument).CreateBlankPage();
                            if (newPage != null)
                            {
                                // A bitmap from a device or a drag is written to a new temp file
                                // so the page has a file path in PageData. The bitmap also becomes
                                // the cached image, so the page needs no thumbnail load.
                                if (item.ECapturedDataFormat == ECapturedObjectDataFormat.Image)
                                {
                                    // this item came from an acqusition device
                                    newPage.PageData = Path.GetTempFileName();
                                    StandardAcqusitionManager.SaveImageWithDocumentCenterCompressionSettings(
                                        newPage.PageData as string,
                                        item.Data as Image);
                                    (newPage as IDocumentImagePage).CachedImage = item.Data as Image;
                                }
                                else if (item.ECapturedDataFormat == ECapturedObjectDataFormat.Path)
                                {
                                    // Path items keep the dropped or imported file as their data;
                                    // a DCPage also records the file's name.
                                    if (newPage is DCPage)
                                    {
                                        FileInfo fi = new FileInfo(item.Data as string);
                                        (newPage as DCPage).OriginalFileName = fi.Name;
                                    }

                                    newPage.PageData = item.Data as string;
                                }

                                newPage.Orientation = EImageOrientation.NotSet;
                                lastAdded = newPage;
                            }
                            // insertPosition goes up by one for each image item, so a batch keeps
                            // the order of addItems in the bar.
                            AddPageNodeToPagesBar(newPage as IDocumentImagePage, insertPosition);
                            insertPosition++;
                            imageAdded = true;
                        }
                    }

                    if (imageAdded == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Can not add a non-image.", "Pelnero Dental Systems",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    if (selectNewPage == true &&
                        lastAdded != null)
                    {
                        // Selects the last page created, looking up its bar index after every
                        // insert has shifted the items.
                        GoToPageNumber(IndexPageIndexOf(lastAdded));
                    }

                    // The page list is committed once for the whole batch, and the status bar is
                    // refreshed after that commit.
                    ApplyChangesToDocument();
                    UpdateStatusBar();

                    if (addItems.Count > 0)
                    {
                        // Restarts the worker so new path-based pages get real thumbnails in place
                        // of the stand-by image.
                        StartAsyncThumbnailLoading();
                    }
                }
                catch (Exception e)
                {
                    // Any exception is logged and reported, and the method returns false.
                    System.Console.WriteLine("Error adding a page via the image view control. : " + e.Message);
                    System.Windows.Forms.MessageBox.Show("Error adding page to the document", "Pelnero Dental Systems",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the bar from the document in page order. The worker is started only if at least
        /// one page lacks a cached image; if every page already has one, no background pass runs.
        /// </summary>
        private void PopulatePagesBar()
        {
            bool        startLoader = false;

            ultraExplorerBar1.Groups[0].Items.Clear();
            StopAsyncThumbnailLoading();

            for (int pageIdx = 0; pageIdx < _document.DocumentPages.Count; pageIdx++)
            {
                AddPageNodeToPagesBar(_document.DocumentPages[pageIdx] as IDocumentImagePage, pageIdx);

                if (!startLoader && (_document.DocumentPages[pageIdx] as IDocumentImagePage).CachedImage == null)
                {
                    startLoader = true;
                }
            }

            if (startLoader)
            {
                StartAsyncThumbnailLoading();
            }
        }

        /// <summary>
        /// Creates one bar item whose Tag is the page; every other method maps between bar
        /// positions and pages through this Tag. A page without a cached image shows the stand-by
        /// resource until the worker replaces it.
        /// </summary>
        private void AddPageNodeToPagesBar(IDocumentImagePage page, int insertPos)
        {
            UltraExplorerBarGroup group = ultraExplorerBar1.Groups[0];
            UltraExplorerBarItem item = new UltraExplorerBarItem();
            // Label is the position plus one, so index 2 reads "Page 3"; ReassignPageNumbers later
            // rewrites labels with the localized format.
            item.Text = string.Format("Page {0}", insertPos + 1);

            Infragistics.Win.Appearance appear = new Infragistics.Win.Appearance();
            if (page.CachedImage != null)
            {
                appear.Image = page.CachedImage;
            }
            else
            {
                appear.Image = global::Rallato.Document.Viewer.Properties.Resources.StandByPage;
            }
            item.Settings.AppearancesLarge.Appearance = appear;
            item.ToolTipText = item.Text;
            item.Tag = page;

            // Adds at the end when the position equals the item count. Otherwise the item is
            // inserted and all labels are renumbered, because every later item has moved down by
            // one.
            if (insertPos == ultraExplorerBar1.Groups[0].Items.Count)
            {
                group.Items.Add(item);
            }
            else
            {
                group.Items.Insert(insertPos, item);
                ReassignPageNumbers();
            }
        }

        /// <summary>
        /// Linear scan comparing each item's Tag with the page by reference. Returns the bar index,
        /// or -1 when no item holds that page, such as when no page is being previewed yet.
        /// </summary>
        private int IndexPageIndexOf(IDocumentPage page)
        {
            UltraExplorerBarItemsCollection items = ultraExplorerBar1.Groups[0].Items;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Tag == page)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Dragging is only enabled in edit mode, so this check matches the drag setting. After a
        /// reorder the labels are renumbered, the dropped item is shown at its new index, and the
        /// new order is committed to the document.
        /// </summary>
        private void ultraExplorerBar1_ItemDropped(object sender, ItemDroppedEventArgs e)
        {
            if (m_editModeEnabled == true)
            {
                ReassignPageNumbers();
                GoToPageNumber(e.Item.Index);
                ApplyChangesToDocument();
            }
        }

        /// <summary>
        /// Relabels every item 1..N in bar order using the localized "PageNum" format.
        /// </summary>
        private void ReassignPageNumbers()
        {
            int pageNum = 1;

            foreach (UltraExplorerBarItem item in this.ultraExplorerBar1.Groups[0].Items)
            {
                item.Text = string.Format(DVStringManager.GetString("PageNum"), pageNum++);
            }
        }

        private void ultraExplorerBar1_ItemClick(object sender, ItemEventArgs e)
        {
            // Clicking the page that is already shown does nothing, so it is not saved and
            // reloaded.
            if (e.Item.Tag != _previewingPage)
            {
                GoToPageNumber(e.Item.Index);
            }
        }

        public DocumentManager Manager
        {
            set
            {
                m_man = value;
            }
        }

        /// <summary>
        /// False for a null document, for one that does not implement IEditableDocument, and for a
        /// locked one.
        /// </summary>
        private bool DocumentCanBeEdited
        {
            get
            {
                if (_document == null ||
                    !(_document is IEditableDocument) ||
                    (_document as IEditableDocument).IsLocked)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Shows "Page x of N", where x is the previewed page's bar index plus one; for example,
        /// index 1 of 4 pages reads "Page 2 of 4". The Back and Next buttons are disabled when
        /// there are fewer than two pages, and the whole bar is disabled with no document.
        /// </summary>
        private void UpdateStatusBar()
        {
            if (_document == null)
            {
                ultraStatusBar1.Panels["PageNumOfNum"].Text = string.Empty;
                ultraStatusBar1.Enabled = false;
            }
            else
            {
                ultraStatusBar1.Panels["PageNumOfNum"].Text =
                    String.Format("Page {0} of {1}", IndexPageIndexOf(_previewingPage) + 1, _document.NumberOfPages);
                ultraStatusBar1.Enabled = true;

                if (_document.DocumentPages.Count < 2)
                {
                    ultraStatusBar1.Panels["BackOnePage"].Enabled = false;
                    ultraStatusBar1.Panels["NextPage"].Enabled = false;
                }
                else
                {
                    ultraStatusBar1.Panels["BackOnePage"].Enabled = true;
                    ultraStatusBar1.Panels["NextPage"].Enabled = true;
                }
            }
        }

        /// <summary>
        /// Subscribed only after a document's first page has loaded, and ignored outside edit mode.
        /// A load-file change disables Save, Undo and UndoAll, while any other change enables them.
        /// Either kind of change sets ContentModified.
        /// </summary>
        private void ImageEditor1_ImageChangedEvent(EImageStack reason)
        {
            if (m_editModeEnabled == true)
            {
                // Enable the toolbar items on a change.
                bool enableToolbars = reason != EImageStack.loadImageFile;
                
                ultraToolbarsManager1.Tools["Save"].SharedProps.Enabled = enableToolbars;
                ultraToolbarsManager1.Tools["Undo"].SharedProps.Enabled = enableToolbars;
                ultraToolbarsManager1.Tools["UndoAll"].SharedProps.Enabled = enableToolbars;
                ContentModified = true;
                // The previewed page's thumbnail follows the editor image, except during a page
                // switch; the loop stops at the first matching item.
                if (imageEditor1.Image != null && !_changingPageNumber)
                {
                    // update thumbnail in page viewer
                    foreach (UltraExplorerBarItem item in ultraExplorerBar1.Groups[0].Items)
                    {
                        if (item.Tag == _previewingPage)
                        {
                            item.Settings.AppearancesLarge.Appearance.Image = imageEditor1.Image;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used for when an image has some operation performed, we want to
        /// update the image file
        /// </summary>
        public void UpdatePage(IDocumentImagePage updateMe, Image i)
        {
            // Finds the page's bar item and shows the new image on it before saving. Only after a
            // successful save does the image become the cached image, refresh the editor if this
            // page is shown, and get committed. A page not in the bar is ignored.
            foreach (UltraExplorerBarItem item in ultraExplorerBar1.Groups[0].Items)
            {
                if (item.Tag == updateMe)
                {
                    item.Settings.AppearancesLarge.Appearance.Image = i;

                    if (StandardAcqusitionManager.SaveImageWithDocumentCenterCompressionSettings(
                        (item.Tag as IDocumentPage).PageData as string,
                        i) == true)
                    {
                        updateMe.CachedImage = i;
                        if (updateMe == _previewingPage)
                        {
                            imageEditor1.SetOriginalImage(i, true, DocumentExtensionHelper.GetWaterMarkString(updateMe.Orientation));
                        }
                        ApplyChangesToDocument();

                        ContentModified = true;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Error unable to save intermediate image", "Pelnero Dental Systems");
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Does nothing outside edit mode. Each tool key maps to one editor operation or
        /// orientation change, and editor operations report back through ImageChangedEvent. Keys
        /// not listed here, such as Save, fall to the default case.
        /// </summary>
        private void UltraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (m_editModeEnabled == true)
            {
                switch (e.Tool.Key)
                {
                    case "CropImage":
                        {
                            this.imageEditor1.CropImage();
                            return;
                        }
                    case "DeletePage":
                        {
                            // The last remaining page cannot be removed here; the user is pointed
                            // to deleting the whole document.
                            if (this.ultraExplorerBar1.Groups[0].Items.Count == 1)
                            {
                                System.Windows.Forms.MessageBox.Show("Cannot delete the only page of a Document without deleting\rthe entire Document.\rSelect \"Edit|Delete Document\" to delete the entire Document.", "Pelnero Dental Systems", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                break;
                            }
                            else
                            {
                                if (System.Windows.Forms.MessageBox.Show("DELETE page?", "Pelnero Dental System", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    // The index after deletion stays the same so the next page
                                    // moves into it, except when the last item is removed.
                                    // Deleting index 3 of 4 items shows index 2; deleting index 1
                                    // of 4 shows the former index 2, now at 1.
                                    int index = this.IndexPageIndexOf(this._previewingPage);
                                    int num = index;
                                    if (index == this.ultraExplorerBar1.Groups[0].Items.Count - 1)
                                    {
                                        num = index - 1;
                                    }
                                    // The item is removed, labels are renumbered and the order
                                    // committed before navigating, so GoToPageNumber indexes the
                                    // shortened list.
                                    this.ultraExplorerBar1.Groups[0].Items.RemoveAt(index);
                                    this.ReassignPageNumbers();
                                    this.ApplyChangesToDocument();
                                    this.GoToPageNumber(num);
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    case "ImageAdjustments":
                        {
                            this.imageEditor1.ImageAdjustments();
                            return;
                        }
                    case "InvertColors":
                        {
                            this.imageEditor1.InvertColors();
                            return;
                        }
                    case "ConvertToGrayscale":
                        {
                            this.imageEditor1.GreyScale();
                            return;
                        }
                    case "RemoveSpots":
                        {
                            this.imageEditor1.Despeckel();
                            return;
                        }
                    case "Rotate90":
                        {
                            this.imageEditor1.RotateFlipImage(System.Drawing.RotateFlipType.Rotate90FlipNone);
                            return;
                        }
                    case "Rotate270":
                        {
                            this.imageEditor1.RotateFlipImage(System.Drawing.RotateFlipType.Rotate270FlipNone);
                            return;
                        }
                    case "Rotate180":
                        {
                            this.imageEditor1.RotateFlipImage(System.Drawing.RotateFlipType.Rotate180FlipNone);
                            return;
                        }
                    case "FlipHorizontal":
                        {
                            this.imageEditor1.RotateFlipImage(System.Drawing.RotateFlipType.RotateNoneFlipX);
                            return;
                        }
                    case "FlipVertical":
                        {
                            // Rotate180FlipX gives the same result as RotateNoneFlipY, a
                            // top-to-bottom flip.
                            this.imageEditor1.RotateFlipImage(System.Drawing.RotateFlipType.Rotate180FlipX);
                            return;
                        }
                    case "OrientationNo":
                        {
                            // Orientation choices only change the page's tag and the editor
                            // watermark; SetDefaultOrientationCheckState keeps the menu check in
                            // step when pages change.
                            this.SetOrientationForPreviewedPage(EImageOrientation.NoOrientation);
                            return;
                        }
                    case "OrientationNone":
                        {
                            this.SetOrientationForPreviewedPage(EImageOrientation.NotSet);
                            return;
                        }
                    case "OrientationRight":
                        {
                            this.SetOrientationForPreviewedPage(EImageOrientation.Right);
                            return;
                        }
                    case "OrientationLeft":
                        {
                            this.SetOrientationForPreviewedPage(EImageOrientation.Left);
                            return;
                        }
                    case "OrientationEntireMouth":
                        {
                            this.SetOrientationForPreviewedPage(EImageOrientation.Mouth);
                            return;
                        }
                    case "OrientationInner":
                        {
                            this.SetOrientationForPreviewedPage(EImageOrientation.Inner);
                            return;
                        }
                    case "OrientationOuter":
                        {
                            this.SetOrientationForPreviewedPage(EImageOrientation.Outer);
                            return;
                        }
                    case "Undo":
                        {
                            this.imageEditor1.UndoChange();
                            return;
                        }
                    case "UndoAll":
                        {
                            this.imageEditor1.UndoAll();
                            return;
                        }
                    case "CopyToClipboard":
                        {
                            this.imageEditor1.CopyToClipboard();
                            return;
                        }
                    default:
                        return;
                }
            }
        }

        private void UltraStatusBar_ButtonClick(object sender, PanelEventArgs e)
        {
            switch (e.Panel.Key)
            {
                case "BackOnePage":
                    {
                        // Steps back one from the shown index; on the first page the target is -1,
                        // which GoToPageNumber treats as out of range and ignores.
                        if (_document != null && _document.NumberOfPages > 0)
                        {
                            int cur = IndexPageIndexOf(_previewingPage);
                            GoToPageNumber(--cur);
                        }
                        break;
                    }
                case "NextPage":
                    {
                        // Steps forward one; past the last page the index equals the item count,
                        // which GoToPageNumber ignores.
                        if (_document != null && _document.NumberOfPages > 0)
                        {
                            int cur = IndexPageIndexOf(_previewingPage);
                            GoToPageNumber(++cur);
                        }
                        break;
                    }
                case "ZoomOut":
                    {
                        // Zoom steps are worked out by GotoNextZoomAmount from the current
                        // effective zoom.
                        GotoNextZoomAmount(false);
                        break;
                    }
                case "ZoomIn":
                    {
                        GotoNextZoomAmount(true);
                        break;
                    }
                case "ShowFullScreen":
                    {
                        // Full screen shows the editor's current image, including edits not yet
                        // saved.
                        if (_previewingPage != null)
                        {
                            FullScreenForm.Launch(imageEditor1.Image);
                        }
                        break;
                    }
            }
            
            // One of the above buttons was pressed, change the Size of the Main
            // Control
            ChangeSizeOfMainControl();
        }

        /// <summary>
        /// Performs all neccessary updates and makes the necessary commit to the Manager/DocumentCenter
        /// </summary>
        private void ApplyChangesToDocument()
        {
            // The document's page list is replaced by the Tag of each bar item in display order,
            // so the bar decides both the order and which pages belong to the document.
            ContentModified = true;
            List<IDocumentPage> imagePages = new List<IDocumentPage>();
            foreach (UltraExplorerBarItem item in ultraExplorerBar1.Groups[0].Items)
            {
                imagePages.Add(item.Tag as IDocumentPage);
            }
            (_document as IEditableDocument).DocumentPages = imagePages;
        }

        /// <summary>
        /// Loads the selected pages image into the system Cache/Memory (imagePage.Cachedimage only valid after this call)
        /// </summary>
        /// <param name="imagePage">Page to load image from</param>
        /// <returns></returns>
        private Image GetPageImage(IDocumentImagePage imagePage)
        {
            // Loads only when the page has no cached image; otherwise the cached image is returned
            // at once.
            Image image = null;
            bool outOfMemory = false;
            if (imagePage.CachedImage == null)
            {
                try
                {
                    //will throw an out of mem exception if def does not exist
                    using (MemoryFailPoint mem = new MemoryFailPoint(18))
                    {
                        // MemoryFailPoint(18) checks that 18 MB can be had before loading. The
                        // file read is the one named by _previewingPage.PageData, which is the
                        // page GoToPageNumber passes in.
                        image = ImageImporter.SafeLoadDisplayImage(_previewingPage.PageData as string);
                        imagePage.CachedImage = image;
                    }
                }
                catch (InsufficientMemoryException)
                {
                    //flush cache of all pages, reload this one
                    outOfMemory = true;
                    // When memory is short, every page's cached image is cleared and disposed, and
                    // the load is retried once without the check.
                    foreach (IDocumentPage page in _document.DocumentPages)
                    {
                        Image i = ((page as IDocumentImagePage).CachedImage);
                        (page as IDocumentImagePage).CachedImage = null;

                        if (i != null)
                        {
                            i.Dispose();
                        }
                    }
                    image = ImageImporter.SafeLoadDisplayImage(_previewingPage.PageData as string);
                    imagePage.CachedImage = image;
                }
            }
            else
            {
                image = _previewingPage.CachedImage;
            }
            // A null image brings a message only on the low-memory path; otherwise null is
            // returned without one.
            if (image == null)
                {
                    if (outOfMemory)
                    {
                        System.Windows.Forms.MessageBox.Show("Document Center is out of memory, please restart the Document Center to preview this image.", "Pelnero Dental Systems, Inc.",
                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            return image;
        }

        /// <summary>
        /// Indexes outside 0..Count-1 leave the current page and its orientation check in place
        /// (NoOrientation is checked only when no page is shown) and refresh the status bar.
        /// </summary>
        private void GoToPageNumber(int newPageNumber)
        {
            // Layout is suspended for the whole switch, so the editor, thumbnail, zoom and status
            // bar change together.
            SuspendLayout();
            if (newPageNumber > -1 &&
                newPageNumber < ultraExplorerBar1.Groups[0].Items.Count)
            {
                //save any changes to the previous page
                if (_previewingPage != null &&
                    EditModeEnabled &&
                    imageEditor1.ImageModified)
                {
                    // Edits on the outgoing page are written to its file before _previewingPage
                    // changes, because SetOriginalImage below replaces the editor's image.
                    ApplyImageChangesToImageFile(_previewingPage);
                }

                //load the new page
                _previewingPage = ultraExplorerBar1.Groups[0].Items[newPageNumber].Tag as IDocumentImagePage;

                // Generate the Watermark
                string wm = DocumentExtensionHelper.GetWaterMarkString(_previewingPage.Orientation);

                //now load the image and everything
                Image image = null;
                if (_previewingPage != null)
                {
                    image = GetPageImage(_previewingPage);
                }

                //update the preview
                _changingPageNumber = true;
                // The flag stops ImageEditor1_ImageChangedEvent from copying this freshly loaded
                // image onto the thumbnail.
                imageEditor1.SetOriginalImage(image, true, wm);
                _changingPageNumber = false;

                //update the thumbnail icon on the explorer bar
                if (ultraExplorerBar1.Groups[0].Items[newPageNumber].Settings.AppearancesLarge.Appearance.Image is Image &&
                    (ultraExplorerBar1.Groups[0].Items[newPageNumber].Settings.AppearancesLarge.Appearance.Image as Image).Width == 48)
               {
                    // A thumbnail that is still 48 pixels wide is replaced by the page image;
                    // images of any other width are left as they are.
                    ultraExplorerBar1.Groups[0].Items[newPageNumber].Settings.AppearancesLarge.Appearance.Image = image;                   
                }

                // Make sure we get our Image on the proper scale
                ChangeSizeOfMainControl();
                // The orientation menu check follows the page just loaded.
                SetDefaultOrientationCheckState(_previewingPage.Orientation);
            }
            else if (_previewingPage == null)
            {
                SetDefaultOrientationCheckState(EImageOrientation.NoOrientation);
            }

            UpdateStatusBar();
            ResumeLayout();
        }

        /// <summary>
        /// Writes the editor's image to the page's file and returns whether that worked. A DCPage
        /// whose PageData does not start with the temp directory (compared case-insensitively)
        /// first gets a new temp file, so the file it pointed to outside temp is not written to. A
        /// page already in temp is rewritten in place.
        /// </summary>
        private bool ApplyImageChangesToImageFile(IDocumentImagePage page)
        {
            bool saved = false;
            // A null page, or one without a cached image, is left alone and the method returns
            // false with no message.
            if (page != null && page.CachedImage != null)
            {
                Image oldCachedImage = page.CachedImage;     //keep in case of an error with the save

                try
                {
                    page.CachedImage = imageEditor1.Image;

                    // Only DCPage pages are written; for any other page saved stays false and the
                    // failure branch below runs.
                    if (page is DCPage)
                    {
                        //save it to a hidden temporary file on disk
                        if (String.Compare((page.PageData as string), 0, Path.GetTempPath(), 0,
                            Path.GetTempPath().Length, true) != 0)
                        {
                            page.PageData = Path.GetTempFileName();
                        }

                        saved = StandardAcqusitionManager.SaveImageWithDocumentCenterCompressionSettings(
                                        (page.PageData as string),
                                        page.CachedImage);
                    }
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("An error occurred in ApplyImageChangesToImageFile() : " + e.Message);
                }

                // On failure the previous cached image is restored and reloaded into the editor,
                // which discards the edits.
                if (!saved)
                {
                    System.Windows.Forms.MessageBox.Show("An error occurred while saving the file.  All changes were lost.", "Pelnero Dental Systems, Inc.",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    page.CachedImage = oldCachedImage;
                    imageEditor1.SetOriginalImage(page.CachedImage, true, DocumentExtensionHelper.GetWaterMarkString(page.Orientation));
                }
            }

            return saved;
        }

        /// <summary>
        /// Acts only when the orientation differs: it marks the content modified, stores the new
        /// value on the page and updates the editor watermark. The image file is not touched.
        /// </summary>
        private void SetOrientationForPreviewedPage(EImageOrientation orient)
        {
            if (_previewingPage.Orientation != orient)
            {
                ContentModified = true;
                _previewingPage.Orientation = orient;
                imageEditor1.WaterMark = DocumentExtensionHelper.GetWaterMarkString(_previewingPage.Orientation);
            }
        }

        private void SetDefaultOrientationCheckState(EImageOrientation orient)
        {
            // The click handler is detached while the check is set, so
            // UltraToolbarsManager_ToolClick cannot react to it. It is reattached afterwards even
            // if the lookup below throws.
            ultraToolbarsManager1.ToolClick -= new ToolClickEventHandler(UltraToolbarsManager_ToolClick);
            try
            {
                string key;
                // Each orientation maps to its state-button key, and unknown values map to
                // OrientationNo. The buttons share OrientationOptionSet, so checking one clears
                // the others.
                switch (orient)
                {
                    case EImageOrientation.NoOrientation: key = "OrientationNo"; break;
                    case EImageOrientation.NotSet: key = "OrientationNone"; break;
                    case EImageOrientation.Right: key = "OrientationRight"; break;
                    case EImageOrientation.Left: key = "OrientationLeft"; break;
                    case EImageOrientation.Mouth: key = "OrientationEntireMouth"; break;
                    case EImageOrientation.Inner: key = "OrientationInner"; break;
                    case EImageOrientation.Outer: key = "OrientationOuter"; break;
                    default: key = "OrientationNo"; break;
                }
                (((ultraToolbarsManager1.Toolbars[0].Tools["Orientation"] as Infragistics.Win.UltraWinToolbars.PopupMenuTool).Tools)[key] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error updating orientation state : " + ex.Message);
            }
            ultraToolbarsManager1.ToolClick += new ToolClickEventHandler(UltraToolbarsManager_ToolClick);
        }

        /// <summary>
        /// Changes the size of the Main Control (size properties in ImageEditor leverage the preview amount
        /// in the ZoomPreviewFactor
        /// </summary>
        private void ChangeSizeOfMainControl()
        {
    
            // Skipped while no image is loaded; the combo's choice is applied to the next image
            // that is shown.
            if (imageEditor1 != null && imageEditor1.Image != null)
            {
                imageEditor1.ZoomPreviewFactor = ultraComboEditorZoom.SelectedPreviewZoom;
            }
        }

        /// <summary>
        /// Determines what the next Zoom amount (+/- from DC Settings Min and Max) should be when doing a 
        /// zoom in or zoom out, and gets it for the combo edit
        /// </summary>
        /// <param name="increaseZoom"></param>
        private void GotoNextZoomAmount(bool increaseZoom)
        {
            // Turns the effective zoom, fitted modes included, into a whole percent and steps it
            // by the configured ZoomFactor. A fit of 0.834 becomes 83; with a ZoomFactor of 10,
            // zooming in selects a fixed 93 percent.
            int zoomPercent = (int) (GetZoomPercent()*100);

            if (increaseZoom)
            {
                zoomPercent += DCSettingsManager.Zoom.ZoomFactor;
            }
            else
            {
                zoomPercent -= DCSettingsManager.Zoom.ZoomFactor;
            }

            ultraComboEditorZoom.SelectedPreviewZoom = new ZoomPreviewFactor(zoomPercent);
        }

        /// <summary>
        /// Fit-to-height ratio of editor height to image height. Two horizontal scrollbar heights
        /// are added when the image is wider than the editor; a 1000-pixel-tall image that fits
        /// across gives 0.5 in a 500-pixel editor.
        /// </summary>
        private double ZoomPercentWholeDocument()
        {
            Image image = _previewingPage.CachedImage;
            int imageHeight = image.Height;

            if (image.Width > imageEditor1.ClientRectangle.Width)
            {
                imageHeight += (SystemInformation.HorizontalScrollBarHeight * 2);
            }

            return imageEditor1.Height / (double)imageHeight;
        }

        /// <summary>
        /// Fit-to-width ratio of editor width to image width. Two vertical scrollbar widths are
        /// added when the image is taller than this control's client area; an 800-pixel-wide image
        /// gives 0.5 in a 400-pixel editor.
        /// </summary>
        private double ZoomPercentDocumentWidth()
        {
            Image image = _previewingPage.CachedImage;
            int imageWidth = image.Width;

            if (image.Height > this.ClientSize.Height)
            {
                imageWidth += (SystemInformation.VerticalScrollBarWidth * 2);
            }
            return imageEditor1.Width / (double)imageWidth;
        }

        private void ultraComboEditorZoom_ValueChanged(object sender, EventArgs e)
        {
            // Ignored before a document is set.
            if (imageEditor1 != null && _document != null)
            {
                this.ChangeSizeOfMainControl();
            }
        }

        /// <summary>
        /// The fitted modes compute a ratio from the shown page, while any other type uses the
        /// fixed percent; for example, 150 gives 1.5.
        /// </summary>
        private double GetZoomPercent()
        {
            double dblZoom;
            switch (ultraComboEditorZoom.SelectedPreviewZoom.PreviewType)
            {
                case EZoomPreviewType.DocumentWidth:
                    dblZoom = ZoomPercentDocumentWidth();
                    break;
                case EZoomPreviewType.WholeDocument:
                    dblZoom = ZoomPercentWholeDocument();
                    break;
                case EZoomPreviewType.NotUsed:
                default:
                    dblZoom = ultraComboEditorZoom.SelectedPreviewZoom.Percent / (double)100;
                    break;
            }
            return dblZoom;
        }

        public IDocumentPage PreviewingPage
        {
            get
            {
                return _previewingPage;
            }
        }

        public int CurrentPage
        {
            get
            {
                // Returns -1 while no page is being previewed.
                return IndexPageIndexOf(_previewingPage);
            }
        }

        public IDocument Document
        {
            get
            {
                return _document;
            }
            set
            {
                // Assigning the same document does nothing. A different one first leaves edit
                // mode, which saves the old document's pending changes, and then ContentModified
                // is cleared.
                if (_document != value)
               {
                    if (EditModeEnabled == true)
                    {
                        EditModeEnabled = false;
                    }

                    _document       = value;
                    ContentModified = false;
                    
                    if( _document != null )
                    {
                        // Rejects a document with no pages, or with a single page without data.
                        // The new document has already been stored when this throws.
                        if (_document.DocumentPages.Count <= 0 ||
                            (_document.DocumentPages.Count == 1 && _document.DocumentPages[0].PageData == null))
                        {
                            throw new Exception("Image document without page numbers may not be displayed.");
                        }

                        StopAsyncThumbnailLoading();

                        // The change handler is detached while the bar is filled and page 0 loads,
                        // so the initial load neither marks the content modified nor enables Undo.
                        // It is attached here rather than in InitializeComponent.
                        imageEditor1.ImageChangedEvent -= ImageEditor1_ImageChangedEvent;
                        PopulatePagesBar();
                        GoToPageNumber(0);
                        imageEditor1.ImageChangedEvent += ImageEditor1_ImageChangedEvent;

                        // A read-only or locked document keeps the control in view mode.
                        if (DocumentCanBeEdited == false)
                         {
                             EditModeEnabled = false;
                         }  

                        UpdateStatusBar();
                    }
               }
            }
        }

        public bool EditModeEnabled
        {
            get
            {
                return m_editModeEnabled;
            }
            set
            {
               // Turning edit mode on needs an editable document; a request for a locked or
               // read-only one is ignored and the control stays in view mode.
               if (value != m_editModeEnabled)
               {
                   if (value == true && DocumentCanBeEdited == true)
                   {
                        // Entering edit mode builds the acquire menu, shows the toolbar, allows
                        // dragging pages within the group and locks the page file.
                        PopulateAcquireMenu();
                        m_editModeEnabled = true;
                        ultraToolbarsManager1.Visible = true;
                        // value is true on this branch, so the result is always WithinGroup.
                        ultraExplorerBar1.ItemSettings.AllowDragMove = value ?
                            ItemDragStyle.WithinGroup : ItemDragStyle.None;
                        (_document as IEditableDocument).LockPageFile();
                   }
                   else if (value == false)
                   {
                       // Leaving edit mode suspends the manager's events around the save. They are
                       // resumed afterwards even when the save throws, because the catch below
                       // does not rethrow.
                       if (m_man != null)
                        m_man.SuspendEvents();
                       try
                       {
                       // Writing happens only when something changed. Pending editor edits go to
                       // the page file first, then the document is flagged as modified and its
                       // page file saved.
                       if (_document != null && ContentModified == true)
                       {
                           // commit the unwritten image, if neccessary
                           if (_previewingPage != null && imageEditor1.ImageModified)
                           {
                               ApplyImageChangesToImageFile(_previewingPage);
                           }

                           (_document as IEditableDocument).DocumentPageModified = true;
                           (_document as IEditableDocument).SavePageFile();
                           ContentModified = false;
                           (_document as IEditableDocument).UnlockPageFile();
                       }
                       else if (_document != null)
                       {
                           (_document as IEditableDocument).UnlockPageFile();
                       }

                        (_document as IEditableDocument).UnlockPageFile();

                       // If saving throws before this point, the control stays in edit mode with
                       // the toolbar shown and its changes still unsaved, and the user is told.
                       m_editModeEnabled = false;
                       // Page reordering is switched off and the toolbar hidden only once the save
                       // has gone through.
                       ultraExplorerBar1.ItemSettings.AllowDragMove = ItemDragStyle.None;
                       ultraToolbarsManager1.Visible = false;
                       }
                       catch (System.Exception caught)
                       {
                           System.Console.WriteLine("An error occurred while saving modifications to an image file : " + caught.Message);
                           System.Windows.Forms.MessageBox.Show("An error occurred while saving modifications to an image file.", "Pelnero Dental Systems, Inc.",
                               System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                       }
                       if (m_man != null)
                        m_man.ResumeEvents();
                   }
               }
            }
        }

        public bool ShowPagesBar
        {
            get
            {
                return _showPageList;
            }
            set
            {
                if (_showPageList != value)
                {
                    // Hides and disables the bar and collapses its split panel; pages, navigation
                    // and thumbnail loading go on as before.
                    ultraExplorerBar1.Enabled = value;
                    ultraExplorerBar1.Visible = value;
                    
                    splitContainer1.Panel1Collapsed = !value;

                    _showPageList = value;
                }
            }
        }

        /// <summary>
        /// Set by edits, inserts, deletes, reorders and orientation changes; cleared when a new
        /// document is assigned or after a successful save on leaving edit mode.
        /// </summary>
        public bool ContentModified { get; private set; }

        public EDocumentFormat Format
        {
            get
            {
                return EDocumentFormat.Image;
            }
        }

        private void imageEditor1_DoubleClick(object sender, EventArgs e)
        {
            // Double-click opens full screen only in view mode, with a page shown and the setting
            // turned on; it shows the page's cached image.
            if (EditModeEnabled == false &&
                _previewingPage != null &&
                DCSettingsManager.Zoom.ViewFullScreenOnDClick == true)
            {
                FullScreenForm.Launch(_previewingPage.CachedImage);
            }
        }

        private void UltraExplorerBar_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts a copy only in edit mode, for a bitmap or for a non-empty file list whose
            // every entry is detected as an image. One non-image file rejects the whole drop;
            // otherwise Effect is left unchanged.
            bool allowDrop = false;
            if (EditModeEnabled &&
                e.Data is DataObject)
            {
                DataObject data = (DataObject)e.Data;
                if (data.ContainsImage())
                {
                    allowDrop = true;
                }
                else if (data.ContainsFileDropList())
                {
                    // this can be a file, try to see if it is an image
                    var dropList = (string[])data.GetData(DataFormats.FileDrop);
                    if (dropList.Length > 0)
                    {
                        allowDrop = true;
                        foreach (var item in dropList)
                        {
                            if (FromFileCapture.GetDocumentFormat(item) != EDocumentFormat.Image)
                            {
                                allowDrop = false;
                            }
                        }
                    }
                }
            }

            if (allowDrop)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void UltraExplorerBar_DragDrop(object sender, DragEventArgs e)
        {
            // Relies on the Copy effect set in DragEnter. A bitmap wins over a file list when both
            // are present, and file entries are passed on as image paths.
            if (e.Effect == DragDropEffects.Copy)
            {
                List<CapturedDocument> items = new List<CapturedDocument>();
                if (EditModeEnabled &&
                    e.Data is DataObject)
                {
                    DataObject data = (DataObject)e.Data;
                    if (data.ContainsImage())
                    {
                        items.Add(new CapturedDocument(data.GetImage(), EDocumentFormat.Image, ECapturedObjectDataFormat.Image));
                    }
                    else if (data.ContainsFileDropList())
                    {
                        var dropList = (string[])data.GetData(DataFormats.FileDrop);
                        foreach (string dropped in dropList)
                        {
                            items.Add(new CapturedDocument(dropped, EDocumentFormat.Image, ECapturedObjectDataFormat.Path));
                        }
                    }

                    if (items.Count > 0)
                    {
                        // Goes through the same path as a capture device, so dropped pages are
                        // appended after the last page and the last one is selected.
                        DocumentsAcquired("Drag Drop Device", items);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Unsubscribed whatever the value of disposing, so the static settings event never
            // calls into a disposed control.
            DCSettingsManager.DCSettingsChangedEvent -= OnDCSettingChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Only the explorer bar's first group is used by the code. The tool keys
        /// set here (AddPage, Orientation, Save, Undo, UndoAll and the state buttons in
        /// OrientationOptionSet) and the status panel keys (PageNumOfNum, BackOnePage, NextPage,
        /// ShowFullScreen, ZoomOut, ZoomIn) are the strings the handlers look up, so renaming one
        /// here breaks its lookup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyToClipboard");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AddPage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeletePage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageAdjustments");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CropImage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InvertColors");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ConvertToGrayscale");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveSpots");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Rotate");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Orientation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyToClipboard");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeletePage");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImageAdjustments");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CropImage");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InvertColors");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ConvertToGrayscale");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveSpots");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoAll");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Rotate");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rotate90");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rotate270");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rotate180");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipHorizontal");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipVertical");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipVertical");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rotate90");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rotate180");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rotate270");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipHorizontal");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AddPage");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Orientation");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationNone", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationNo", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationRight", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationLeft", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationEntireMouth", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationInner", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationOuter", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationNo", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationInner", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationOuter", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationRight", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationLeft", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationNone", "OrientationOptionSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrientationEntireMouth", "OrientationOptionSet");
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageViewControl));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel7 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            this.ultraComboEditorZoom = new Rallato.Document.CommonUtils.Controls.PreviewZoomCombo();
            this.DocViewControl_Fill_Panel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraExplorerBar1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.imageEditor1 = new Rallato.Document.CommonUtils.ImageForms.ImageEditor();
            this._DocViewControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._DocViewControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DocViewControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DocViewControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.DocViewControl_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.ultraStatusBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraComboEditorZoom
            // 
            this.ultraComboEditorZoom.IncludeNone = false;
            this.ultraComboEditorZoom.Location = new System.Drawing.Point(285, 3);
            this.ultraComboEditorZoom.Margin = new System.Windows.Forms.Padding(4);
            this.ultraComboEditorZoom.Name = "ultraComboEditorZoom";
            this.ultraComboEditorZoom.Size = new System.Drawing.Size(148, 23);
            this.ultraComboEditorZoom.TabIndex = 6;
            this.ultraComboEditorZoom.ValueChanged += new System.EventHandler(this.ultraComboEditorZoom_ValueChanged);
            // 
            // DocViewControl_Fill_Panel
            // 
            this.DocViewControl_Fill_Panel.Controls.Add(this.splitContainer1);
            this.DocViewControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.DocViewControl_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DocViewControl_Fill_Panel.Location = new System.Drawing.Point(0, 57);
            this.DocViewControl_Fill_Panel.Name = "DocViewControl_Fill_Panel";
            this.DocViewControl_Fill_Panel.Size = new System.Drawing.Size(434, 249);
            this.DocViewControl_Fill_Panel.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.ultraExplorerBar1);
            this.splitContainer1.Panel1MinSize = 64;
            this.splitContainer1.Panel2.Controls.Add(this.imageEditor1);
            this.splitContainer1.Size = new System.Drawing.Size(434, 249);
            this.splitContainer1.SplitterDistance = 111;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 0;
            // 
            // ultraExplorerBar1
            // 
            this.ultraExplorerBar1.AllowDrop = true;
            appearance36.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance36.BackColor2 = System.Drawing.SystemColors.ControlLight;
            this.ultraExplorerBar1.Appearance = appearance36;
            this.ultraExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraExplorerBarGroup1.Text = "Page(s)";
            this.ultraExplorerBar1.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            appearance37.BackColor = System.Drawing.SystemColors.Control;
            appearance37.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.ultraExplorerBar1.GroupSettings.AppearancesSmall.Appearance = appearance37;
            this.ultraExplorerBar1.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ultraExplorerBar1.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ultraExplorerBar1.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ultraExplorerBar1.Location = new System.Drawing.Point(0, 0);
            this.ultraExplorerBar1.Name = "ultraExplorerBar1";
            this.ultraExplorerBar1.NavigationAllowGroupReorder = false;
            this.ultraExplorerBar1.ShowDefaultContextMenu = false;
            this.ultraExplorerBar1.Size = new System.Drawing.Size(111, 249);
            this.ultraExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Listbar;
            this.ultraExplorerBar1.TabIndex = 3;
            this.ultraExplorerBar1.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.ultraExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.XP;
            this.ultraExplorerBar1.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ultraExplorerBar1_ItemClick);
            this.ultraExplorerBar1.ItemDropped += new Infragistics.Win.UltraWinExplorerBar.ItemDroppedEventHandler(this.ultraExplorerBar1_ItemDropped);
            this.ultraExplorerBar1.DragDrop += new System.Windows.Forms.DragEventHandler(this.UltraExplorerBar_DragDrop);
            this.ultraExplorerBar1.DragEnter += new System.Windows.Forms.DragEventHandler(this.UltraExplorerBar_DragEnter);
            // 
            // imageEditor1
            // 
            this.imageEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imageEditor1.AutoScroll = true;
            this.imageEditor1.Image = null;
            this.imageEditor1.Location = new System.Drawing.Point(1, 1);
            this.imageEditor1.Margin = new System.Windows.Forms.Padding(4);
            this.imageEditor1.Name = "imageEditor1";
            this.imageEditor1.Size = new System.Drawing.Size(321, 248);
            this.imageEditor1.TabIndex = 3;
            this.imageEditor1.WaterMark = null;
            this.imageEditor1.DoubleClick += new System.EventHandler(this.imageEditor1_DoubleClick);
            // 
            // _DocViewControl_Toolbars_Dock_Area_Left
            // 
            this._DocViewControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DocViewControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._DocViewControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DocViewControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DocViewControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 57);
            this._DocViewControl_Toolbars_Dock_Area_Left.Name = "_DocViewControl_Toolbars_Dock_Area_Left";
            this._DocViewControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 249);
            this._DocViewControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            appearance38.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance38.BackColor2 = System.Drawing.SystemColors.ControlLight;
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraToolbarsManager1.Appearance = appearance38;
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.OptionSets.Add(optionSet1);
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            popupMenuTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            popupMenuTool2.InstanceProps.IsFirstInGroup = true;
            buttonTool8.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            popupMenuTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            popupMenuTool2,
            popupMenuTool3,
            buttonTool8,
            buttonTool9});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance7.Image = resources.GetObject("appearance7.Image");
            buttonTool10.SharedProps.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = resources.GetObject("appearance8.Image");
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance8;
            buttonTool10.SharedProps.Caption = "Save";
            appearance9.Image = resources.GetObject("appearance9.Image");
            buttonTool11.SharedProps.AppearancesLarge.Appearance = appearance9;
            appearance10.Image = resources.GetObject("appearance10.Image");
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance10;
            buttonTool11.SharedProps.Caption = "Copy To Clipboard";
            appearance11.Image = resources.GetObject("appearance11.Image");
            buttonTool12.SharedProps.AppearancesLarge.Appearance = appearance11;
            appearance12.Image = resources.GetObject("appearance12.Image");
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance12;
            buttonTool12.SharedProps.Caption = "Delete Page";
            appearance13.Image = resources.GetObject("appearance13.Image");
            buttonTool13.SharedProps.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = resources.GetObject("appearance14.Image");
            buttonTool13.SharedProps.AppearancesSmall.Appearance = appearance14;
            buttonTool13.SharedProps.Caption = "Image Adjustments";
            appearance15.Image = resources.GetObject("appearance15.Image");
            buttonTool14.SharedProps.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = resources.GetObject("appearance16.Image");
            buttonTool14.SharedProps.AppearancesSmall.Appearance = appearance16;
            buttonTool14.SharedProps.Caption = "Crop Image";
            appearance17.Image = resources.GetObject("appearance17.Image");
            buttonTool15.SharedProps.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = resources.GetObject("appearance18.Image");
            buttonTool15.SharedProps.AppearancesSmall.Appearance = appearance18;
            buttonTool15.SharedProps.Caption = "Invert Colors";
            appearance19.Image = resources.GetObject("appearance19.Image");
            buttonTool16.SharedProps.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = resources.GetObject("appearance20.Image");
            buttonTool16.SharedProps.AppearancesSmall.Appearance = appearance20;
            buttonTool16.SharedProps.Caption = "Convert To Grayscale";
            appearance21.Image = resources.GetObject("appearance21.Image");
            buttonTool17.SharedProps.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = resources.GetObject("appearance22.Image");
            buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance22;
            buttonTool17.SharedProps.Caption = "Remove Spots";
            appearance23.Image = resources.GetObject("appearance23.Image");
            buttonTool18.SharedProps.AppearancesLarge.Appearance = appearance23;
            appearance24.Image = resources.GetObject("appearance24.Image");
            buttonTool18.SharedProps.AppearancesSmall.Appearance = appearance24;
            buttonTool18.SharedProps.Caption = "Undo";
            buttonTool18.SharedProps.Enabled = false;
            appearance25.Image = resources.GetObject("appearance25.Image");
            buttonTool19.SharedProps.AppearancesLarge.Appearance = appearance25;
            appearance26.Image = resources.GetObject("appearance26.Image");
            buttonTool19.SharedProps.AppearancesSmall.Appearance = appearance26;
            buttonTool19.SharedProps.Caption = "UndoAll";
            buttonTool19.SharedProps.Enabled = false;
            appearance27.Image = resources.GetObject("appearance27.Image");
            popupMenuTool4.SharedProps.AppearancesLarge.Appearance = appearance27;
            appearance28.Image = resources.GetObject("appearance28.Image");
            popupMenuTool4.SharedProps.AppearancesSmall.Appearance = appearance28;
            popupMenuTool4.SharedProps.Caption = "Rotate";
            buttonTool23.InstanceProps.IsFirstInGroup = true;
            popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24});
            appearance29.Image = resources.GetObject("appearance29.Image");
            buttonTool25.SharedProps.AppearancesSmall.Appearance = appearance29;
            buttonTool25.SharedProps.Caption = "Flip &Vertical";
            appearance30.Image = resources.GetObject("appearance30.Image");
            buttonTool26.SharedProps.AppearancesSmall.Appearance = appearance30;
            buttonTool26.SharedProps.Caption = "&Rotate 90° Clockwise";
            appearance31.Image = resources.GetObject("appearance31.Image");
            buttonTool27.SharedProps.AppearancesSmall.Appearance = appearance31;
            buttonTool27.SharedProps.Caption = "R&otate 180°";
            appearance32.Image = resources.GetObject("appearance32.Image");
            buttonTool28.SharedProps.AppearancesSmall.Appearance = appearance32;
            buttonTool28.SharedProps.Caption = "Ro&tate 90° Counter-Clockwise";
            appearance33.Image = resources.GetObject("appearance33.Image");
            buttonTool29.SharedProps.AppearancesSmall.Appearance = appearance33;
            buttonTool29.SharedProps.Caption = "Flip &Horizontal";
            popupMenuTool5.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
            appearance34.Image = resources.GetObject("appearance34.Image");
            popupMenuTool5.SharedProps.AppearancesLarge.Appearance = appearance34;
            appearance35.Image = resources.GetObject("appearance35.Image");
            popupMenuTool5.SharedProps.AppearancesSmall.Appearance = appearance35;
            popupMenuTool5.SharedProps.Caption = "Add Page";
            appearance39.Image = resources.GetObject("appearance39.Image");
            popupMenuTool6.SharedProps.AppearancesLarge.Appearance = appearance39;
            appearance40.Image = resources.GetObject("appearance40.Image");
            popupMenuTool6.SharedProps.AppearancesSmall.Appearance = appearance40;
            popupMenuTool6.SharedProps.Caption = "Orientation";
            stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool4.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool6.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool7.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6,
            stateButtonTool7});
            stateButtonTool8.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool8.OptionSetKey = "OrientationOptionSet";
            stateButtonTool8.SharedProps.Caption = "No Orientation";
            stateButtonTool9.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool9.OptionSetKey = "OrientationOptionSet";
            stateButtonTool9.SharedProps.Caption = "Inner";
            stateButtonTool10.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool10.OptionSetKey = "OrientationOptionSet";
            stateButtonTool10.SharedProps.Caption = "Outer";
            stateButtonTool11.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool11.OptionSetKey = "OrientationOptionSet";
            stateButtonTool11.SharedProps.Caption = "Right Side of Mouth";
            stateButtonTool12.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool12.OptionSetKey = "OrientationOptionSet";
            stateButtonTool12.SharedProps.Caption = "Left Side of Mouth";
            stateButtonTool13.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool13.OptionSetKey = "OrientationOptionSet";
            stateButtonTool13.SharedProps.Caption = "<None>";
            stateButtonTool14.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool14.OptionSetKey = "OrientationOptionSet";
            stateButtonTool14.SharedProps.Caption = "Entire Mouth";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            popupMenuTool4,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29,
            popupMenuTool5,
            popupMenuTool6,
            stateButtonTool8,
            stateButtonTool9,
            stateButtonTool10,
            stateButtonTool11,
            stateButtonTool12,
            stateButtonTool13,
            stateButtonTool14});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.UltraToolbarsManager_ToolClick);
            // 
            // _DocViewControl_Toolbars_Dock_Area_Right
            // 
            this._DocViewControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DocViewControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._DocViewControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DocViewControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DocViewControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(434, 57);
            this._DocViewControl_Toolbars_Dock_Area_Right.Name = "_DocViewControl_Toolbars_Dock_Area_Right";
            this._DocViewControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 249);
            this._DocViewControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _DocViewControl_Toolbars_Dock_Area_Top
            // 
            this._DocViewControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DocViewControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._DocViewControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DocViewControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DocViewControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._DocViewControl_Toolbars_Dock_Area_Top.Name = "_DocViewControl_Toolbars_Dock_Area_Top";
            this._DocViewControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(434, 57);
            this._DocViewControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _DocViewControl_Toolbars_Dock_Area_Bottom
            // 
            this._DocViewControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DocViewControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._DocViewControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DocViewControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DocViewControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 306);
            this._DocViewControl_Toolbars_Dock_Area_Bottom.Name = "_DocViewControl_Toolbars_Dock_Area_Bottom";
            this._DocViewControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(434, 0);
            this._DocViewControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraStatusBar1
            // 
            this.ultraStatusBar1.Controls.Add(this.ultraComboEditorZoom);
            this.ultraStatusBar1.Location = new System.Drawing.Point(0, 306);
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            appearance1.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            ultraStatusPanel1.Appearance = appearance1;
            ultraStatusPanel1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            ultraStatusPanel1.Key = "PageNumOfNum";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel1.Text = "page # of #";
            appearance2.Image = resources.GetObject("appearance2.Image");
            ultraStatusPanel2.Appearance = appearance2;
            ultraStatusPanel2.Key = "BackOnePage";
            ultraStatusPanel2.MinWidth = 20;
            ultraStatusPanel2.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Button;
            ultraStatusPanel2.ToolTipText = "Previous Page";
            ultraStatusPanel2.Width = 20;
            appearance3.Image = resources.GetObject("appearance3.Image");
            ultraStatusPanel3.Appearance = appearance3;
            ultraStatusPanel3.Key = "NextPage";
            ultraStatusPanel3.MinWidth = 20;
            ultraStatusPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Button;
            ultraStatusPanel3.ToolTipText = "Next Page";
            ultraStatusPanel3.Width = 20;
            appearance4.Image = resources.GetObject("appearance4.Image");
            ultraStatusPanel4.Appearance = appearance4;
            ultraStatusPanel4.Key = "ShowFullScreen";
            ultraStatusPanel4.MinWidth = 20;
            ultraStatusPanel4.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Button;
            ultraStatusPanel4.ToolTipText = "Full Screen";
            ultraStatusPanel4.Width = 20;
            appearance5.Image = resources.GetObject("appearance5.Image");
            ultraStatusPanel5.Appearance = appearance5;
            ultraStatusPanel5.Key = "ZoomOut";
            ultraStatusPanel5.MinWidth = 20;
            ultraStatusPanel5.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Button;
            ultraStatusPanel5.ToolTipText = "Zoom Out";
            ultraStatusPanel5.Width = 20;
            appearance6.Image = resources.GetObject("appearance6.Image");
            ultraStatusPanel6.Appearance = appearance6;
            ultraStatusPanel6.Key = "ZoomIn";
            ultraStatusPanel6.MinWidth = 20;
            ultraStatusPanel6.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Button;
            ultraStatusPanel6.ToolTipText = "Zoom In";
            ultraStatusPanel6.Width = 20;
            ultraStatusPanel7.Control = this.ultraComboEditorZoom;
            ultraStatusPanel7.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ControlContainer;
            ultraStatusPanel7.Width = 150;
            this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5,
            ultraStatusPanel6,
            ultraStatusPanel7});
            this.ultraStatusBar1.Size = new System.Drawing.Size(434, 27);
            this.ultraStatusBar1.TabIndex = 5;
            this.ultraStatusBar1.Text = "ultraStatusBar1";
            this.ultraStatusBar1.ButtonClick += new Infragistics.Win.UltraWinStatusBar.PanelEventHandler(this.UltraStatusBar_ButtonClick);
            // 
            // ImageViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DocViewControl_Fill_Panel);
            this.Controls.Add(this._DocViewControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DocViewControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DocViewControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._DocViewControl_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.ultraStatusBar1);
            this.Name = "ImageViewControl";
            this.Size = new System.Drawing.Size(434, 333);
            this.DocViewControl_Fill_Panel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ultraStatusBar1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
