using Rallato.Imaging;

namespace Rallato.Common.Documents
{
	/// <summary>
	/// One page of a document. PageData holds the page's text or the path of its file.
	/// </summary>
	public interface IDocumentPage
	{
		object PageData { get; set; }
		EImageOrientation Orientation { get; set; }
	}
}
