/*
 * Enumerates map kinds with explicit values: three consecutive values from 1, then Lobby at 100.
 */
namespace ETHotfix
{

	public enum MapType
	{
		
		Gold = 1,

		RedPacket = 2,

		Stage = 3,

		Lobby = 100,
	}
}
