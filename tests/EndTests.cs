/*
 * Holds UpArrow for two seconds in mission 01 to send the aircraft into the ocean, then checks
 * that the game is over, the End view offers Restart, and Restart reloads scene1.
 */
using Xunit;

namespace Tests
{
	public class EndTests
	{
		[Fact]
		public void MissionCrashedInTheSeaEndsInTheEndView()
		{
			Session s = new Session();
			s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap 0101/Play.OnClick", "wait 8", "tap Info.Next", "tap Info.Next", "tap Info.Next");
			string end = s.Run("key UpArrow down", "wait 2", "key UpArrow up", "wait 10", "show");
			Assert.Contains("log: Collisione Ocean", end);
			Assert.Contains("level: Level1_Mission01 GAMEOVER", end);
			Assert.Contains("End/Restart: [Restart]", end);
			Assert.Contains("scene: scene1", s.Run("tap Restart.OnClick", "wait 1"));
		}
	}
}
