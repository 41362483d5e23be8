using System.Drawing;
using System.IO;

namespace Rallato.Document.CommonUtils.Import
{
	public class ImageImporter
	{
		/// <summary>
		/// Loads the file's image into memory, so the file is not kept open; null when the file is
		/// missing or holds no image.
		/// </summary>
		public static Image SafeLoadDisplayImage( string fileName )
		{
			try
			{
				using ( Image image = Image.FromStream( new MemoryStream( File.ReadAllBytes( fileName ) ) ) )
				{
					return new Bitmap( image );
				}
			}
			catch ( System.Exception )
			{
				return null;
			}
		}
	}
}
