namespace Rallato.Imaging
{
	/// <summary>
	/// Where in the mouth an image was taken.
	/// </summary>
	public enum EImageOrientation
	{
		NotSet,
		NoOrientation,
		Right,
		Left,
		Mouth,
		Inner,
		Outer
	}
}
