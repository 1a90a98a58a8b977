/*
 * String keys for UI windows, each value identical to its constant's name.
 */
namespace ETHotfix
{
	public static  class UIType
	{
		public const string Root = "Root";

		public const string UILogin = "UILogin";
		
		public const string UILobby = "UILobby";
	}
}
