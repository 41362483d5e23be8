/*
 * Names the three load states of a document: not loaded, loading and loaded.
 */
namespace Rallato.Common.ReportViewControl
{
	public enum EDocLoadState
	{
		NotLoaded,
		Loading,
		Loaded
	}
}
