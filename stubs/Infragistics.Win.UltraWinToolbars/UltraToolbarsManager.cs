// Stand-in for the Infragistics WinForms library (toolbars manager), written from this project's callers.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		bool visible = true;
		int initializing;

		/// <summary>
		/// Raised when tools change: true when the toolbars must be rebuilt, false for a state change.
		/// </summary>
		internal event Action<bool> Changed;

		public UltraToolbarsManager(IContainer container)
		{
			container?.Add(this);
			Tools = new ToolsCollection(this);
			Toolbars = new UltraToolbarsCollection(this);
		}

		public event ToolClickEventHandler ToolClick;

		public ToolsCollection Tools { get; }
		public UltraToolbarsCollection Toolbars { get; }
		public Collection<OptionSet> OptionSets { get; } = new Collection<OptionSet>();
		public Appearance Appearance { get; set; } = new Appearance();
		public int DesignerFlags { get; set; }
		public Control DockWithinContainer { get; set; }
		public Size ImageSizeSmall { get; set; } = new Size(16, 16);
		/// <summary>
		/// In this stub, LockToolbars, ShowFullMenusDelay and Style are only stored. In the library
		/// they keep toolbars from being moved, set the delay before a menu shows its full set of
		/// tools, and set the drawing style.
		/// </summary>
		public bool LockToolbars { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public ToolbarStyle Style { get; set; }
		public bool Visible { get { return visible; } set { visible = value; OnChanged(false); } }

		public void BeginInit()
		{
			initializing++;
		}

		public void EndInit()
		{
			initializing--;
			OnChanged(true);
		}

		internal void OnChanged(bool rebuild)
		{
			if (initializing == 0)
			{
				Changed?.Invoke(rebuild);
			}
		}

		internal void OnToolClick(ToolBase tool)
		{
			ToolClick?.Invoke(this, new ToolClickEventArgs(tool));
		}

		/// <summary>
		/// A click on an enabled tool raises ToolClick; on a state button it checks it (toggles it
		/// outside an option set), which raises ToolClick.
		/// </summary>
		internal void Click(ToolBase tool)
		{
			StateButtonTool state = tool as StateButtonTool;
			if (!tool.SharedProps.Enabled)
			{
				return;
			}
			if (state == null)
			{
				OnToolClick(tool);
			}
			else
			{
				state.Checked = state.OptionSetKey == null ? !state.Checked : true;
			}
		}
	}

	public class OptionSet
	{
		public OptionSet(string key)
		{
			Key = key;
		}

		public string Key { get; }
	}

	public class UltraToolbar
	{
		internal UltraToolbarsManager Manager;

		public UltraToolbar(string key)
		{
			Key = key;
			NonInheritedTools = new ToolsCollection(this);
		}

		public string Key { get; }
		public int DockedColumn { get; set; }
		public int DockedRow { get; set; }
		public ToolsCollection NonInheritedTools { get; }
		public ToolsCollection Tools => NonInheritedTools;
		public UltraToolbarSettings Settings { get; } = new UltraToolbarSettings();
		public string Text { get; set; }
	}

	public class UltraToolbarSettings
	{
		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public ToolDisplayStyle ToolDisplayStyle { get; set; }
	}

	public class UltraToolbarsCollection : RangeCollection<UltraToolbar>
	{
		readonly UltraToolbarsManager manager;

		internal UltraToolbarsCollection(UltraToolbarsManager manager)
		{
			this.manager = manager;
		}

		protected override void InsertItem(int index, UltraToolbar item)
		{
			item.Manager = manager;
			base.InsertItem(index, item);
			manager.OnChanged(true);
		}
	}

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool)
		{
			Tool = tool;
		}

		public ToolBase Tool { get; }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public enum ToolbarStyle { Default, Office2003 }
	public enum ToolDisplayStyle { Default, ImageAndText }
	public enum DropDownArrowStyle { Standard, None }
	public enum StateButtonMenuDisplayStyle { Default, DisplayCheckmark }
	public enum DockedPosition { Left, Right, Top, Bottom }
}
