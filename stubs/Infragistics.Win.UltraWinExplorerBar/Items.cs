// Stand-in for the Infragistics WinForms library (explorer bar groups and items), written from this project's callers.
using System;
using System.Collections.ObjectModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public class UltraExplorerBarGroup
	{
		internal UltraExplorerBar Bar;

		public UltraExplorerBarGroup()
		{
			Items = new UltraExplorerBarItemsCollection(this);
			Settings.AppearancesLarge.Changed += (s, e) => Bar?.Invalidate(true);
		}

		public string Text { get; set; }
		public UltraExplorerBarItemsCollection Items { get; }
		public UltraExplorerBarGroupSettings Settings { get; } = new UltraExplorerBarGroupSettings();
	}

	public class UltraExplorerBarItem
	{
		string text, toolTipText;
		internal UltraExplorerBarGroup Group;

		public UltraExplorerBarItem()
		{
			Settings.AppearancesLarge.Changed += (s, e) => Changed();
		}

		public string Text { get { return text; } set { text = value; Changed(); } }
		public string ToolTipText { get { return toolTipText; } set { toolTipText = value; Changed(); } }
		public object Tag { get; set; }
		public int Index => Group == null ? -1 : Group.Items.IndexOf(this);
		public UltraExplorerBarItemSettings Settings { get; } = new UltraExplorerBarItemSettings();

		void Changed()
		{
			Group?.Bar?.Sync();
		}
	}

	public class UltraExplorerBarItemsCollection : Collection<UltraExplorerBarItem>
	{
		readonly UltraExplorerBarGroup group;

		internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		/// <summary>
		/// Moves an item to the index, showing the result once.
		/// </summary>
		internal void Move(UltraExplorerBarItem item, int index)
		{
			Items.Remove(item);
			Items.Insert(index, item);
			group.Bar?.Sync();
		}

		protected override void InsertItem(int index, UltraExplorerBarItem item)
		{
			item.Group = group;
			base.InsertItem(index, item);
			group.Bar?.Sync();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Group = null;
			base.RemoveItem(index);
			group.Bar?.Sync();
		}

		protected override void ClearItems()
		{
			foreach (UltraExplorerBarItem item in this)
			{
				item.Group = null;
			}
			base.ClearItems();
			group.Bar?.Sync();
		}
	}

	public class UltraExplorerBarGroupsCollection : RangeCollection<UltraExplorerBarGroup>
	{
		readonly UltraExplorerBar bar;

		internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar)
		{
			this.bar = bar;
		}

		protected override void InsertItem(int index, UltraExplorerBarGroup item)
		{
			item.Bar = bar;
			base.InsertItem(index, item);
			bar.Sync();
		}
	}

	public class UltraExplorerBarGroupSettings
	{
		public AppearanceHolder AppearancesSmall { get; } = new AppearanceHolder();
		public AppearanceHolder AppearancesLarge { get; } = new AppearanceHolder();
		public GroupStyle Style { get; set; }
		/// <summary>
		/// In this stub, Sync reads ShowToolTips only from the bar's GroupSettings, and a group's
		/// own value is ignored. In the library, a group's settings override the bar's.
		/// </summary>
		public DefaultableBoolean ShowToolTips { get; set; }
	}

	public class UltraExplorerBarItemSettings
	{
		public AppearanceHolder AppearancesLarge { get; } = new AppearanceHolder();
		public ItemDragStyle AllowDragCopy { get; set; }
		/// <summary>
		/// In this stub, only the bar's ItemSettings.AllowDragMove decides dragging, and an item's
		/// own value is ignored. In the library, item settings override the bar's.
		/// </summary>
		public ItemDragStyle AllowDragMove { get; set; }
		public DefaultableBoolean AllowEdit { get; set; }
	}

	public class ItemEventArgs : EventArgs
	{
		public ItemEventArgs(UltraExplorerBarItem item)
		{
			Item = item;
		}

		public UltraExplorerBarItem Item { get; }
	}

	public class ItemDroppedEventArgs : ItemEventArgs
	{
		public ItemDroppedEventArgs(UltraExplorerBarItem item) : base(item)
		{
		}
	}

	public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);
	public delegate void ItemDroppedEventHandler(object sender, ItemDroppedEventArgs e);

	public enum ItemDragStyle { None, WithinGroup }
	public enum GroupStyle { Default, LargeImagesWithTextBelow }
	public enum UltraExplorerBarStyle { Default, Listbar }
	public enum UltraExplorerBarViewStyle { Default, XP }
}
