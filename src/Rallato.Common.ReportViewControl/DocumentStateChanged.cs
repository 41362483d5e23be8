/*
 * Declares the callback that reports a document's new load state.
 */
namespace Rallato.Common.ReportViewControl
{
	public delegate void DocumentStateChanged( EDocLoadState newState );
}
