using System;
using System.Windows.Forms;

namespace Rallato.Document.CommonUtils.Controls
{
	public class PreviewZoomCombo : UserControl
	{
		public event EventHandler ValueChanged;
		public bool IncludeNone { get; set; }
		public ZoomPreviewFactor SelectedPreviewZoom { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
