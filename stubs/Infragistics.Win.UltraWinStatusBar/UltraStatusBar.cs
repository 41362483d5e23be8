// Stand-in for the Infragistics WinForms library (status bar), written from this project's callers.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinStatusBar
{
	public class UltraStatusBar : Control
	{
		public UltraStatusBar()
		{
			Dock = DockStyle.Bottom;
			Panels = new UltraStatusPanelsCollection(this);
		}

		public event PanelEventHandler ButtonClick;

		public UltraStatusPanelsCollection Panels { get; }
	}

	public class UltraStatusPanel
	{
		public Appearance Appearance { get; set; } = new Appearance();
		public UIElementBorderStyle BorderStyle { get; set; }
		public string Key { get; set; }
		public PanelSizingMode SizingMode { get; set; }
		public string Text { get; set; }
		public int MinWidth { get; set; }
		public int Width { get; set; }
		public PanelStyle Style { get; set; }
		public string ToolTipText { get; set; }
		public Control Control { get; set; }
		public bool Enabled { get; set; } = true;
	}

	public class UltraStatusPanelsCollection : Collection<UltraStatusPanel>
	{
		readonly UltraStatusBar bar;

		internal UltraStatusPanelsCollection(UltraStatusBar bar)
		{
			this.bar = bar;
		}

		public UltraStatusPanel this[string key] => this.FirstOrDefault(p => p.Key == key);

		public void AddRange(UltraStatusPanel[] panels)
		{
			foreach (UltraStatusPanel p in panels)
			{
				Add(p);
			}
		}
	}

	public class PanelEventArgs : EventArgs
	{
		public PanelEventArgs(UltraStatusPanel panel)
		{
			Panel = panel;
		}

		public UltraStatusPanel Panel { get; }
	}

	public delegate void PanelEventHandler(object sender, PanelEventArgs e);

	public enum PanelSizingMode { Fixed, Automatic }
	public enum PanelStyle { Text, Button, ControlContainer }
}
