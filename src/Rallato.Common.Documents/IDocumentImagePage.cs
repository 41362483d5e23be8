using System.Drawing;

namespace Rallato.Common.Documents
{
	/// <summary>
	/// An image page; CachedImage holds its loaded image, or null until it is loaded.
	/// </summary>
	public interface IDocumentImagePage : IDocumentPage
	{
		Image CachedImage { get; set; }
	}
}
