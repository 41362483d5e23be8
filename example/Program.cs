using System;
using System.Windows.Forms;
using Rallato.Common.Documents;
using Rallato.Document.Viewer;
using Rallato.POAssist.Documents;

namespace ViewerExample
{
	/// <summary>
	/// The host's part: `ViewerExample FILE...` shows the files as one document in the viewer
	/// that fits the first file's format, with an Edit check box for edit mode.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main( string[] args )
		{
			if ( args.Length == 0 )
			{
				Console.Error.WriteLine( "usage: ViewerExample FILE..." );
				return;
			}
			Application.EnableVisualStyles();
			Application.Run( CreateForm( new ExampleDocument( args ) ) );
		}

		public static Control CreateViewer( IDocument document )
		{
			switch ( document.DocumentFormat )
			{
				case EDocumentFormat.PlainText:
				case EDocumentFormat.Rtf: return new TextViewerControl();
				case EDocumentFormat.HTML:
				case EDocumentFormat.XML: return new WebViewerControl();
				case EDocumentFormat.PDF: return new PDFViewControl();
				case EDocumentFormat.MSWord:
				case EDocumentFormat.MSExcel:
				case EDocumentFormat.MSPowerPoint: return new MSOViewerControl();
				case EDocumentFormat.Image: return new ImageViewControl { Manager = new DocumentManager() };
				default: return new UnsupportedControl();
			}
		}

		/// <summary>
		/// A form with the viewer, which gets the document once the form loads; closing the form
		/// leaves edit mode.
		/// </summary>
		public static Form CreateForm( IDocument document )
		{
			dynamic viewer = CreateViewer( document );
			Form form = new Form { Text = "Viewer Example", Width = 800, Height = 600 };
			CheckBox edit = new CheckBox { Text = "Edit", Dock = DockStyle.Top };
			viewer.Dock = DockStyle.Fill;
			form.Controls.Add( viewer );
			form.Controls.Add( edit );
			form.Load += ( s, e ) => viewer.Document = document;
			edit.CheckedChanged += ( s, e ) => viewer.EditModeEnabled = edit.Checked;
			form.FormClosing += ( s, e ) => viewer.EditModeEnabled = false;
			return form;
		}
	}
}
