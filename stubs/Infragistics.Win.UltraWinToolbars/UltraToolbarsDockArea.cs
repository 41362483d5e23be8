// Stand-in for the Infragistics WinForms library (toolbar dock area), written from this project's callers.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Docks itself by DockedPosition; the Top area shows the manager's toolbars as one strip whose
	/// items (named by tool key, drop-downs for popup menus) click the tools.
	/// </summary>
	public class UltraToolbarsDockArea : Control
	{
		readonly ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Font = DefaultFont };
		DockedPosition position;
		UltraToolbarsManager manager;

		public UltraToolbarsDockArea()
		{
			Controls.Add(strip);
		}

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
				OnManagerChanged(true);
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
				if (manager != null)
				{
					manager.Changed -= OnManagerChanged;
				}
				manager = value;
				if (manager != null)
				{
					manager.Changed += OnManagerChanged;
				}
				OnManagerChanged(true);
			}
		}

		void OnManagerChanged(bool rebuild)
		{
			// In this stub, only the Top area ever shows, and it puts every toolbar into one
			// strip. In the library, each toolbar appears in the dock area of its own docked
			// position and row.
			bool shown = manager != null && manager.Visible && position == DockedPosition.Top && manager.Toolbars.Count > 0;
			if (rebuild && position == DockedPosition.Top)
			{
				foreach (ToolStripItem item in strip.Items.Cast<ToolStripItem>().ToList())
				{
					item.Dispose();
				}
				strip.Items.Clear();
				if (manager != null)
				{
					strip.ImageScalingSize = manager.ImageSizeSmall;
					foreach (UltraToolbar toolbar in manager.Toolbars)
					{
						Build(strip.Items, toolbar.Tools, true);
					}
				}
			}
			Update(strip.Items);
			Visible = shown;
			if (shown)
			{
				Height = strip.PreferredSize.Height;
			}
		}

		void Build(ToolStripItemCollection items, ToolsCollection tools, bool onToolbar)
		{
			foreach (ToolBase tool in tools)
			{
				if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
				{
					items.Add(new ToolStripSeparator());
				}
				ToolStripItem item;
				PopupMenuTool popup = tool as PopupMenuTool;
				if (popup != null)
				{
					ToolStripDropDownItem dropDown = onToolbar
						? new ToolStripDropDownButton { ShowDropDownArrow = popup.DropDownArrowStyle != DropDownArrowStyle.None }
						: (ToolStripDropDownItem)new ToolStripMenuItem();
					Build(dropDown.DropDownItems, popup.Tools, false);
					item = dropDown;
				}
				else
				{
					item = onToolbar ? new ToolStripButton() : (ToolStripItem)new ToolStripMenuItem();
					item.Click += (s, e) => manager.Click(tool);
				}
				item.Name = tool.Key;
				item.Tag = tool;
				items.Add(item);
			}
		}

		/// <summary>
		/// Shows each tool's caption, image, enabled and checked state.
		/// </summary>
		void Update(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				ToolBase tool = item.Tag as ToolBase;
				if (tool == null)
				{
					continue;
				}
				SharedProps props = tool.SharedProps;
				bool isChecked = (tool as StateButtonTool)?.Checked == true;
				item.Text = props.Caption;
				item.Enabled = props.Enabled;
				item.Image = (props.AppearancesSmall.Appearance.Image ?? props.AppearancesLarge.Appearance.Image) as Image;
				if (item is ToolStripButton)
				{
					((ToolStripButton)item).Checked = isChecked;
				}
				if (item is ToolStripMenuItem)
				{
					((ToolStripMenuItem)item).Checked = isChecked;
				}
				if (item is ToolStripDropDownItem)
				{
					Update(((ToolStripDropDownItem)item).DropDownItems);
				}
			}
		}
	}
}
