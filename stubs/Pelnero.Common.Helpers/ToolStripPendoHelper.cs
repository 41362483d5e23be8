// Stand-in for the hook-up of toolbars to an analytics service: it hooks up nothing.
using Infragistics.Win.UltraWinToolbars;

namespace Pelnero.Common.Helpers
{
	public static class ToolStripPendoHelper
	{
		public static void InitToolbarManager( UltraToolbarsManager manager )
		{
		}
	}
}
