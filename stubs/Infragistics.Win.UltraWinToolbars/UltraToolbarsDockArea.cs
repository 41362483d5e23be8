// Stand-in for the Infragistics WinForms library (toolbar dock area), written from this project's callers.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsDockArea : Control
	{
		DockedPosition position;
		UltraToolbarsManager manager;

		public DockedPosition DockedPosition
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
				Dock = new[] { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom }[(int)value];
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return manager;
			}
			set
			{
				manager = value;
			}
		}
	}
}
