/*
 * Hosts an embedded Office document control that opens the Word, Excel or PowerPoint file whose
 * path is the first page's data, and serves viewing, paging, printing and zoom through the viewer
 * interfaces. Setting Document closes any previous file and checks that the matching Office
 * application is installed before opening the new one. Edit mode locks the document's page file
 * and switches the control's protection, and leaving it unlocks the file. Paging branches on
 * format: PowerPoint uses slide commands, Word uses page commands, and Excel gets no page
 * navigation.
 */
using System;

using System.Windows.Forms;

using Rallato.Common.ReportViewControl;
using Rallato.Common.Documents;


namespace Rallato.Document.Viewer
{
	public class MSOViewerControl : System.Windows.Forms.UserControl, IDocumentViewControl, IRptViewControl
	{
		#region instance Fields
		IDocument m_document;
		bool m_editModeEnabled;
		int m_zoomFactor;
		#endregion
		private System.ComponentModel.IContainer components = null;
		private AxEDOfficeLib.AxEDOffice axEDOffice1;


		public MSOViewerControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Hides the title bar, menu bar and toolbars so only the document area is shown.
			this.axEDOffice1.ShowRibbonTitlebar(false);
			this.axEDOffice1.ShowMenubar(false);
			this.axEDOffice1.Toolbars = false;
			this.axEDOffice1.ViewZoomTo(1);

			
		}

		#region IDocumentViewControl implementation
		public bool EditModeEnabled
		{
			get
			{
				return m_editModeEnabled;
			}
			set
			{
				if ( this.EditModeEnabled != value )
				{
					// A request to enter edit mode on a document that cannot be edited changes
					// nothing, but the protection below is still reapplied.
					if ( value && this.DocumentCanBeEdited )
					{
						this.SaveChanges( false );
						(m_document as IEditableDocument).LockPageFile();
						m_editModeEnabled = true;
					}
					else if ( !value )
					{
						(m_document as IEditableDocument).UnlockPageFile();
						m_editModeEnabled = false;
					}
					this.SetControlProtectionLock();
				}
			}
		}
		private bool DocumentCanBeEdited
		{
			get
			{
				if ( (m_document==null) || !(m_document is IEditableDocument) || (m_document as IEditableDocument).IsLocked )
					return false;
				else
					return true;
			}
		}
		public bool ContentModified
		{
			get
			{
				// Unfortunately, we can't tell if the content has been modified or not, so just 
				// return false
				return false;
			}
		}
		public EDocumentFormat Format
		{
			get
			{
				if ( m_document == null )
					return EDocumentFormat.Unknown;
				else
					return m_document.DocumentFormat;
			}
		}
		
		
		public IDocument Document
		{
			get
			{
				return m_document;
			}
			set
			{
				// Reassigning the same instance does nothing, so it does not reload the file.
				if ( m_document != value )
				{
					// Document has changed, so we may need to do some work
					if ( m_document != null )
					{
						// The old document leaves edit mode, which unlocks it, is offered a save
						// and is closed before the new one is opened.
						this.EditModeEnabled = false;
						this.SaveChanges( false );

						if ( this.axEDOffice1.IsOpened() )
						{
							this.axEDOffice1.CloseDoc();
						}
					}

					// The new document is stored before the install checks, so if one of them
					// throws, the control holds it with no file open.
					m_document = value;
					
					if ( m_document != null )
					{
						// PowerPoint opens, starts an in-control slide show and returns. Word and
						// every other format fall through to the single Open call below, and any
						// format other than Word is checked against Excel.
						if ( this.Format== EDocumentFormat.MSPowerPoint )
						{
							if ( !this.axEDOffice1.IsOfficeInstalled( "PowerPoint.Application" ) )
								throw new System.Exception( "PowerPoint not installed" );

							// The first page's data is the file path; a non-string value becomes
							// null through the as cast.
							this.axEDOffice1.Open( m_document.DocumentPages[0].PageData as string );
							this.axEDOffice1.SlideShowPlay( false );
							return;
						}
						else if ( this.Format == EDocumentFormat.MSWord )
						{
							if ( !this.axEDOffice1.IsOfficeInstalled( "Word.Application" ) )
								throw new System.Exception( "Word not installed" );
						}
						else 
						{
							if ( !this.axEDOffice1.IsOfficeInstalled( "Excel.Application" ) )
								throw new System.Exception( "Excel not installed" );
						}
						this.axEDOffice1.Open( m_document.DocumentPages[0].PageData as string );
					}
				}
			}
		}
		/// <summary>
		/// Saves the embedded file and then the page file only when ContentModified, which is
		/// always false here, or the flag is set. Any failure is logged and shown in an error box,
		/// not rethrown.
		/// </summary>
		private void SaveChanges( bool SaveEvenIfContentModifiedIsFalse )
		{
			try
			{
				if ( this.ContentModified || SaveEvenIfContentModifiedIsFalse )
				{
					this.axEDOffice1.Save();

					(this.m_document as IEditableDocument).SavePageFile();
				}
			}
			catch ( System.Exception econSave )
			{
				System.Console.WriteLine( "Saving the document failed : " + econSave.Message );
				MessageBox.Show( "Error saving file!",  
					"Pelnero Dental Systems", MessageBoxButtons.OK,MessageBoxIcon.Error );
			}

		}
		/// <summary>
		/// Matches protection to EditModeEnabled: Word and Excel get ProtectDoc(3) outside edit
		/// mode and ProtectDoc(-1) inside it. PowerPoint outside edit mode is put back into slide
		/// show and is left alone in edit mode.
		/// </summary>
		private void SetControlProtectionLock()
		{
			if ( m_document != null )
			{
				if ( !this.EditModeEnabled )
				{
					if ((Format==EDocumentFormat.MSWord) || (Format==EDocumentFormat.MSExcel ))
					{
						this.axEDOffice1.ProtectDoc( 3 );
					}
					else if ( Format == EDocumentFormat.MSPowerPoint )
					{
						this.axEDOffice1.SlideShowPlay( false );
					}
					
				}
				else
				{
					if ((Format==EDocumentFormat.MSWord) || (Format==EDocumentFormat.MSExcel ))
					{
						this.axEDOffice1.ProtectDoc( -1 );
					}
				}
			}
		}

