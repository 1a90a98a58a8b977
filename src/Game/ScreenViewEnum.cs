/*
 * Enumerates screen views with implicit values, so Login is 0 and Demo4 is 6.
 */
namespace Game
{

	public enum ScreenViewEnum
	{
		Login,

		Lobby,

		Map,
		
		Demo1,
		
		Demo2,
		
		Demo3,
		
		Demo4,

		
	}
}
