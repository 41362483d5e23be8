// Stand-in for the Infragistics WinForms library (status bar), written from this project's callers.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Lays its panels out left to right, each as a child control named by the panel key: a label for
	/// a text panel, a button for a button panel, the hosted control for a container panel.
	/// </summary>
	public class UltraStatusBar : Control
	{
		readonly ToolTip tip = new ToolTip();

		public UltraStatusBar()
		{
			Dock = DockStyle.Bottom;
			Panels = new UltraStatusPanelsCollection(this);
		}

		public event PanelEventHandler ButtonClick;

		public UltraStatusPanelsCollection Panels { get; }

		/// <summary>
		/// In this stub, Style, Control, Key, BorderStyle and the button image are read only here,
		/// when the panel is added. Changing them later, or changing Width, MinWidth or
		/// ToolTipText, leaves the view as it was. The library redraws on such changes.
		/// </summary>
		internal void Attach(UltraStatusPanel panel)
		{
			panel.Bar = this;
			if (panel.Style == PanelStyle.ControlContainer)
			{
				panel.View = panel.Control;
			}
			else if (panel.Style == PanelStyle.Button)
			{
				Button button = new Button { Image = panel.Appearance.Image as Image };
				button.Click += (s, e) => ButtonClick?.Invoke(this, new PanelEventArgs(panel));
				panel.View = button;
			}
			else
			{
				panel.View = new Label { TextAlign = ContentAlignment.MiddleLeft, BorderStyle = panel.BorderStyle == UIElementBorderStyle.Rounded1 ? BorderStyle.Fixed3D : BorderStyle.None };
			}
			if (panel.View != null)
			{
				if (panel.View != panel.Control)
				{
					panel.View.Name = panel.Key ?? string.Empty;
				}
				Controls.Add(panel.View);
			}
			Show(panel);
		}

		internal void Show(UltraStatusPanel panel)
		{
			if (panel.View != null)
			{
				if (panel.Style != PanelStyle.ControlContainer)
				{
					panel.View.Text = panel.Text;
				}
				panel.View.Enabled = panel.Enabled;
				tip.SetToolTip(panel.View, panel.ToolTipText);
			}
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int x = 2;
			foreach (UltraStatusPanel panel in Panels.Where(p => p.View != null))
			{
				int width = panel.SizingMode == PanelSizingMode.Automatic ? TextRenderer.MeasureText(panel.Text ?? "", Font).Width + 8 : panel.Width;
				width = Math.Max(width, panel.MinWidth);
				panel.View.SetBounds(x, 2, width, Height - 4);
				x += width + 2;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				tip.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public class UltraStatusPanel
	{
		string text;
		bool enabled = true;
		internal UltraStatusBar Bar;
		internal Control View;

		public Appearance Appearance { get; set; } = new Appearance();
		public UIElementBorderStyle BorderStyle { get; set; }
		public string Key { get; set; }
		public PanelSizingMode SizingMode { get; set; }
		public string Text { get { return text; } set { text = value; Bar?.Show(this); } }
		public int MinWidth { get; set; }
		public int Width { get; set; }
		public PanelStyle Style { get; set; }
		public string ToolTipText { get; set; }
		public Control Control { get; set; }
		public bool Enabled { get { return enabled; } set { enabled = value; Bar?.Show(this); } }
	}

	public class UltraStatusPanelsCollection : RangeCollection<UltraStatusPanel>
	{
		readonly UltraStatusBar bar;

		internal UltraStatusPanelsCollection(UltraStatusBar bar)
		{
			this.bar = bar;
		}

		public UltraStatusPanel this[string key] => this.FirstOrDefault(p => p.Key == key);

		protected override void InsertItem(int index, UltraStatusPanel item)
		{
			base.InsertItem(index, item);
			bar.Attach(item);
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
