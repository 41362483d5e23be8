// Stand-in for the Infragistics WinForms library (toolbar tools), written from this project's callers.
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool on a toolbar or in a menu is an instance: it shares SharedProps (and a popup its Tools)
	/// with the manager's root tool of the same key, when there is one.
	/// </summary>
	public abstract class ToolBase
	{
		readonly SharedProps shared;
		internal ToolsCollection Parent;

		protected ToolBase(string key)
		{
			Key = key;
			shared = new SharedProps(this);
		}

		public string Key { get; set; }
		public InstanceProps InstanceProps { get; } = new InstanceProps();
		public SharedProps SharedProps => Root.shared;

		internal UltraToolbarsManager Manager => Parent?.Manager;
		internal ToolBase Root => Manager?.Tools[Key] ?? this;
	}

	public class SharedProps
	{
		readonly ToolBase tool;
		string caption;
		bool enabled = true;
		internal bool Checked;

		internal SharedProps(ToolBase tool)
		{
			this.tool = tool;
			AppearancesLarge.Changed += (s, e) => Update();
			AppearancesSmall.Changed += (s, e) => Update();
		}

		public string Caption { get { return caption; } set { caption = value; Update(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; Update(); } }
		public AppearanceHolder AppearancesLarge { get; } = new AppearanceHolder();
		public AppearanceHolder AppearancesSmall { get; } = new AppearanceHolder();

		internal void Update()
		{
			tool.Manager?.OnChanged(false);
		}
	}

	public class InstanceProps
	{
		public bool IsFirstInGroup { get; set; }
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}
	}

	public class PopupMenuTool : ToolBase
	{
		readonly ToolsCollection tools;
		DropDownArrowStyle arrowStyle;

		public PopupMenuTool(string key) : base(key)
		{
			tools = new ToolsCollection(this);
		}

		public ToolsCollection Tools => RootMenu.tools;
		public DropDownArrowStyle DropDownArrowStyle { get { return RootMenu.arrowStyle; } set { arrowStyle = value; } }

		PopupMenuTool RootMenu => (Root as PopupMenuTool) ?? this;
	}

	public class StateButtonTool : ToolBase
	{
		public StateButtonTool(string key, string optionSetKey) : base(key)
		{
			OptionSetKey = optionSetKey;
		}

		/// <summary>
		/// In this stub, MenuDisplayStyle is only stored. In the library it decides whether a
		/// checked state button in a menu shows a check mark or its framed image.
		/// </summary>
		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
		public string OptionSetKey { get; set; }

		/// <summary>
		/// A change raises ToolClick; checking a tool unchecks the others of its option set.
		/// </summary>
		public bool Checked
		{
			get
			{
				return SharedProps.Checked;
			}
			set
			{
				if (value == Checked)
				{
					return;
				}
				UltraToolbarsManager manager = Manager;
				if (value && OptionSetKey != null && manager != null)
				{
					foreach (StateButtonTool t in manager.Tools.OfType<StateButtonTool>())
					{
						if (t.OptionSetKey == OptionSetKey)
						{
							t.SharedProps.Checked = false;
						}
					}
				}
				SharedProps.Checked = value;
				SharedProps.Update();
				manager?.OnToolClick(this);
			}
		}
	}

	public class ToolsCollection : RangeCollection<ToolBase>
	{
		readonly object owner;

		internal ToolsCollection(object owner)
		{
			this.owner = owner;
		}

		internal UltraToolbarsManager Manager => owner as UltraToolbarsManager ?? (owner as UltraToolbar)?.Manager ?? (owner as ToolBase)?.Manager;

		public ToolBase this[string key] => this.FirstOrDefault(t => t.Key == key);

		protected override void InsertItem(int index, ToolBase item)
		{
			item.Parent = this;
			base.InsertItem(index, item);
			Manager?.OnChanged(true);
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Manager?.OnChanged(true);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Manager?.OnChanged(true);
		}
	}
}
