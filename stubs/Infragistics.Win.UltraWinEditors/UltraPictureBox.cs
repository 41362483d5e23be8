// Stand-in for the Infragistics WinForms library (picture box), written from this project's callers.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Paints its appearance's background (a vertical gradient when so styled) and the image centred.
	/// </summary>
	public class UltraPictureBox : Control
	{
		object image;

		public UltraPictureBox()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			Appearance.Changed += (s, e) => Invalidate();
		}

		public Appearance Appearance { get; } = new Appearance();
		public Color BorderShadowColor { get; set; }
		public object Image { get { return image; } set { image = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Appearance.PaintBack(e.Graphics, ClientRectangle);
			Image picture = image as Image;
			if (picture != null)
			{
				e.Graphics.DrawImage(picture, (Width - picture.Width) / 2, (Height - picture.Height) / 2, picture.Width, picture.Height);
			}
		}
	}
}