		#endregion 

		#region IRptViewControl implementation

		public System.Windows.Forms.Control ViewControl
		{
			get
			{
				return this;
			}
			set
			{
				throw new System.Exception( "The method or operation is not implemented." );
			}
		}

		public event Rallato.Common.ReportViewControl.DocumentStateChanged OnDocumentStateChanged;

		public EDocLoadState GetDocumentState()
		{
			throw new System.Exception( "The method or operation is not implemented." );
		}

		public void FirstPage()
		{
			if ( this.Format != EDocumentFormat.MSPowerPoint )
				this.GotoPageN( 0 );
			else
				this.axEDOffice1.SlideGotoFirst();
		}

		public void PreviousPage()
		{
			if ( this.Format != EDocumentFormat.MSPowerPoint )
				this.GotoPageN( this.CurrentPage-1 );
			else
				this.axEDOffice1.SlideGotoPrevious();
		}

		/// <summary>
		/// For Excel, CurrentPage is -1, so this asks for page 0, which GotoPageN rejects because
		/// NumberOfPages is also -1.
		/// </summary>
		public void NextPage()
		{
			if ( this.Format != EDocumentFormat.MSPowerPoint )
				this.GotoPageN( this.CurrentPage+1 );
			else
				this.axEDOffice1.SlideGotoNext();
		}

		public void LastPage()
		{
			// With a 5-page Word document this passes 4, the highest number GotoPageN accepts.
			if ( this.Format != EDocumentFormat.MSPowerPoint )
				this.GotoPageN( this.NumberOfPages - 1 );
			else
				this.axEDOffice1.SlideGotoLast();
		}

