using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rallato.Common.Documents;
using Rallato.Document.CommonUtils.CaptureDevices;
using Rallato.Imaging;
using Rallato.Shared.Legacy;

namespace ViewerExample
{
	/// <summary>
	/// The host's document: one page a file. A text, HTML or XML page holds the file's text, any
	/// other page the file's path. The first file is the page file that is locked and saved.
	/// </summary>
	public class ExampleDocument : IEditableDocument
	{
		readonly string m_file;
		bool m_lockMade;

		public ExampleDocument( params string[] files )
		{
			m_file = files[0];
			DocumentFormat = FromFileCapture.GetDocumentFormat( m_file );
			DocumentPages = files.Select( f => (IDocumentPage) new DCPage { PageData = IsText ? File.ReadAllText( f ) : f } ).ToList();
		}

		bool IsText
		{
			get
			{
				return DocumentFormat == EDocumentFormat.PlainText || DocumentFormat == EDocumentFormat.Rtf
					|| DocumentFormat == EDocumentFormat.HTML || DocumentFormat == EDocumentFormat.XML;
			}
		}

		string LockFile { get { return m_file + ".lock"; } }

		public EDocumentFormat DocumentFormat { get; private set; }
		public IList<IDocumentPage> DocumentPages { get; set; }
		public int NumberOfPages { get { return DocumentPages.Count; } }
		public bool DocumentPageModified { get; set; }
		public bool IsLocked { get { return File.Exists( LockFile ) && !m_lockMade; } }

		public void LockPageFile()
		{
			File.WriteAllText( LockFile, string.Empty );
			m_lockMade = true;
		}

		/// <summary>
		/// Removes the lock that this document made; another's lock stays.
		/// </summary>
		public void UnlockPageFile()
		{
			if ( m_lockMade )
				File.Delete( LockFile );
			m_lockMade = false;
		}

		/// <summary>
		/// Writes a text page back into its file; for images writes "FILE.pages", one line a page:
		/// its image file and its orientation.
		/// </summary>
		public void SavePageFile()
		{
			if ( !DocumentPageModified )
				return;
			if ( IsText )
				File.WriteAllText( m_file, (string) DocumentPages[0].PageData );
			else
				File.WriteAllLines( m_file + ".pages", DocumentPages.Select( p => p.PageData + "\t" + p.Orientation ) );
			DocumentPageModified = false;
		}

		public IDocumentPage CreateBlankPage()
		{
			return new DCPage { Orientation = EImageOrientation.NotSet };
		}
	}
}
