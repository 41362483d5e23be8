namespace Rallato.Document.CommonUtils.ImageForms
{
	/// <summary>
	/// Why the image editor's image changed.
	/// </summary>
	public enum EImageStack
	{
		loadImageFile,
		cropImage,
		imageAdjustments,
		invertColors,
		greyScale,
		despeckle,
		rotateFlip,
		undoChange,
		undoAll
	}
}
