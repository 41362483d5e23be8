using System.IO;
using Rallato.Common.Documents;

namespace Rallato.Document.CommonUtils.CaptureDevices
{
	/// <summary>
	/// Acquires documents from files.
	/// </summary>
	public class FromFileCapture
	{
		/// <summary>
		/// The document format that a file's extension names, case ignored; Unknown for any other.
		/// </summary>
		public static EDocumentFormat GetDocumentFormat( string fileName )
		{
			switch ( Path.GetExtension( fileName ).ToLowerInvariant() )
			{
				case ".txt": return EDocumentFormat.PlainText;
				case ".rtf": return EDocumentFormat.Rtf;
				case ".htm":
				case ".html": return EDocumentFormat.HTML;
				case ".xml": return EDocumentFormat.XML;
				case ".pdf": return EDocumentFormat.PDF;
				case ".doc":
				case ".docx": return EDocumentFormat.MSWord;
				case ".xls":
				case ".xlsx": return EDocumentFormat.MSExcel;
				case ".ppt":
				case ".pptx": return EDocumentFormat.MSPowerPoint;
				case ".bmp":
				case ".jpg":
				case ".jpeg":
				case ".png":
				case ".gif":
				case ".tif":
				case ".tiff": return EDocumentFormat.Image;
				default: return EDocumentFormat.Unknown;
			}
		}
	}
}
