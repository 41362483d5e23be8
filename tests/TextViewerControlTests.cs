/*
 * Checks the text viewer control on plain text and RTF files. It covers read-only display, lock
 * files while editing, saving when edit mode ends or another document is assigned, and documents
 * that have no pages.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common.Documents;
using ViewerExample;
using Xunit;

namespace Rallato.Document.Viewer.Tests
{
	public class TextViewerControlTests
	{
		[Fact]
		public void ThePlainTextDocumentShowsReadOnly()
		{
			string file = Ui.WriteFile( Ui.NewFolder(), "note.txt", "first line\r\nsecond line" );
			using ( Form form = Program.CreateForm( new ExampleDocument( file ) ) )
			{
				form.Show();
				Application.DoEvents();
				RichTextBox box = Ui.Find<RichTextBox>( form );
				// RichTextBox turns the file's CRLF line ends into a single LF.
				Assert.Equal( "first line\nsecond line", box.Text );
				Assert.True( box.ReadOnly );
			}
		}

		[Fact]
		public void EditingLocksThePageFileAndLeavingEditModeSavesTheText()
		{
			string file = Ui.WriteFile( Ui.NewFolder(), "note.txt", "old" );
			ExampleDocument document = new ExampleDocument( file );
			TextViewerControl viewer = new TextViewerControl();
			using ( Form form = Ui.Show( viewer ) )
			{
				viewer.Document = document;
				viewer.EditModeEnabled = true;
				Assert.True( File.Exists( file + ".lock" ) );

				RichTextBox box = Ui.Find<RichTextBox>( viewer );
				box.SelectionStart = box.TextLength;
				// Appends at the end of the text through the selection.
				box.SelectedText = " and new";
				viewer.EditModeEnabled = false;

				Assert.False( File.Exists( file + ".lock" ) );
				// The page data holds the text itself, and the file is rewritten with it.
				Assert.Equal( "old and new", document.DocumentPages[0].PageData );
				Assert.Equal( "old and new", File.ReadAllText( file ) );
				Assert.False( viewer.ContentModified );
			}
		}

		[Fact]
		public void ALockedDocumentStaysReadOnly()
		{
			string file = Ui.WriteFile( Ui.NewFolder(), "note.txt", "text" );
			// A lock file already present keeps edit mode off.
			File.WriteAllText( file + ".lock", "" );
			TextViewerControl viewer = new TextViewerControl();
			using ( Form form = Ui.Show( viewer ) )
			{
				viewer.Document = new ExampleDocument( file );
				viewer.EditModeEnabled = true;
				Assert.False( viewer.EditModeEnabled );

				// A view-only wrapper keeps edit mode off as well.
				viewer.Document = new ViewOnlyDocument( new ExampleDocument( file ) );
				viewer.EditModeEnabled = true;
				Assert.False( viewer.EditModeEnabled );
			}
		}

		[Fact]
		public void AnRtfDocumentReportsNoChangeUntilEdited()
		{
			string file = Ui.WriteFile( Ui.NewFolder(), "letter.rtf", @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 Dear patient\par}" );
			TextViewerControl viewer = new TextViewerControl();
			using ( Form form = Ui.Show( viewer ) )
			{
				viewer.Document = new ExampleDocument( file );
				// The format comes from the file's RTF content.
				Assert.Equal( EDocumentFormat.Rtf, viewer.Format );
				RichTextBox box = Ui.Find<RichTextBox>( viewer );
				Assert.Contains( "Dear patient", box.Text );
				// Loading RTF does not count as a change.
				Assert.False( viewer.ContentModified );

				viewer.EditModeEnabled = true;
				box.SelectedText = "Hello. ";
				Assert.True( viewer.ContentModified );
				viewer.EditModeEnabled = false;
				Assert.Contains( "Hello. ", File.ReadAllText( file ) );
			}
		}

		[Fact]
		public void AssigningAnotherDocumentSavesThePendingEditsOfTheFirst()
		{
			string folder = Ui.NewFolder();
			string first = Ui.WriteFile( folder, "a.txt", "a" );
			string second = Ui.WriteFile( folder, "b.txt", "b" );
			TextViewerControl viewer = new TextViewerControl();
			using ( Form form = Ui.Show( viewer ) )
			{
				viewer.Document = new ExampleDocument( first );
				viewer.EditModeEnabled = true;
				Ui.Find<RichTextBox>( viewer ).SelectedText = "new ";
				// Assigning another document while edits are pending saves them and leaves edit
				// mode first.
				viewer.Document = new ExampleDocument( second );

				Assert.False( viewer.EditModeEnabled );
				Assert.False( File.Exists( first + ".lock" ) );
				Assert.Equal( "new a", File.ReadAllText( first ) );
				Assert.Equal( "b", Ui.Find<RichTextBox>( viewer ).Text );
			}
		}

		[Fact]
		public void ADocumentWithoutPagesLeavesTheBoxAsItWas()
		{
			string folder = Ui.NewFolder();
			ExampleDocument empty = new ExampleDocument( Ui.WriteFile( folder, "e.txt", "" ) );
			empty.DocumentPages.Clear();
			TextViewerControl viewer = new TextViewerControl();
			using ( Form form = Ui.Show( viewer ) )
			{
				viewer.Document = new ExampleDocument( Ui.WriteFile( folder, "a.txt", "kept" ) );
				// A document with no pages leaves the previous text in the box and marks nothing
				// as changed.
				viewer.Document = empty;
				Assert.Equal( "kept", Ui.Find<RichTextBox>( viewer ).Text );
				Assert.False( viewer.ContentModified );
				viewer.Document = null;
				// A null document empties the box.
				Assert.Equal( "", Ui.Find<RichTextBox>( viewer ).Text );
			}
		}
	}
}
