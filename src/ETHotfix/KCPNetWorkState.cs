/*
 * String constants for connection states, each value spelling out its own identifier.
 */
namespace ETHotfix
{
	public static class KCPNetWorkState
	{
		public const string BebeingConnect = "BebeingConnect";

		public const string Disconnectl = "Disconnectl";

		public const string Connect = "Connect";
	}
}
