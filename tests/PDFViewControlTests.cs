/*
 * Checks the PDF viewer control against a small PDF text file and the AxAcroPDF control's reported
 * state. It covers load errors, page mode following ShowPagesBar, page moves, the printed flag,
 * zoom and the refusal of edit mode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AxAcroPDFLib;
using ViewerExample;
using Xunit;

namespace Rallato.Document.Viewer.Tests
{
	public class PDFViewControlTests
	{
		[Fact]
		public void APdfLoadsMovesThroughItsPagesPrintsZoomsAndRefusesEditing()
		{
			string folder = Ui.NewFolder();
			// Minimal PDF text: one Pages object with Count 3 and three Page objects numbered 2 to
			// 4.
			string file = Ui.WriteFile( folder, "scan.pdf", "%PDF-1.4\n1 0 obj << /Type /Pages /Count 3 >> endobj\n"
				+ string.Concat( Enumerable.Range( 2, 3 ).Select( n => n + " 0 obj << /Type /Page >> endobj\n" ) ) );
			PDFViewControl viewer = new PDFViewControl();
			using ( Form form = Ui.Show( viewer ) )
			{
				AxAcroPDF pdf = Ui.Find<AxAcroPDF>( viewer );
				// A missing file fails with this exact message.
				Exception missing = Assert.Throws<InvalidOperationException>( () => viewer.Document = new ExampleDocument( folder + "/gone.pdf" ) );
				Assert.Equal( "PDF file corrupted or missing", missing.Message );

				viewer.Document = new ExampleDocument( file );
				Assert.Equal( file, pdf.LoadedFile );
				Assert.Equal( "none", pdf.PageMode );
				viewer.ShowPagesBar = true;
				Assert.Equal( "thumbs", pdf.PageMode );
				viewer.Document = new ExampleDocument( file );
				// The page mode set through ShowPagesBar survives assigning a document again.
				Assert.Equal( "thumbs", pdf.PageMode );
				viewer.ShowPagesBar = false;
				Assert.Equal( "none", pdf.PageMode );

				viewer.NextPage();
				Assert.Equal( 2, pdf.CurrentPage );
				viewer.LastPage();
				Assert.Equal( 3, pdf.CurrentPage );
				viewer.PreviousPage();
				Assert.Equal( 2, pdf.CurrentPage );
				viewer.FirstPage();
				Assert.Equal( 1, pdf.CurrentPage );
				viewer.GotoPageN( 3 );
				Assert.Equal( 3, pdf.CurrentPage );

				viewer.Print();
				Assert.True( viewer.DocumentPrinted );
				viewer.Document = new ExampleDocument( file );
				// Assigning a document resets the printed flag, while the control's print count
				// keeps both prints.
				Assert.False( viewer.DocumentPrinted );
				viewer.PrintWithoutView();
				Assert.True( viewer.DocumentPrinted );
				Assert.Equal( 2, pdf.PrintCount );

				viewer.ZoomPercent = 150;
				Assert.Equal( 150f, pdf.Zoom );

				string[] message = Ui.AnswerDialog( "OK" );
				viewer.EditModeEnabled = true;
				Assert.Contains( "PDF documents may not be edited", message[0] );
				// Edit mode is refused with a message.
				Assert.False( viewer.EditModeEnabled );
			}
		}
	}
}
