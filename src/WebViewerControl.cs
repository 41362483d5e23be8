/*
 * Displays HTML or XML documents in a WebView2 browser control. HTML page data is rendered from
 * the string itself, while XML is written to a numbered file in a randomly named temp folder owned
 * by this control and opened by file URI. The document is shown when assigned and again once the
 * Load event has initialised the browser core, and any other format throws. Dispose empties the
 * temp folder.
 */
using Microsoft.Web.WebView2.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Rallato.Common.Documents;
using Rallato.Common.ReportViewControl;

namespace Rallato.Document.Viewer
{
	public class WebViewerControl : System.Windows.Forms.UserControl, IDocumentViewControl
	{
		#region instance fields
		/// <summary>
		/// Null until the first XML file is written; after that it holds the folder path ending in
		/// a backslash, reused for every later file.
		/// </summary>
		private string _tempPath;

		/// <summary>
		/// Incremented before use, so files are named 1.xml, 2.xml and so on.
		/// </summary>
		private int _nextXmlId;

		private IDocument _document;
		#endregion

		#region Component Designer generated code
		private Microsoft.Web.WebView2.WinForms.WebView2 WebView2Main;
		#endregion

		private System.ComponentModel.IContainer components;

		public WebViewerControl()
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region IDocumentViewControl implementation

		public bool EditModeEnabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public bool ContentModified
		{
			get
			{
				return false;
			}
		}

		public EDocumentFormat Format
		{
			get
			{
				if (_document == null)
					return EDocumentFormat.Unknown;
				else
					return _document.DocumentFormat;
			}
		}

		private void RenderHtml(string html)
		{
			this.WebView2Main.NavigateToString(html);
		}

		public IDocument Document
		{
			get
			{
				return _document;
			}
			set
			{
				// Assigning null leaves the last content on screen, since nothing is displayed for
				// it.
				_document = value;
				if (_document != null)
				{
					DisplayHtmlOrXmlDocument();
				}
			}
		}

		private void DisplayHtmlOrXmlDocument()
		{
			// In this case, the string on the page is an xml document
			// whcih references an xsl to render itself, so we have to
			// dump the doc to a temp file, and then navigate to it.
			switch (_document.DocumentFormat)
			{
				case EDocumentFormat.HTML:
					try
					{
						this.RenderHtml((string) _document.DocumentPages[0].PageData);
					}
					catch (Exception ex)
					{
						// HTML failures are only logged, leaving the view as it was.
						Console.WriteLine("Unable to preview web based information : " + ex.Message);
					}
					break;
				case EDocumentFormat.XML:
					// Earlier XML files stay in the folder until Dispose clears it.
					string xmlFileName = this.GetUniqueXMLFileName();
					using (StreamWriter writer = new StreamWriter(xmlFileName))
					{
						writer.Write((string) _document.DocumentPages[0].PageData);
						writer.Flush();
						writer.Close();
					}
					this.WebView2Main.Source = new Uri(xmlFileName);
					break;
				default:
					throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Runs whatever the value of disposing, so a finalizer-driven dispose also removes the
			// temp files.
			if (_tempPath != null)
			{
				ClearFolder(_tempPath);
				_tempPath = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Deletes every file, clearing read-only first, and every subfolder recursively, but
		/// leaves FolderName itself in place.
		/// </summary>
		private void ClearFolder(string FolderName)
		{
			var dir = new DirectoryInfo(FolderName);
			foreach (FileInfo fi in dir.GetFiles())
			{
				fi.IsReadOnly = false;
				fi.Delete();
			}

			foreach (DirectoryInfo di in dir.GetDirectories())
			{
				ClearFolder(di.FullName);
				di.Delete();
			}
		}

		private string GetUniqueXMLFileName()
		{
			if (_tempPath == null)
			{
				// Create a unique temp path if we don't have one already
				_tempPath = System.IO.Path.GetTempPath();
				// Up to ten random names are tried under the system temp path until one that does
				// not exist yet is found and created.
				int loops = 0;
				do
				{
					loops++;
					string folderName = System.IO.Path.GetRandomFileName();
					if (! Directory.Exists(_tempPath + folderName))
					{
						_tempPath = _tempPath + folderName + "\\";
						Directory.CreateDirectory(_tempPath);
						break;
					}
				}
				while (loops < 10);
			}
			_nextXmlId = _nextXmlId + 1;
			return _tempPath + Convert.ToString(_nextXmlId) + ".xml";
		}

		/// <summary>
		/// Redisplays any already-assigned document after the browser core has been initialised.
		/// </summary>
		private async void WebViewerControl_Load(object sender, EventArgs e)
		{
			await HandleWebView2ControlSetupForHTMLRendering();
			if (_document != null)
			{
				DisplayHtmlOrXmlDocument();
			}
		}

		private async Task HandleWebView2ControlSetupForHTMLRendering()
		{
			await WebView2Main.EnsureCoreWebView2Async();
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.WebView2Main = new Microsoft.Web.WebView2.WinForms.WebView2();
			((System.ComponentModel.ISupportInitialize)(this.WebView2Main)).BeginInit();
			this.SuspendLayout();
			// 
			// WebView2Main
			// 
			this.WebView2Main.AllowExternalDrop = true;
			this.WebView2Main.CreationProperties = null;
			this.WebView2Main.DefaultBackgroundColor = System.Drawing.Color.White;
			this.WebView2Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WebView2Main.Location = new System.Drawing.Point(0, 0);
			this.WebView2Main.Name = "WebView2Main";
			this.WebView2Main.Size = new System.Drawing.Size(357, 305);
			this.WebView2Main.TabIndex = 0;
			this.WebView2Main.ZoomFactor = 1D;
			// 
			// WebViewerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.WebView2Main);
			this.Name = "WebViewerControl";
			this.Size = new System.Drawing.Size(357, 305);
            this.Load += new System.EventHandler(this.WebViewerControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.WebView2Main)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion
	}

}
