using System.Collections.Generic;

namespace Rallato.Common.Documents
{
	/// <summary>
	/// A document handed to a viewer by its caller.
	/// </summary>
	public interface IDocument
	{
		EDocumentFormat DocumentFormat { get; }
		IList<IDocumentPage> DocumentPages { get; }
		int NumberOfPages { get; }
	}
}
