using System;

namespace Rallato.Document.CommonUtils.Controls
{
	public class ZoomPreviewFactor
	{
		public ZoomPreviewFactor( int percent ) { throw new NotImplementedException(); }
		public EZoomPreviewType PreviewType { get; private set; }
		public int Percent { get; private set; }
	}
}
