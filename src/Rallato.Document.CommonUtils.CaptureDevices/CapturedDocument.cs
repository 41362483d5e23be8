/*
 * Holds one captured document: its data object, the document format and the format of that data.
 * All three are set once in the constructor, and the class itself never changes them afterwards.
 */
using Rallato.Common.Documents;

namespace Rallato.Document.CommonUtils.CaptureDevices
{
	/// <summary>
	/// One document handed over by an acquisition source.
	/// </summary>
	public class CapturedDocument
	{
		public CapturedDocument( object data, EDocumentFormat documentFormat, ECapturedObjectDataFormat dataFormat )
		{
			Data = data;
			EDocumentFormat = documentFormat;
			ECapturedDataFormat = dataFormat;
		}

		public object Data { get; private set; }
		public EDocumentFormat EDocumentFormat { get; private set; }
		public ECapturedObjectDataFormat ECapturedDataFormat { get; private set; }
	}
}
