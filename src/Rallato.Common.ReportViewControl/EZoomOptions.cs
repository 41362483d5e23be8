/*
 * Names the three zoom modes: a percentage, the whole page or the page width.
 */
namespace Rallato.Common.ReportViewControl
{
	public enum EZoomOptions
	{
		Percent,
		WholePage,
		PageWidth
	}
}
