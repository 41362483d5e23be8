// Stand-in for the Infragistics WinForms library (explorer bar), written from this project's callers.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public class UltraExplorerBar : Panel, ISupportInitialize
	{
		Size imageSizeLarge = new Size(32, 32);

		public UltraExplorerBar()
		{
			Groups = new UltraExplorerBarGroupsCollection(this);
		}

		public event ItemClickEventHandler ItemClick;
		public event ItemDroppedEventHandler ItemDropped;

		public Appearance Appearance { get; set; } = new Appearance();
		public UltraExplorerBarGroupsCollection Groups { get; }
		public UltraExplorerBarGroupSettings GroupSettings { get; } = new UltraExplorerBarGroupSettings();
		public UltraExplorerBarItemSettings ItemSettings { get; } = new UltraExplorerBarItemSettings();
		public bool NavigationAllowGroupReorder { get; set; }
		public bool ShowDefaultContextMenu { get; set; }
		public UltraExplorerBarStyle Style { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
		public UltraExplorerBarViewStyle ViewStyle { get; set; }
		public Size ImageSizeLarge { get { return imageSizeLarge; } set { imageSizeLarge = value; Sync(); } }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void Sync()
		{
		}
	}
}
