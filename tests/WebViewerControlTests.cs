/*
 * Checks how WebViewerControl routes documents by extension. HTML content is passed to the browser
 * as a string and leaves Source null. Each XML document is copied to a new file, numbered from 1,
 * in its own subfolder rather than the temp root. Any other type throws.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using ViewerExample;
using Xunit;

namespace Rallato.Document.Viewer.Tests
{
	public class WebViewerControlTests
	{
		[Fact]
		public void HtmlIsShownAsAStringAndEachXmlGoesToANewNumberedFileRemovedOnDispose()
		{
			string folder = Ui.NewFolder();
			WebViewerControl viewer = new WebViewerControl();
			string xmlFolder;
			using ( Form form = Ui.Show( viewer ) )
			{
				WebView2 web = Ui.Find<WebView2>( viewer );
				viewer.Document = new ExampleDocument( Ui.WriteFile( folder, "page.html", "<p>hello</p>" ) );
				Assert.Equal( "<p>hello</p>", web.ShownText );
				Assert.Null( web.Source );

				viewer.Document = new ExampleDocument( Ui.WriteFile( folder, "a.xml", "<a/>" ) );
				string first = web.Source.LocalPath;
				viewer.Document = new ExampleDocument( Ui.WriteFile( folder, "b.xml", "<b/>" ) );
				xmlFolder = Path.GetDirectoryName( first );
				Assert.Equal( "1.xml", Path.GetFileName( first ) );
				Assert.Equal( Path.Combine( xmlFolder, "2.xml" ), web.Source.LocalPath );
				// The numbered files must sit in a dedicated subfolder, not directly in the temp
				// path.
				Assert.NotEqual( Path.GetTempPath().TrimEnd( '/' ), xmlFolder );
				Assert.Equal( "<a/>", File.ReadAllText( first ) );
				Assert.Equal( "<b/>", web.ShownText );

				// A type other than HTML or XML raises a plain Exception carrying the default
				// not-implemented message.
				Exception other = Assert.Throws<Exception>( () => viewer.Document = new ExampleDocument( Ui.WriteFile( folder, "n.txt", "x" ) ) );
				Assert.Equal( "The method or operation is not implemented.", other.Message );
			}
			// After disposal the XML folder must still exist, since GetFileSystemEntries would
			// throw otherwise, but must hold none of the numbered files.
			Assert.Empty( Directory.GetFileSystemEntries( xmlFolder ) );
		}
	}
}
