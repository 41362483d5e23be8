/*
 * Names the zoom preview choices: none, the whole document or the document width.
 */
namespace Rallato.Document.CommonUtils.Controls
{
	public enum EZoomPreviewType
	{
		NotUsed,
		WholeDocument,
		DocumentWidth
	}
}
