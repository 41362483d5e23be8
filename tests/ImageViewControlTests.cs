/*
 * Exercises the image viewer control through its real user interface. Each test builds a document
 * of small coloured PNG pages with Document and opens it with Open, which assigns the document,
 * waits for the thumbnails and then sets edit mode. Tests then press status bar buttons by key
 * (Press), click tool strip items (Click, Tool) or call Control's protected On... handlers by
 * reflection (Raise). They check the editor image, the thumbnails, the status bar and files on
 * disk. AssertColors samples the centre of each quadrant, so a page change, rotation, flip or
 * colour command shows up as a permutation or change of four colours. DCSettingsManager values are
 * static, so tests that change them set them back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinStatusBar;
using Rallato.Common.Documents;
using Rallato.Document.CommonUtils.ImageForms;
using Rallato.Document.CommonUtils.Import;
using Rallato.Document.CommonUtils.Settings;
using Rallato.Imaging;
using Rallato.POAssist.Documents;
using ViewerExample;
using Xunit;

namespace Rallato.Document.Viewer.Tests
{
	public class ImageViewControlTests
	{
		/// <summary>
		/// Quadrant colours in the order Document cycles them: page n's top-left quadrant is entry
		/// n mod 4.
		/// </summary>
		static readonly Color R = Color.Red, G = Color.Lime, B = Color.Blue, Y = Color.Yellow;

		[Fact]
		public void AnImageDocumentShowsItsPagesAndItsFirstPage()
		{
			ExampleDocument document = Document( Ui.NewFolder(), 3 );
			// Set before the document is shown, so the watermark is already present when the
			// editor first displays page 1.
			document.DocumentPages[0].Orientation = EImageOrientation.Inner;
			using ( Form form = Program.CreateForm( document ) )
			{
				form.Show();
				Application.DoEvents();
				ImageViewControl viewer = Ui.Find<ImageViewControl>( form );
				Assert.Equal( new[] { "Page 1", "Page 2", "Page 3" }, Items( viewer ).Select( i => i.Text ) );
				// Page 1 (n = 0) has red top left, lime top right, blue bottom left and yellow
				// bottom right.
				AssertColors( Editor( viewer ).Image, R, G, B, Y );
				Assert.Equal( "Inner", Editor( viewer ).WaterMark );
				Assert.Equal( "Page 1 of 3", Status( viewer, "PageNumOfNum" ).Text );

				ExampleDocument empty = Document( Ui.NewFolder(), 1 );
				// Emptying the page list makes the document unacceptable. xUnit's Throws requires
				// exactly System.Exception, not a subclass.
				empty.DocumentPages.Clear();
				Assert.Throws<Exception>( () => viewer.Document = empty );
			}
		}

		[Fact]
		public void ThumbnailsAndBackAndNextChangeThePage()
		{
			ImageViewControl viewer;
			using ( Open( Document( Ui.NewFolder(), 3 ), false, out viewer ) )
			{
				// Clicks the last button among the explorer bar's child controls, which brings up
				// the third page.
				Ui.Find<UltraExplorerBar>( viewer ).Controls.Cast<Button>().Last().PerformClick();
				Assert.Equal( 2, viewer.CurrentPage );
				// For page 3 (n = 2) the top-left index is (2 + 0 + 0) % 4 = 2, which is blue. The
				// other quadrants follow as yellow, red and lime.
				AssertColors( Editor( viewer ).Image, B, Y, R, G );
				Press( viewer, "BackOnePage" );
				Press( viewer, "BackOnePage" );
				Press( viewer, "BackOnePage" );
				// Three Back presses from index 2 end at 0, not at 2, so Back stops at the first
				// page instead of wrapping.
				Assert.Equal( 0, viewer.CurrentPage );
				Press( viewer, "NextPage" );
				Assert.Equal( "Page 2 of 3", Status( viewer, "PageNumOfNum" ).Text );
				// Page 2 (n = 1) is shifted by one: lime, blue, yellow, red.
				AssertColors( Editor( viewer ).Image, G, B, Y, R );

				viewer.Document = Document( Ui.NewFolder(), 1 );
				// With a single page, both navigation buttons are disabled.
				Assert.False( Status( viewer, "BackOnePage" ).Enabled );
				Assert.False( Status( viewer, "NextPage" ).Enabled );
			}
		}

		[Fact]
		public void ZoomStepsFromTheChosenZoom()
		{
			ImageViewControl viewer;
			using ( Open( Document( Ui.NewFolder(), 1 ), false, out viewer ) )
			{
				ImageEditor editor = Editor( viewer );
				// The zoom on opening fits the image, so the scroll area equals the editor in at
				// least one dimension.
				Assert.True( editor.AutoScrollMinSize.Width == editor.Width || editor.AutoScrollMinSize.Height == editor.Height );
				ComboBox combo = Ui.Find<ComboBox>( Ui.Find<UltraStatusBar>( viewer ) );
				// The 200% entry is picked by its text rather than by a fixed index.
				combo.SelectedIndex = combo.Items.Cast<object>().Select( o => o.ToString() ).ToList().IndexOf( "200%" );
				// At 200%, the 40x20 image needs 80x40.
				Assert.Equal( new Size( 80, 40 ), editor.AutoScrollMinSize );
				Press( viewer, "ZoomIn" );
				// ZoomIn steps ten points up from the chosen zoom: 210% gives 40 * 2.1 = 84 by 20
				// * 2.1 = 42.
				Assert.Equal( "210%", combo.Text );
				Assert.Equal( new Size( 84, 42 ), editor.AutoScrollMinSize );
				Press( viewer, "ZoomOut" );
				Press( viewer, "ZoomOut" );
				// Two ZoomOut steps from 210% reach 190%: 40 * 1.9 = 76 by 20 * 1.9 = 38.
				Assert.Equal( new Size( 76, 38 ), editor.AutoScrollMinSize );
			}
		}

		[Fact]
		public void FullScreenOpensFromItsButtonAndFromADoubleClickOutsideEditMode()
		{
			ImageViewControl viewer;
			using ( Open( Document( Ui.NewFolder(), 1 ), false, out viewer ) )
			{
				Press( viewer, "ShowFullScreen" );
				Form full = FullScreen();
				using ( Bitmap shot = new Bitmap( full.Width, full.Height ) )
				{
					full.DrawToBitmap( shot, new Rectangle( Point.Empty, shot.Size ) );
					// The corner lies outside the page image, so it shows the black background.
					Assert.Equal( Color.Black.ToArgb(), shot.GetPixel( 0, 0 ).ToArgb() );
					// If the 2:1 image is fitted to the width, it spans width / 2 of height,
					// centred. Then y = height / 2 + width / 8 is the middle of its lower half,
					// and x at three quarters of the width lies in the yellow bottom-right
					// quadrant.
					Assert.Equal( Y.ToArgb(), shot.GetPixel( full.Width * 3 / 4, full.Height / 2 + full.Width / 8 ).ToArgb() );
				}
				Raise( full, "OnKeyDown", new KeyEventArgs( Keys.Escape ) );
				// Escape closes the full screen form.
				Assert.Null( FullScreen() );

				Raise( Editor( viewer ), "OnDoubleClick", EventArgs.Empty );
				// A double click in view mode opens full screen, and a single click on that form
				// closes it.
				Raise( FullScreen(), "OnClick", EventArgs.Empty );
				Assert.Null( FullScreen() );
				DCSettingsManager.Zoom.ViewFullScreenOnDClick = false;
				// No check follows this double click directly. The final Assert.Null covers it
				// together with the edit-mode double click, since neither may leave a full screen
				// form open.
				Raise( Editor( viewer ), "OnDoubleClick", EventArgs.Empty );
				// The setting is restored before edit mode is tested, so that case is not masked
				// by the setting being off.
				DCSettingsManager.Zoom.ViewFullScreenOnDClick = true;
				viewer.EditModeEnabled = true;
				Raise( Editor( viewer ), "OnDoubleClick", EventArgs.Empty );
				Assert.Null( FullScreen() );
			}
		}

		[Fact]
		public void EditModeLocksAndShowsTheToolbarWhichDoesNothingOutsideIt()
		{
			string folder = Ui.NewFolder();
			ExampleDocument document = Document( folder, 1 );
			ImageViewControl viewer;
			using ( Open( document, true, out viewer ) )
			{
				// Entering edit mode writes a ".lock" file beside the page file.
				Assert.True( File.Exists( Path.Combine( folder, "1.png.lock" ) ) );
				// The tool strip's container is visible only while in edit mode.
				Assert.True( Tool( viewer, "InvertColors" ).Owner.Parent.Visible );
				viewer.EditModeEnabled = false;
				Assert.False( Tool( viewer, "InvertColors" ).Owner.Parent.Visible );
				Click( viewer, "InvertColors" );
				// Outside edit mode the command leaves the image unchanged.
				AssertColors( Editor( viewer ).Image, R, G, B, Y );
				// Leaving edit mode removes the lock file.
				Assert.False( File.Exists( Path.Combine( folder, "1.png.lock" ) ) );

				File.WriteAllText( Path.Combine( folder, "1.png.lock" ), "" );
				viewer.Document = Document( folder, 1 );
				viewer.EditModeEnabled = true;
				// A lock file already present makes edit mode stay off, even for a newly assigned
				// document.
				Assert.False( viewer.EditModeEnabled );
			}
		}

		[Fact]
		public void RotateAndFlipTurnThePageImage()
		{
			ImageViewControl viewer;
			using ( Open( Document( Ui.NewFolder(), 1 ), true, out viewer ) )
			{
				// A quarter turn clockwise moves old bottom-left blue to top left and old top-left
				// red to top right. The image becomes 20x40.
				Command( viewer, "Rotate90", "Rotate", B, R, Y, G );
				Assert.Equal( new Size( 20, 40 ), Editor( viewer ).Image.Size );
				// Flipping swaps left and right: blue, red, yellow, lime becomes red, blue, lime,
				// yellow.
				Command( viewer, "FlipHorizontal", "Rotate", R, B, G, Y );
			}
		}

		[Fact]
		public void ColourCommandsChangeThePageImage()
		{
			ImageViewControl viewer;
			using ( Open( Document( Ui.NewFolder(), 1 ), true, out viewer ) )
			{
				// Inverting turns red, lime, blue and yellow into cyan, magenta, yellow and blue.
				// The white speck at (5, 5) turns black.
				Command( viewer, "InvertColors", null, Color.Cyan, Color.Magenta, Y, B );
				Assert.Equal( Color.Black.ToArgb(), ( (Bitmap) Editor( viewer ).Image ).GetPixel( 5, 5 ).ToArgb() );
				// RemoveSpots clears the single black pixel, which takes the cyan of its
				// surroundings.
				Command( viewer, "RemoveSpots", null, Color.Cyan, Color.Magenta, Y, B );
				Assert.Equal( Color.Cyan.ToArgb(), ( (Bitmap) Editor( viewer ).Image ).GetPixel( 5, 5 ).ToArgb() );
				Command( viewer, "ConvertToGrayscale", null, Gray( 178 ), Gray( 105 ), Gray( 225 ), Gray( 29 ) );

				Ui.AnswerDialog( "Cancel" );
				Click( viewer, "ImageAdjustments" );
				// This pass through ImageAdjustments leaves the grey levels as they were.
				AssertColors( Editor( viewer ).Image, Gray( 178 ), Gray( 105 ), Gray( 225 ), Gray( 29 ) );
				Ui.WhenDialog( dialog =>
				{
					// The first two track bars of the dialog are set and the dialog is accepted.
					// The expected result saturates the two lighter quadrants to white and the
					// darkest to black.
					TrackBar[] bars = dialog.Controls.OfType<TrackBar>().ToArray();
					bars[0].Value = 20;
					bars[1].Value = 100;
					dialog.AcceptButton.PerformClick();
					return true;
				} );
				Command( viewer, "ImageAdjustments", null, Gray( 255 ), Gray( 133 ), Gray( 255 ), Gray( 0 ) );
			}
		}

		[Fact]
		public void CropUndoAndCopyWorkOnThePageImage()
		{
			ImageViewControl viewer;
			using ( Open( Document( Ui.NewFolder(), 1 ), true, out viewer ) )
			{
				ImageEditor editor = Editor( viewer );
				// The first click does not change the 40x20 image.
				Click( viewer, "CropImage" );
				Assert.Equal( new Size( 40, 20 ), editor.Image.Size );
				Raise( editor, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, 0, 0, 0 ) );
				// A left drag from the top-left corner to the centre of the editor marks the area
				// for the second CropImage click.
				Raise( editor, "OnMouseMove", new MouseEventArgs( MouseButtons.Left, 0, editor.ClientSize.Width / 2, editor.ClientSize.Height / 2, 0 ) );
				Command( viewer, "CropImage", null, R, R, R, R );
				// The crop keeps only part of the former red quadrant, so all four sample points
				// are red and the width shrinks.
				Assert.True( editor.Image.Width < 40 );

				Click( viewer, "InvertColors" );
				// Undo reverts only the last step (the inversion), while UndoAll returns to the
				// uncropped original.
				Command( viewer, "Undo", null, R, R, R, R );
				Command( viewer, "UndoAll", null, R, G, B, Y );

				// Mono's clipboard says it holds an image but does not give it back.
				Clipboard.Clear();
				Click( viewer, "CopyToClipboard" );
				Assert.True( Clipboard.ContainsImage() );
			}
		}

		[Fact]
		public void TheOrientationMenuSetsThePageOrientationAndFollowsThePage()
		{
			ExampleDocument document = Document( Ui.NewFolder(), 2 );
			ImageViewControl viewer;
			using ( Open( document, true, out viewer ) )
			{
				// The menu choice is written to the page itself and shown as the editor's
				// watermark.
				Click( viewer, "OrientationRight", "Orientation" );
				Assert.Equal( EImageOrientation.Right, document.DocumentPages[0].Orientation );
				Assert.Equal( "Right Side of Mouth", Editor( viewer ).WaterMark );
				Press( viewer, "NextPage" );
				// The check mark follows the shown page, whose orientation was never set.
				Assert.True( ( (ToolStripMenuItem) Tool( viewer, "OrientationNone", "Orientation" ) ).Checked );
				Press( viewer, "BackOnePage" );
				Press( viewer, "BackOnePage" );
				Assert.True( ( (ToolStripMenuItem) Tool( viewer, "OrientationRight", "Orientation" ) ).Checked );
				// The second Back press stays on the first page. There the Right item is checked
				// again and None is cleared.
				Assert.False( ( (ToolStripMenuItem) Tool( viewer, "OrientationNone", "Orientation" ) ).Checked );
			}
		}

		[Fact]
		public void DeletePageAsksAndKeepsTheOnlyPage()
		{
			string folder = Ui.NewFolder();
			ExampleDocument document = Document( folder, 3 );
			ImageViewControl viewer;
			using ( Open( document, true, out viewer ) )
			{
				Press( viewer, "NextPage" );
				Ui.AnswerDialog( "No" );
				Click( viewer, "DeletePage" );
				// Declining the question leaves all three pages.
				Assert.Equal( 3, document.NumberOfPages );
				string[] question = Ui.AnswerDialog( "Yes" );
				Click( viewer, "DeletePage" );
				Assert.Contains( "DELETE page?", question[0] );
				// Deleting the current second page removes 2.png and keeps the other files in
				// order.
				Assert.Equal( new[] { "1.png", "3.png" }, document.DocumentPages.Select( p => Path.GetFileName( (string) p.PageData ) ) );
				Assert.Equal( new[] { "Page 1", "Page 2" }, Items( viewer ).Select( i => i.Text ) );
				// After the deletion the viewer shows the former page 3, whose quadrants are blue,
				// yellow, red, lime.
				AssertColors( Editor( viewer ).Image, B, Y, R, G );

				viewer.Document = Document( folder, 1 );
				viewer.EditModeEnabled = true;
				string[] refusal = Ui.AnswerDialog( "OK" );
				Click( viewer, "DeletePage" );
				Assert.Contains( "Cannot delete the only page", refusal[0] );
				// The only page is kept, and a message is shown instead of the question.
				Assert.Equal( 1, viewer.Document.NumberOfPages );
			}
		}

		[Fact]
		public void DraggingAThumbnailReordersThePages()
		{
			ExampleDocument document = Document( Ui.NewFolder(), 3 );
			ImageViewControl viewer;
			using ( Open( document, true, out viewer ) )
			{
				UltraExplorerBar bar = Ui.Find<UltraExplorerBar>( viewer );
				UltraExplorerBarItem first = Items( viewer )[0];
				// The drag data holds the first thumbnail item under its type's full name. The
				// drop is raised on the bar's third child control.
				DragEventArgs e = new DragEventArgs( new DataObject( typeof( UltraExplorerBarItem ).FullName, first ), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move );
				Raise( bar.Controls[2], "OnDragDrop", e );

				// Thumbnail captions are renumbered, while the page files move: the first page
				// goes to the end.
				Assert.Equal( new[] { "Page 1", "Page 2", "Page 3" }, Items( viewer ).Select( i => i.Text ) );
				Assert.Equal( new[] { "2.png", "3.png", "1.png" }, document.DocumentPages.Select( p => Path.GetFileName( (string) p.PageData ) ) );
				// The current page follows the moved page to index 2, and the moved item's Tag is
				// that same page object.
				Assert.Equal( 2, viewer.CurrentPage );
				Assert.Same( first.Tag, document.DocumentPages[2] );
			}
		}

		[Fact]
		public void LeavingEditModeSavesWhileTheManagerHoldsItsEvents()
		{
			// Outside the temp folder, so that the edited image goes to a new temp file.
			string folder = Directory.CreateDirectory( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "viewer-tests", Path.GetRandomFileName() ) ).FullName;
			// The same manager is passed to the document and the viewer, so WatchedDocument can
			// see whether events were held during each save.
			DocumentManager manager = new DocumentManager();
			WatchedDocument document = new WatchedDocument( manager, Document( folder, 2 ).DocumentPages.Select( p => (string) p.PageData ).ToArray() );
			ImageViewControl viewer;
			using ( Open( document, true, out viewer, manager ) )
			{
				Click( viewer, "InvertColors" );
				viewer.EditModeEnabled = false;

				string saved = (string) document.DocumentPages[0].PageData;
				// The edited image is written to a new temp file, and the original 1.png stays in
				// place.
				Assert.StartsWith( Path.GetTempPath(), saved );
				Assert.True( File.Exists( Path.Combine( folder, "1.png" ) ) );
				// The ".pages" file lists each page as its path, a tab and NotSet.
				Assert.Equal( new[] { saved + "\tNotSet", Path.Combine( folder, "2.png" ) + "\tNotSet" }, File.ReadAllLines( Path.Combine( folder, "1.png.pages" ) ) );
				// Pixel (10, 5) was red and is now inverted to cyan. Its green channel must be
				// within 24 of 255.
				Assert.True( Math.Abs( ( (Bitmap) ImageImporter.SafeLoadDisplayImage( saved ) ).GetPixel( 10, 5 ).G - 255 ) < 24 );
				Assert.False( File.Exists( Path.Combine( folder, "1.png.lock" ) ) );
				// Exactly one save happened, with the manager's events held, and they are released
				// afterwards.
				Assert.Equal( new[] { true }, document.Suspended );
				Assert.False( manager.EventsSuspended );

				viewer.EditModeEnabled = true;
				Click( viewer, "InvertColors" );
				// The next save throws, so the viewer must report the error and still release the
				// manager's events.
				document.Fail = true;
				string[] seen = Ui.AnswerDialog( "OK" );
				viewer.EditModeEnabled = false;
				Assert.Contains( "error occurred while saving", seen[0] );
				Assert.Equal( new[] { true, true }, document.Suspended );
				Assert.False( manager.EventsSuspended );
				// After the failed save the viewer stays in edit mode with its changes pending, so
				// the save can be retried.
				Assert.True( viewer.EditModeEnabled && viewer.ContentModified );

				document.Fail = false;
				viewer.EditModeEnabled = false;
				// The retry is the third save recorded, and this time edit mode ends with nothing
				// pending.
				Assert.Equal( new[] { true, true, true }, document.Suspended );
				Assert.False( viewer.EditModeEnabled || viewer.ContentModified );
			}
		}

		[Fact]
		public void ThePagesBarHidesAndFollowsTheDisplayColours()
		{
			// DisplayColor_Top is static, so it is put back in finally for the tests that follow.
			Color top = DCSettingsManager.DisplayColor_Top;
			ImageViewControl viewer;
			UltraExplorerBar bar;
			try
			{
				using ( Open( Document( Ui.NewFolder(), 1 ), false, out viewer ) )
				{
					bar = Ui.Find<UltraExplorerBar>( viewer );
					DCSettingsManager.DisplayColor_Top = Color.DarkRed;
					// The pages bar picks up a colour change while the viewer is alive.
					Assert.Equal( Color.DarkRed, bar.Groups[0].Settings.AppearancesLarge.Appearance.BackColor );
					viewer.ShowPagesBar = false;
					Assert.False( bar.Visible );
				}

				// A disposed viewer no longer follows the settings.
				Assert.True( viewer.IsDisposed );
				DCSettingsManager.DisplayColor_Top = Color.DarkBlue;
				Assert.Equal( Color.DarkRed, bar.Groups[0].Settings.AppearancesLarge.Appearance.BackColor );
			}
			finally
			{
				DCSettingsManager.DisplayColor_Top = top;
			}
		}

		/// <summary>
		/// Records whether the manager held its events during each save; fails the save when asked.
		/// </summary>
		class WatchedDocument : ExampleDocument, IEditableDocument
		{
			/// <summary>
			/// Manager whose EventsSuspended state is sampled on each save.
			/// </summary>
			readonly DocumentManager m_manager;
			/// <summary>
			/// One entry per save attempt, failed ones included.
			/// </summary>
			public readonly List<bool> Suspended = new List<bool>();
			public bool Fail;

			public WatchedDocument( DocumentManager manager, params string[] files ) : base( files )
			{
				m_manager = manager;
			}

			/// <summary>
			/// Hides the base method. Because the class lists IEditableDocument again, calls
			/// through that interface reach this method.
			/// </summary>
			public new void SavePageFile()
			{
				// Recorded before the failure check, so failed attempts are counted too.
				Suspended.Add( m_manager.EventsSuspended );
				if ( Fail )
					throw new IOException( "disk full" );
				base.SavePageFile();
			}
		}

		/// <summary>
		/// A document of 40x20 images 1.png, 2.png...: quadrants red, lime, blue, yellow (top left,
		/// top right, bottom left, bottom right), shifted by one for each later page, and a white
		/// speck at (5, 5).
		/// </summary>
		static ExampleDocument Document( string folder, int pages )
		{
			// Quadrant colours, indexed by page number plus two for the lower half and one for the
			// right half, mod 4.
			Color[] colors = { R, G, B, Y };
			return new ExampleDocument( Enumerable.Range( 0, pages ).Select( n =>
			{
				string path = Path.Combine( folder, ( n + 1 ) + ".png" );
				using ( Bitmap bitmap = new Bitmap( 40, 20 ) )
				{
					for ( int x = 0; x < 40; x++ )
						for ( int y = 0; y < 20; y++ )
							bitmap.SetPixel( x, y, colors[( n + ( y < 10 ? 0 : 2 ) + ( x < 20 ? 0 : 1 ) ) % 4] );
					// A single white pixel inside the top-left quadrant, which RemoveSpots can act
					// on.
					bitmap.SetPixel( 5, 5, Color.White );
					bitmap.Save( path, ImageFormat.Png );
				}
				return path;
			} ).ToArray() );
		}

		internal static Form Open( ExampleDocument document, bool edit, out ImageViewControl viewer, DocumentManager manager = null )
		{
			// A fresh DocumentManager is used unless the test needs to share one.
			viewer = new ImageViewControl { Manager = manager ?? new DocumentManager() };
			Form form = Ui.Show( viewer );
			viewer.Document = document;
			// Edit mode is set only after the thumbnails have loaded, so every test starts from a
			// fully loaded viewer.
			WaitForThumbnails( viewer );
			viewer.EditModeEnabled = edit;
			return form;
		}

		/// <summary>
		/// Waits until no thumbnail shows the 48 pixel wide StandByPage placeholder any more.
		/// </summary>
		internal static void WaitForThumbnails( ImageViewControl viewer )
		{
			// Tries at most 200 times with 20 ms pauses, about four seconds, then returns without
			// failing.
			for ( int i = 0; i < 200 && Items( viewer ).Any( n => ( (Image) n.Settings.AppearancesLarge.Appearance.Image ).Width == 48 ); i++ )
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep( 20 );
			}
		}

		internal static UltraExplorerBarItemsCollection Items( ImageViewControl viewer )
		{
			return Ui.Find<UltraExplorerBar>( viewer ).Groups[0].Items;
		}

		internal static ImageEditor Editor( ImageViewControl viewer )
		{
			return Ui.Find<ImageEditor>( viewer );
		}

		static Form FullScreen()
		{
			// Pending messages are handled first, so a form just opened or closed is seen. Returns
			// null when no full screen form is open.
			Application.DoEvents();
			return Application.OpenForms.OfType<FullScreenForm>().FirstOrDefault();
		}

		static Color Gray( int level )
		{
			return Color.FromArgb( level, level, level );
		}

		static Control Status( ImageViewControl viewer, string key )
		{
			return Ui.Find<UltraStatusBar>( viewer ).Controls[key];
		}

		internal static void Press( ImageViewControl viewer, string key )
		{
			( (Button) Status( viewer, key ) ).PerformClick();
		}

		static ToolStripItem Tool( ImageViewControl viewer, string key, string menu = null )
		{
			// Searches every tool strip for the item, or its menu, by key. First throws if no
			// strip has it.
			ToolStripItem item = Ui.FindAll<ToolStrip>( viewer ).Select( s => s.Items[menu ?? key] ).First( i => i != null );
			// When a menu is given, the key is looked up among that menu's drop-down items.
			return menu == null ? item : ( (ToolStripDropDownItem) item ).DropDownItems[key];
		}

		internal static void Click( ImageViewControl viewer, string key, string menu = null )
		{
			Tool( viewer, key, menu ).PerformClick();
		}

		/// <summary>
		/// Clicks the tool, then checks the page image's quadrants, that the page's thumbnail shows
		/// it and that Undo and Undo All are enabled.
		/// </summary>
		static void Command( ImageViewControl viewer, string key, string menu, params Color[] expected )
		{
			Click( viewer, key, menu );
			Image image = Editor( viewer ).Image;
			AssertColors( image, expected );
			// The thumbnail must hold the very same Image instance as the editor, not a copy.
			Assert.Same( image, Items( viewer )[viewer.CurrentPage].Settings.AppearancesLarge.Appearance.Image );
			Assert.True( Tool( viewer, "Undo" ).Enabled && Tool( viewer, "UndoAll" ).Enabled );
		}

		static void AssertColors( Image image, params Color[] expected )
		{
			Bitmap b = (Bitmap) image;
			// Samples the quadrant centres. For a 40x20 image these are (10, 5), (30, 5), (10, 15)
			// and (30, 15).
			Color[] seen = { b.GetPixel( b.Width / 4, b.Height / 4 ), b.GetPixel( 3 * b.Width / 4, b.Height / 4 ), b.GetPixel( b.Width / 4, 3 * b.Height / 4 ), b.GetPixel( 3 * b.Width / 4, 3 * b.Height / 4 ) };
			// Colours are compared as ARGB values because Color equality also compares
			// named-colour state.
			Assert.Equal( expected.Select( c => c.ToArgb() ), seen.Select( c => c.ToArgb() ) );
		}

		internal static void Raise( Control control, string method, EventArgs e )
		{
			// Finds the protected handler declared on Control by name. Invoking a virtual method
			// this way still reaches the control's overrides.
			typeof( Control ).GetMethod( method, BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( control, new object[] { e } );
		}
	}
}
