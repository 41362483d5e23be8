// Stand-in for the Infragistics WinForms library (Infragistics.Win appearances), written from this project's callers.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	public class Appearance
	{
		object image;
		Color backColor, backColor2;
		GradientStyle backGradientStyle;

		internal event EventHandler Changed;

		public object Image { get { return image; } set { image = value; OnChanged(); } }
		public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
		public GradientStyle BackGradientStyle { get { return backGradientStyle; } set { backGradientStyle = value; OnChanged(); } }
		public GradientAlignment BackGradientAlignment { get; set; }

		void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Fills r with BackColor, or with BackColor to BackColor2 top to bottom when the style is Vertical.
		/// </summary>
		internal void PaintBack(Graphics g, Rectangle r)
		{
			if (backColor.IsEmpty || r.Width <= 0 || r.Height <= 0)
			{
				return;
			}
			using (Brush b = backGradientStyle == GradientStyle.Vertical && !backColor2.IsEmpty
				? new LinearGradientBrush(r, backColor, backColor2, LinearGradientMode.Vertical)
				: (Brush)new SolidBrush(backColor))
			{
				g.FillRectangle(b, r);
			}
		}
	}

	/// <summary>
	/// Holds a replaceable Appearance (never null) and reports changes of it or in it.
	/// </summary>
	public class AppearanceHolder
	{
		Appearance appearance;

		internal event EventHandler Changed;

		public AppearanceHolder()
		{
			Appearance = new Appearance();
		}

		public Appearance Appearance
		{
			get
			{
				return appearance;
			}
			set
			{
				if (appearance != null)
				{
					appearance.Changed -= OnChanged;
				}
				appearance = value ?? new Appearance();
				appearance.Changed += OnChanged;
				OnChanged(this, EventArgs.Empty);
			}
		}

		void OnChanged(object sender, EventArgs e)
		{
			Changed?.Invoke(this, e);
		}
	}

	public enum DefaultableBoolean { Default, True, False }
	public enum GradientStyle { None, Vertical }
	public enum GradientAlignment { Element, Client }
	public enum UIElementBorderStyle { Default, None, Rounded1 }
}
