namespace Rallato.Document.CommonUtils.CaptureDevices
{
	/// <summary>
	/// What a CapturedDocument's Data holds: an Image, or the path of a file.
	/// </summary>
	public enum ECapturedObjectDataFormat
	{
		Image,
		Path
	}
}
