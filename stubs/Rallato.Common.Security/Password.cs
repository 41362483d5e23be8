// Stand-in for the sign-in and rights service: a signed-in user who holds every right.
namespace Rallato.Common.Security
{
	public static class Password
	{
		public static bool CheckRights( EPermission permission )
		{
			return true;
		}
	}
}
