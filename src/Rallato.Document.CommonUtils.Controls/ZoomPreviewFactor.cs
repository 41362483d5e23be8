using Rallato.Document.Viewer;

namespace Rallato.Document.CommonUtils.Controls
{
	/// <summary>
	/// A preview zoom: a fixed percent (PreviewType NotUsed) or one of the two fits.
	/// </summary>
	public class ZoomPreviewFactor
	{
		public static readonly ZoomPreviewFactor WholeDocument = new ZoomPreviewFactor( EZoomPreviewType.WholeDocument, 0 );
		public static readonly ZoomPreviewFactor DocumentWidth = new ZoomPreviewFactor( EZoomPreviewType.DocumentWidth, 0 );

		public ZoomPreviewFactor( int percent ) : this( EZoomPreviewType.NotUsed, percent )
		{
		}

		private ZoomPreviewFactor( EZoomPreviewType type, int percent )
		{
			PreviewType = type;
			Percent = percent;
		}

		public EZoomPreviewType PreviewType { get; private set; }
		public int Percent { get; private set; }

		public override bool Equals( object obj )
		{
			ZoomPreviewFactor other = obj as ZoomPreviewFactor;
			return other != null && other.PreviewType == PreviewType && other.Percent == Percent;
		}

		public override int GetHashCode()
		{
			return (int) PreviewType * 10000 + Percent;
		}

		/// <summary>
		/// The text the zoom combo shows.
		/// </summary>
		public override string ToString()
		{
			if ( PreviewType == EZoomPreviewType.NotUsed )
			{
				return Percent + "%";
			}
			return DVStringManager.GetString( PreviewType.ToString() );
		}
	}
}