		/// <summary>
		/// Acts only while a file is open and for 0 to NumberOfPages - 1; Word jumps to the
		/// absolute page and PowerPoint to the slide with that number.
		/// </summary>
		public void GotoPageN( int newPageNumber )
		{
			if ( (newPageNumber >= 0) && this.axEDOffice1.IsOpened() && (newPageNumber < this.NumberOfPages) )
			{
				if ( this.Format != EDocumentFormat.MSWord )
				{
					if ( this.Format == EDocumentFormat.MSPowerPoint )
					{
						this.axEDOffice1.SlideGotoPage( newPageNumber );
					}
				}
				else
				{
					this.axEDOffice1.WordGotoItem( EDOfficeLib.WdGoToItem.wdGoToPage, EDOfficeLib.WdGoToDirection.wdGoToAbsolute, newPageNumber );
				}
			}
		}

		public void Print()
		{
			this.axEDOffice1.PrintPreview();
		}

		public void PrintWithoutView()
		{
			this.axEDOffice1.PrintOut( EDOfficeLib.WdPrintOutRange.wdPrintAllDocument );
		}

		public bool DocumentPrinted
		{
			get
			{
				throw new System.Exception( "The method or operation is not implemented." );
			}
		}

		/// <summary>
		/// -1 means no file is open or the format is neither Word nor PowerPoint.
		/// </summary>
		public int NumberOfPages
		{
			get
			{
				if ( this.axEDOffice1.IsOpened() )
				{
					if ( this.Format == EDocumentFormat.MSWord )
					{
						return this.axEDOffice1.WordGetPageCount();
					}
					else if ( this.Format == EDocumentFormat.MSPowerPoint )
					{
						return this.axEDOffice1.SlideGetCount();
					}
				}
				
				return -1;
			}
		}

		/// <summary>
		/// Only Word reports a position; PowerPoint and Excel give -1 even while open.
		/// </summary>
		public int CurrentPage
		{
			get
			{
				if ( this.axEDOffice1.IsOpened() && ( this.Format == EDocumentFormat.MSWord ) )
				{
					return this.axEDOffice1.WordGetCurrentPageIndex();
				}

				return -1;
			}
		}

		public int ZoomPercent
		{
			get
			{
				return m_zoomFactor;
			}
			set
			{
				// Negative values are ignored. A value set with no file open is stored but not
				// applied, and opening a document does not apply it later.
				if ( value >= 0 )
				{
					m_zoomFactor = value;
					if ( this.axEDOffice1.IsOpened() )
					{
						this.axEDOffice1.ViewZoomTo( m_zoomFactor );
					}
				}
			}
		}

		public EZoomOptions ZoomState
		{
			get
			{
				throw new System.Exception( "The method or operation is not implemented." );
			}
			set
			{
				throw new System.Exception( "The method or operation is not implemented." );
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
					{

						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(System.Exception edispose)
			{
				System.Console.WriteLine( "Error disposing msocontrol : " + edispose.Message );
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSOViewerControl));
			this.axEDOffice1 = new AxEDOfficeLib.AxEDOffice();
			((System.ComponentModel.ISupportInitialize)(this.axEDOffice1)).BeginInit();
			this.SuspendLayout();
			// 
			// axEDOffice1
			// 
			this.axEDOffice1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axEDOffice1.Enabled = true;
			this.axEDOffice1.Location = new System.Drawing.Point(0, 0);
			this.axEDOffice1.Name = "axEDOffice1";
			this.axEDOffice1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axEDOffice1.OcxState")));
			this.axEDOffice1.Size = new System.Drawing.Size(501, 316);
			this.axEDOffice1.TabIndex = 0;
			// 
			// MSOViewerControl
			// 
			this.Controls.Add(this.axEDOffice1);
			this.Name = "MSOViewerControl";
			this.Size = new System.Drawing.Size(501, 316);
			((System.ComponentModel.ISupportInitialize)(this.axEDOffice1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

}
