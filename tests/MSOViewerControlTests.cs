/*
 * Drives the Office viewer control against docx, xlsx and pptx files built on the spot, reading
 * the AxEDOffice control's properties to check the opened file, protection, zoom, page and slide
 * moves, preview and printing. The docx body holds two page breaks and so counts three pages, and
 * the pptx holds three slide entries. The xlsx is an empty file, wrapped as view-only to check
 * that edit mode is refused.
 */
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using AxEDOfficeLib;
using ViewerExample;
using Xunit;

namespace Rallato.Document.Viewer.Tests
{
	public class MSOViewerControlTests
	{
		/// <summary>
		/// Writes a zip holding the given entries, given as name and text pairs.
		/// </summary>
		static string Zip( string path, params string[] entries )
		{
			using ( ZipArchive zip = new ZipArchive( File.Create( path ), ZipArchiveMode.Create ) )
			{
				// Entries alternate name and text. An odd count makes entries[i + 1] throw
				// IndexOutOfRangeException.
				for ( int i = 0; i < entries.Length; i += 2 )
				{
					using ( StreamWriter writer = new StreamWriter( zip.CreateEntry( entries[i] ).Open() ) )
						writer.Write( entries[i + 1] );
				}
			}
			return path;
		}

		[Fact]
		public void OfficeFilesOpenEditMovePagesAndSlidesZoomAndPrint()
		{
			string folder = Ui.NewFolder();
			// A Word paragraph holding a page break. Two of these split the body into three pages.
			string pageBreak = "<w:p><w:r><w:br w:type=\"page\"/></w:r></w:p>";
			string docx = Zip( Path.Combine( folder, "letter.docx" ), "word/document.xml", "<w:body>" + pageBreak + pageBreak + "</w:body>" );
			string xlsx = Ui.WriteFile( folder, "fees.xlsx", "" );
			string pptx = Zip( Path.Combine( folder, "talk.pptx" ), "ppt/slides/slide1.xml", "", "ppt/slides/slide2.xml", "", "ppt/slides/slide3.xml", "" );
			MSOViewerControl viewer = new MSOViewerControl();
			using ( Form form = Ui.Show( viewer ) )
			{
				AxEDOffice office = Ui.Find<AxEDOffice>( viewer );
				viewer.ZoomPercent = 80;
				Assert.Equal( 1, office.Zoom );

				viewer.Document = new ExampleDocument( docx );
				Assert.Equal( docx, office.OpenedFile );
				viewer.EditModeEnabled = true;
				Assert.True( File.Exists( docx + ".lock" ) );
				// Protection differs between edit mode and view mode.
				Assert.Equal( -1, office.Protection );
				viewer.EditModeEnabled = false;
				Assert.False( File.Exists( docx + ".lock" ) );
				Assert.Equal( 3, office.Protection );

				Assert.Equal( 3, viewer.NumberOfPages );
				Assert.Equal( 0, viewer.CurrentPage );
				viewer.NextPage();
				Assert.Equal( 1, viewer.CurrentPage );
				viewer.LastPage();
				Assert.Equal( 2, viewer.CurrentPage );
				viewer.PreviousPage();
				Assert.Equal( 1, viewer.CurrentPage );
				viewer.FirstPage();
				viewer.GotoPageN( 3 );
				// Pages are counted from zero here, so 3 is past the last index and the page stays
				// at 0.
				Assert.Equal( 0, viewer.CurrentPage );
				viewer.GotoPageN( 2 );
				Assert.Equal( 2, viewer.CurrentPage );

				viewer.ZoomPercent = 150;
				viewer.ZoomPercent = -5;
				// A negative zoom is ignored and the previous 150 is kept.
				Assert.Equal( 150, viewer.ZoomPercent );
				Assert.Equal( 150, office.Zoom );

				viewer.Print();
				Assert.Equal( 1, office.PreviewCount );
				// Print goes through the preview only, while PrintWithoutView prints directly.
				Assert.Equal( 0, office.PrintCount );
				viewer.PrintWithoutView();
				Assert.Equal( 1, office.PrintCount );

				viewer.EditModeEnabled = true;
				viewer.Document = null;
				Assert.False( office.IsOpened() );
				Assert.False( viewer.EditModeEnabled );
				// Clearing the document closes the file, ends edit mode and removes the lock.
				Assert.False( File.Exists( docx + ".lock" ) );
				viewer.Document = new ViewOnlyDocument( new ExampleDocument( xlsx ) );
				Assert.Equal( xlsx, office.OpenedFile );
				viewer.EditModeEnabled = true;
				// The view-only wrapper makes edit mode refuse to turn on.
				Assert.False( viewer.EditModeEnabled );

				viewer.Document = new ExampleDocument( pptx );
				// A pptx opens as a running slide show, and page moves become slide moves.
				Assert.True( office.SlideShowRunning );
				Assert.Equal( 3, viewer.NumberOfPages );
				viewer.NextPage();
				Assert.Equal( 1, office.CurrentSlide );
				viewer.LastPage();
				Assert.Equal( 2, office.CurrentSlide );
				viewer.PreviousPage();
				Assert.Equal( 1, office.CurrentSlide );
				viewer.FirstPage();
				Assert.Equal( 0, office.CurrentSlide );
				viewer.GotoPageN( 2 );
				Assert.Equal( 2, office.CurrentSlide );
			}
		}
	}
}
