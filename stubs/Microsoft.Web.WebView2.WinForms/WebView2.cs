// Stand-in for the WebView2 browser control: shows the HTML or the file it is given as plain text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.WinForms
{
	public class WebView2 : Control, ISupportInitialize
	{
		Uri m_source;

		public bool AllowExternalDrop { get; set; }
		public object CreationProperties { get; set; }
		public double ZoomFactor { get; set; }
		public string ShownText { get; private set; }

		public Color DefaultBackgroundColor
		{
			get
			{
				return BackColor;
			}
			set
			{
				BackColor = value;
			}
		}

		/// <summary>
		/// Setting it reads the file it names and shows the file's text.
		/// </summary>
		public Uri Source
		{
			get
			{
				return m_source;
			}
			set
			{
				m_source = value;
				Display( File.ReadAllText( value.LocalPath ) );
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public Task EnsureCoreWebView2Async()
		{
			return Task.CompletedTask;
		}

		public void NavigateToString( string html )
		{
			Display( html );
		}

		void Display( string text )
		{
			ShownText = text;
			Invalidate();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			e.Graphics.DrawString( ShownText, Font, Brushes.Black, ClientRectangle );
		}
	}
}
