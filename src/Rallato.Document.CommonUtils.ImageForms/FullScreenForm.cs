using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Document.CommonUtils.ImageForms
{
	/// <summary>
	/// Shows an image alone on a black, borderless, maximized form; a click or Escape closes it.
	/// </summary>
	public class FullScreenForm : Form
	{
		readonly Image m_image;

		private FullScreenForm( Image image )
		{
			m_image = image;
			FormBorderStyle = FormBorderStyle.None;
			// The bounds cover the screen also where no window manager maximizes (Xvfb).
			StartPosition = FormStartPosition.Manual;
			Bounds = Screen.FromPoint( Cursor.Position ).Bounds;
			WindowState = FormWindowState.Maximized;
			BackColor = Color.Black;
			KeyPreview = true;
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		/// <summary>
		/// Opens the form without waiting for it to close.
		/// </summary>
		public static void Launch( Image image )
		{
			new FullScreenForm( image ).Show();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			if ( m_image != null )
			{
				float scale = Math.Min( (float) ClientSize.Width / m_image.Width, (float) ClientSize.Height / m_image.Height );
				SizeF size = new SizeF( m_image.Width * scale, m_image.Height * scale );
				e.Graphics.DrawImage( m_image, ( ClientSize.Width - size.Width ) / 2, ( ClientSize.Height - size.Height ) / 2, size.Width, size.Height );
			}
		}

		protected override void OnClick( EventArgs e )
		{
			base.OnClick( e );
			Close();
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( e.KeyCode == Keys.Escape )
			{
				Close();
			}
		}
	}
}
