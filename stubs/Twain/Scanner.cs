// Stand-in for a TWAIN scanner device: its feeder is the folder named by SCANNER_FEEDER.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Twain
{
	public class Scanner
	{
		/// <summary>
		/// Scans every sheet in the feeder: the images of its files in name order, loaded into
		/// memory so the files are not kept open.
		/// </summary>
		public List<Image> Acquire()
		{
			List<Image> images = new List<Image>();
			foreach ( string file in Directory.GetFiles( System.Environment.GetEnvironmentVariable( "SCANNER_FEEDER" ) ).OrderBy( f => f, System.StringComparer.Ordinal ) )
			{
				using ( Image image = Image.FromStream( new MemoryStream( File.ReadAllBytes( file ) ) ) )
				{
					images.Add( new Bitmap( image ) );
				}
			}
			return images;
		}
	}
}
