/*
 * Interface for a viewer control: edit mode and document are settable, while the modified flag and
 * format are read-only.
 */
using Rallato.Common.Documents;

namespace Rallato.Document.Viewer
{
	internal interface IDocumentViewControl
	{
		bool EditModeEnabled { get; set; }
		bool ContentModified { get; }
		EDocumentFormat Format { get; }
		IDocument Document { get; set; }
	}
}
