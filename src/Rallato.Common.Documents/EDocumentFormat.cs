namespace Rallato.Common.Documents
{
	/// <summary>
	/// The kinds of document the viewers tell apart.
	/// </summary>
	public enum EDocumentFormat
	{
		Unknown,
		PlainText,
		Rtf,
		HTML,
		XML,
		PDF,
		MSWord,
		MSExcel,
		MSPowerPoint,
		Image
	}
}
