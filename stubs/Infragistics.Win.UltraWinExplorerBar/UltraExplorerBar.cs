// Stand-in for the Infragistics WinForms library (explorer bar), written from this project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Shows the items of the first group as a column of thumbnails (one child button each, in item
	/// order) over the group's gradient. Items drag within the group; other drags reach DragEnter/DragDrop.
	/// </summary>
	public class UltraExplorerBar : Panel, ISupportInitialize
	{
		readonly ToolTip tip = new ToolTip();
		Size imageSizeLarge = new Size(32, 32);

		public UltraExplorerBar()
		{
			AutoScroll = true;
			DoubleBuffered = true;
			ResizeRedraw = true;
			Groups = new UltraExplorerBarGroupsCollection(this);
		}

		public event ItemClickEventHandler ItemClick;
		public event ItemDroppedEventHandler ItemDropped;

		public Appearance Appearance { get; set; } = new Appearance();
		public UltraExplorerBarGroupsCollection Groups { get; }
		public UltraExplorerBarGroupSettings GroupSettings { get; } = new UltraExplorerBarGroupSettings();
		public UltraExplorerBarItemSettings ItemSettings { get; } = new UltraExplorerBarItemSettings();
		public bool NavigationAllowGroupReorder { get; set; }
		/// <summary>
		/// In this stub, ShowDefaultContextMenu is only stored, and no context menu ever appears.
		/// The library shows its default menu.
		/// </summary>
		public bool ShowDefaultContextMenu { get; set; }
		/// <summary>
		/// In this stub, Style, UseOsThemes and ViewStyle are only stored, and drawing is always
		/// the same. In the library they change the look, for example giving group header buttons
		/// in Listbar style.
		/// </summary>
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

		/// <summary>
		/// Keeps one thumbnail per item of the first group, stacked in item order.
		/// </summary>
		internal void Sync()
		{
			// In this stub, only the first group's items ever become thumbnails. The library lets
			// the user switch among the groups.
			UltraExplorerBarItemsCollection items = Groups.Count > 0 ? Groups[0].Items : null;
			int count = items == null ? 0 : items.Count;
			while (Controls.Count > count)
			{
				Controls[Controls.Count - 1].Dispose();
			}
			while (Controls.Count < count)
			{
				Controls.Add(new Thumb(this));
			}
			int height = imageSizeLarge.Height + Font.Height + 10;
			int width = Width - (count * height > Height ? SystemInformation.VerticalScrollBarWidth : 0);
			for (int i = 0; i < count; i++)
			{
				Thumb thumb = (Thumb)Controls[i];
				thumb.Item = items[i];
				thumb.Bounds = new Rectangle(0, i * height + AutoScrollPosition.Y, width, height);
				tip.SetToolTip(thumb, GroupSettings.ShowToolTips == DefaultableBoolean.False ? null : items[i].ToolTipText);
				thumb.Invalidate();
			}
			AutoScrollMinSize = new Size(0, count * height);
		}

		internal void PaintGroup(Graphics g, Point offset)
		{
			Rectangle r = DisplayRectangle;
			r.Offset(-offset.X, -offset.Y);
			Appearance.PaintBack(g, r);
			if (Groups.Count > 0)
			{
				Groups[0].Settings.AppearancesLarge.Appearance.PaintBack(g, r);
			}
		}

		internal void OnItemClick(UltraExplorerBarItem item)
		{
			ItemClick?.Invoke(this, new ItemEventArgs(item));
		}

		/// <summary>
		/// kind: 0 enter, 1 over, 2 drop. An item dropped on another item of its group takes that
		/// item's index; any other data goes to the control's own drag events.
		/// </summary>
		internal void Drag(DragEventArgs e, UltraExplorerBarItem target, int kind)
		{
			UltraExplorerBarItem moved = e.Data.GetData(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem;
			if (moved == null)
			{
				if (kind == 0)
				{
					base.OnDragEnter(e);
				}
				else if (kind == 1)
				{
					base.OnDragOver(e);
				}
				else
				{
					base.OnDragDrop(e);
				}
				return;
			}
			bool allowed = target != null && target.Group == moved.Group && ItemSettings.AllowDragMove == ItemDragStyle.WithinGroup;
			e.Effect = allowed ? DragDropEffects.Move : DragDropEffects.None;
			if (kind == 2 && allowed && target != moved)
			{
				moved.Group.Items.Move(moved, target.Index);
				ItemDropped?.Invoke(this, new ItemDroppedEventArgs(moved));
			}
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			Drag(e, null, 0);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			Drag(e, null, 1);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			Drag(e, null, 2);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			PaintGroup(e.Graphics, Point.Empty);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Sync();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				tip.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// One item: its large image fitted into ImageSizeLarge, its text below; a click or a drag of it.
		/// </summary>
		class Thumb : Button
		{
			readonly UltraExplorerBar bar;
			internal UltraExplorerBarItem Item;
			Point down;

			internal Thumb(UltraExplorerBar bar)
			{
				this.bar = bar;
				AllowDrop = true;
				DoubleBuffered = true;
			}

			protected override void OnPaintBackground(PaintEventArgs e)
			{
				bar.PaintGroup(e.Graphics, Location);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				OnPaintBackground(e);
				Size box = bar.ImageSizeLarge;
				Image image = Item?.Settings.AppearancesLarge.Appearance.Image as Image;
				if (image != null)
				{
					float scale = Math.Min(Math.Min(box.Width, Width - 4) / (float)image.Width, box.Height / (float)image.Height);
					int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
					e.Graphics.DrawImage(image, (Width - w) / 2, 4 + (box.Height - h) / 2, w, h);
				}
				TextRenderer.DrawText(e.Graphics, Item?.Text, Font, new Rectangle(0, box.Height + 6, Width, Font.Height + 2), ForeColor, TextFormatFlags.HorizontalCenter);
			}

			protected override void OnClick(EventArgs e)
			{
				base.OnClick(e);
				bar.OnItemClick(Item);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				down = e.Location;
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);
				Size drag = SystemInformation.DragSize;
				if (e.Button == MouseButtons.Left && bar.ItemSettings.AllowDragMove == ItemDragStyle.WithinGroup &&
					(Math.Abs(e.X - down.X) > drag.Width || Math.Abs(e.Y - down.Y) > drag.Height))
				{
					DoDragDrop(new DataObject(typeof(UltraExplorerBarItem).FullName, Item), DragDropEffects.Move);
				}
			}

			protected override void OnDragEnter(DragEventArgs e)
			{
				bar.Drag(e, Item, 0);
			}

			protected override void OnDragOver(DragEventArgs e)
			{
				bar.Drag(e, Item, 1);
			}

			protected override void OnDragDrop(DragEventArgs e)
			{
				bar.Drag(e, Item, 2);
			}
		}
	}
}
