using System.Windows.Forms;

namespace Rallato.Common.ReportViewControl
{
	/// <summary>
	/// A viewer of paged documents that its host can page through, zoom and print.
	/// </summary>
	public interface IRptViewControl
	{
		Control ViewControl { get; set; }
		event DocumentStateChanged OnDocumentStateChanged;
		EDocLoadState GetDocumentState();
		void FirstPage();
		void PreviousPage();
		void NextPage();
		void LastPage();
		void GotoPageN( int newPageNumber );
		void Print();
		void PrintWithoutView();
		bool DocumentPrinted { get; }
		int NumberOfPages { get; }
		int CurrentPage { get; }
		int ZoomPercent { get; set; }
		EZoomOptions ZoomState { get; set; }
	}
}
