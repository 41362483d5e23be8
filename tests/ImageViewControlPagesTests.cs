/*
 * Tests the page list of an ImageViewControl. They cover adding pages by file import, scanner
 * acquisition and drag and drop, refusing non-images, rewriting a page image, and showing a
 * stand-by thumbnail until thumbnails load. Each test builds a two-page document of solid-colour
 * PNGs in a new folder and opens the viewer through the ImageViewControlTests helpers, whose bool
 * argument chooses edit mode. The test then drives the viewer by clicking tools or answering
 * dialogs, and checks the document's pages, the thumbnail items and the images.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Rallato.Document.CommonUtils.Import;
using Rallato.POAssist.Documents;
using Rallato.Shared.Legacy;
using ViewerExample;
using Xunit;

namespace Rallato.Document.Viewer.Tests
{
	public class ImageViewControlPagesTests
	{
		[Fact]
		public void ImportFileAppendsTheChosenImagesAsPages()
		{
			string folder = Ui.NewFolder();
			ExampleDocument document = Document( folder );
			string[] files = { Png( folder, "c.png", Color.Blue ), Png( folder, "d.png", Color.Yellow ) };
			ImageViewControl viewer;
			using ( ImageViewControlTests.Open( document, true, out viewer ) )
			{
				// The answer must be registered before the click that shows the file dialog.
				AnswerFileDialog( files );
				ImageViewControlTests.Click( viewer, "Import File", "AddPage" );

				Assert.Equal( new[] { "Page 1", "Page 2", "Page 3", "Page 4" }, ImageViewControlTests.Items( viewer ).Select( i => i.Text ) );
				Assert.Equal( 3, viewer.CurrentPage );
				// The imported files follow the two existing pages, keep their paths as page data
				// and keep their names as original file names.
				Assert.Equal( files, document.DocumentPages.Skip( 2 ).Select( p => p.PageData ) );
				Assert.Equal( new[] { "c.png", "d.png" }, document.DocumentPages.Skip( 2 ).Select( p => ( (DCPage) p ).OriginalFileName ) );
			}
		}

		[Fact]
		public void AcquireAppendsTheScannedImagesAsTempJpegPages()
		{
			string folder = Ui.NewFolder(), feeder = Ui.NewFolder();
			Png( feeder, "1.png", Color.Blue );
			Png( feeder, "2.png", Color.Yellow );
			// The feeder folder holding the two PNGs is named by this process-wide variable, which
			// stays set after the test.
			Environment.SetEnvironmentVariable( "SCANNER_FEEDER", feeder );
			ExampleDocument document = Document( folder );
			ImageViewControl viewer;
			using ( ImageViewControlTests.Open( document, true, out viewer ) )
			{
				ImageViewControlTests.Click( viewer, "Acquire", "AddPage" );

				Assert.Equal( 4, document.NumberOfPages );
				Color[] colors = { Color.Blue, Color.Yellow };
				for ( int i = 0; i < 2; i++ )
				{
					DCPage page = (DCPage) document.DocumentPages[i + 2];
					// Acquired pages are new JPEG files under the temp folder, not the feeder's
					// PNGs. Both the file read back and the page's cached image must show the
					// source colour.
					Assert.StartsWith( Path.GetTempPath(), (string) page.PageData );
					using ( Image jpeg = Image.FromFile( (string) page.PageData ) )
						Assert.Equal( ImageFormat.Jpeg.Guid, jpeg.RawFormat.Guid );
					AssertColor( colors[i], ImageImporter.SafeLoadDisplayImage( (string) page.PageData ) );
					AssertColor( colors[i], page.CachedImage );
				}
			}
		}

		[Fact]
		public void DroppedImagesAndBitmapsBecomePagesInEditModeOnly()
		{
			string folder = Ui.NewFolder();
			ExampleDocument document = Document( folder );
			string image = Png( folder, "c.png", Color.Blue ), text = Ui.WriteFile( folder, "notes.txt", "text" );
			ImageViewControl viewer;
			using ( ImageViewControlTests.Open( document, false, out viewer ) )
			{
				// Without edit mode, even a valid image is refused.
				Assert.Equal( DragDropEffects.None, Drop( viewer, Files( image ) ) );
				viewer.EditModeEnabled = true;
				// In edit mode, a drop that mixes an image with a text file is refused as a whole,
				// so the count stays at 2.
				Assert.Equal( DragDropEffects.None, Drop( viewer, Files( image, text ) ) );
				Assert.Equal( 2, document.NumberOfPages );

				// A file drop stores the file path as page data. A bitmap drop has no file, so its
				// page is checked through its cached image.
				Assert.Equal( DragDropEffects.Copy, Drop( viewer, Files( image ) ) );
				DataObject bitmap = new DataObject();
				bitmap.SetImage( new Bitmap( 20, 20 ) );
				Assert.Equal( DragDropEffects.Copy, Drop( viewer, bitmap ) );
				Assert.Equal( 4, document.NumberOfPages );
				Assert.Equal( image, document.DocumentPages[2].PageData );
				Assert.NotNull( ( (DCPage) document.DocumentPages[3] ).CachedImage );
			}
		}

		[Fact]
		public void ImportingOnlyANonImageShowsAMessageAndAddsNothing()
		{
			string folder = Ui.NewFolder();
			ExampleDocument document = Document( folder );
			ImageViewControl viewer;
			using ( ImageViewControlTests.Open( document, true, out viewer ) )
			{
				AnswerFileDialog( Ui.WriteFile( folder, "notes.txt", "text" ) );
				// message[0] is read after the click, so the array is filled when the message box
				// is answered.
				string[] message = Ui.AnswerDialog( "OK" );
				ImageViewControlTests.Click( viewer, "Import File", "AddPage" );

				Assert.Contains( "Can not add a non-image.", message[0] );
				// Both the document and the thumbnail list keep just their two pages.
				Assert.Equal( 2, document.NumberOfPages );
				Assert.Equal( 2, ImageViewControlTests.Items( viewer ).Count );
			}
		}

		[Fact]
		public void UpdatePageWritesTheImageToThePageItsThumbnailAndTheEditor()
		{
			ExampleDocument document = Document( Ui.NewFolder() );
			ImageViewControl viewer;
			using ( ImageViewControlTests.Open( document, true, out viewer ) )
			{
				// Showing page 2 caches it; page 1, cached too, is shown again.
				ImageViewControlTests.Press( viewer, "NextPage" );
				ImageViewControlTests.Press( viewer, "BackOnePage" );
				// Each page gets a fresh 30x40 blue bitmap. UpdatePage must write it to the page
				// file and keep that same instance as both the cached image and the thumbnail.
				for ( int i = 0; i < 2; i++ )
				{
					DCPage page = (DCPage) document.DocumentPages[i];
					Bitmap blue = new Bitmap( 30, 40 );
					using ( Graphics g = Graphics.FromImage( blue ) )
						g.Clear( Color.Blue );
					viewer.UpdatePage( page, blue );

					AssertColor( Color.Blue, ImageImporter.SafeLoadDisplayImage( (string) page.PageData ) );
					Assert.Same( blue, page.CachedImage );
					Assert.Same( blue, Thumbnail( viewer, i ) );
				}
				// Page 1 is the page shown after the presses, so the editor must display its new
				// cached image.
				Assert.Same( ( (DCPage) document.DocumentPages[0] ).CachedImage, ImageViewControlTests.Editor( viewer ).Image );
				Assert.True( viewer.ContentModified );
			}
		}

		[Fact]
		public void PagesShowTheStandByPageUntilTheirThumbnailIsLoaded()
		{
			// The viewer is shown before the document is set, so the check right after the
			// assignment sees the thumbnails before they load.
			ImageViewControl viewer = new ImageViewControl { Manager = new DocumentManager() };
			using ( Ui.Show( viewer ) )
			{
				viewer.Document = Document( Ui.NewFolder() );
				// Before loading, the item shows the 48-pixel-wide stand-by image. Afterwards the
				// 40x30 green page becomes a 95x71 thumbnail, keeping its shape of about 4:3.
				Assert.Equal( 48, Thumbnail( viewer, 1 ).Width );
				ImageViewControlTests.WaitForThumbnails( viewer );
				Image thumbnail = Thumbnail( viewer, 1 );
				Assert.Equal( new Size( 95, 71 ), thumbnail.Size );
				AssertColor( Color.Lime, thumbnail );
			}
		}

		/// <summary>
		/// A document of two 40x30 pages, a.png red and b.png green.
		/// </summary>
		static ExampleDocument Document( string folder )
		{
			return new ExampleDocument( Png( folder, "a.png", Color.Red ), Png( folder, "b.png", Color.Lime ) );
		}

		static string Png( string folder, string name, Color color )
		{
			// This returns the full path, which tests compare with page data.
			string path = Path.Combine( folder, name );
			using ( Bitmap bitmap = new Bitmap( 40, 30 ) )
			{
				using ( Graphics g = Graphics.FromImage( bitmap ) )
					g.Clear( color );
				bitmap.Save( path, ImageFormat.Png );
			}
			return path;
		}

		static Image Thumbnail( ImageViewControl viewer, int index )
		{
			return (Image) ImageViewControlTests.Items( viewer )[index].Settings.AppearancesLarge.Appearance.Image;
		}

		static void AssertColor( Color expected, Image image )
		{
			// Only the centre pixel is sampled, so edges and resampling borders do not matter. The
			// cast throws if the image is not a Bitmap.
			Color seen = ( (Bitmap) image ).GetPixel( image.Width / 2, image.Height / 2 );
			// A summed RGB difference below 24 passes, allowing for JPEG and scaling loss. For
			// example, 250,5,5 against Red gives 5+5+5=15, which passes.
			Assert.True( Math.Abs( seen.R - expected.R ) + Math.Abs( seen.G - expected.G ) + Math.Abs( seen.B - expected.B ) < 24, seen.ToString() );
		}

		static DataObject Files( params string[] files )
		{
			// The paths go under DataFormats.FileDrop, the format that a file drag carries.
			return new DataObject( DataFormats.FileDrop, files );
		}

		/// <summary>
		/// Drags the data onto the thumbnail list and drops it there when the list accepts it. The
		/// list has no public drag members, so its Control.OnDragEnter/OnDragDrop are called as a
		/// drop from outside would.
		/// </summary>
		static DragDropEffects Drop( ImageViewControl viewer, DataObject data )
		{
			UltraExplorerBar bar = Ui.Find<UltraExplorerBar>( viewer );
			// The arguments allow Copy and start with the effect None. So the effect after
			// OnDragEnter shows whether the list accepted the data, and the drop is raised only in
			// that case.
			DragEventArgs e = new DragEventArgs( data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None );
			ImageViewControlTests.Raise( bar, "OnDragEnter", e );
			if ( e.Effect == DragDropEffects.Copy )
				ImageViewControlTests.Raise( bar, "OnDragDrop", e );
			return e.Effect;
		}

		/// <summary>
		/// Types the files into the next file dialog's file name box and clicks Open.
		/// </summary>
		static void AnswerFileDialog( params string[] files )
		{
			// Mono's file dialog starts in the folder it showed last; Open clicked while it makes
			// thumbnails of that folder's images can hang, so it starts in an empty folder.
			typeof( Form ).Assembly.GetType( "System.Windows.Forms.MWFConfig" ).GetMethod( "SetValue" ).Invoke( null, new object[] { "FileDialog", "LastFolder", Ui.NewFolder() } );
			Ui.WhenDialog( dialog =>
			{
				// The file name box is the plain, editable ComboBox; subclasses and drop-down
				// lists are skipped. When none is found, the handler returns false without acting.
				ComboBox box = Ui.FindAll<ComboBox>( dialog ).FirstOrDefault( c => c.GetType() == typeof( ComboBox ) && c.DropDownStyle == ComboBoxStyle.DropDown );
				if ( box == null )
					return false;
				// Several files share the one box, each quoted and separated by spaces, as in
				// "c.png" "d.png" with full paths.
				box.Text = string.Join( " ", files.Select( f => "\"" + f + "\"" ) );
				Ui.FindAll<Button>( dialog ).First( b => b.Text == "Open" ).PerformClick();
				return true;
			} );
		}
	}
}
