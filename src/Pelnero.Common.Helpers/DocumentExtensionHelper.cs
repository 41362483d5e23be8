using Rallato.Imaging;

namespace Pelnero.Common.Helpers
{
	public static class DocumentExtensionHelper
	{
		/// <summary>
		/// The orientation's caption, as the image viewer's Orientation menu names it; empty for
		/// NotSet and NoOrientation.
		/// </summary>
		public static string GetWaterMarkString( EImageOrientation orientation )
		{
			switch ( orientation )
			{
				case EImageOrientation.Right: return "Right Side of Mouth";
				case EImageOrientation.Left: return "Left Side of Mouth";
				case EImageOrientation.Mouth: return "Entire Mouth";
				case EImageOrientation.Inner: return "Inner";
				case EImageOrientation.Outer: return "Outer";
				default: return string.Empty;
			}
		}
	}
}
