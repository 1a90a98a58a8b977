/*
 * Integer platform codes: None is 0, and Android, IOS and PC follow as 1 to 3.
 */
namespace ETHotfix
{
	public static class PlatformType
	{
		public const int None = 0;
		
		public const int Android = 1;
		
		public const int IOS = 2;
		
		public const int PC = 3;
	}
}
