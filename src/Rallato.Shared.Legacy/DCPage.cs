using System.Drawing;
using Rallato.Common.Documents;
using Rallato.Imaging;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// A document center page; OriginalFileName is the name of the file it was imported from.
	/// </summary>
	public class DCPage : IDocumentImagePage
	{
		public object PageData { get; set; }
		public EImageOrientation Orientation { get; set; }
		public Image CachedImage { get; set; }
		public string OriginalFileName { get; set; }
	}
}
