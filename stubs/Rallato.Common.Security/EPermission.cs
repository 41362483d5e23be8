// Stand-in for the sign-in and rights service's permissions: only the right the viewers ask for.
namespace Rallato.Common.Security
{
	public enum EPermission
	{
		EditImages
	}
}
