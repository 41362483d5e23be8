using System.Collections.Generic;

namespace Rallato.Common.Documents
{
	/// <summary>
	/// A document that a viewer may edit: its page file is locked while editing and saved by
	/// SavePageFile when DocumentPageModified is set.
	/// </summary>
	public interface IEditableDocument : IDocument
	{
		new IList<IDocumentPage> DocumentPages { get; set; }
		bool DocumentPageModified { get; set; }
		bool IsLocked { get; }
		void LockPageFile();
		void UnlockPageFile();
		void SavePageFile();
		IDocumentPage CreateBlankPage();
	}
}
