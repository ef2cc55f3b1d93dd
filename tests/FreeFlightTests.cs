/*
 * Leaving a free flight from the pause menu counts as a win, with its first step marked
 * accomplished.
 */
using Xunit;

namespace Tests
{
	public class FreeFlightTests
	{
		[Fact]
		public void FreeFlightLeftFromPauseIsWon()
		{
			Session s = CameraViewTests.FreeFlight();
			Assert.Contains("view: Win", s.Run("wait 5", "key Return", "wait 0.1", "tap Pause.Exit"));
			Assert.Equal(eGameState.WIN, Master.GameState);
			Assert.True(Level.ActiveLevel.Steps[0].Accomplished);
		}
	}
}
