// Stand-in for the Infragistics WinForms library (picture box), written from this project's callers.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraPictureBox : Control
	{
		public UltraPictureBox()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		public Appearance Appearance { get; set; } = new Appearance();
		public Color BorderShadowColor { get; set; }
		public object Image { get; set; }
	}
}
