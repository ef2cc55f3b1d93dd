using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ReplayTests
	{
		static Match Frame(string shown)
		{
			return Regex.Match(shown, @"replay: frame (\d+) of (\d+), thumb at (-?\d+), aircraft at \((.*)\)");
		}

		[Fact]
		public void MissionLeftFromPauseEndsAndItsFlightPlaysBack()
		{
			Session s = PauseTests.Mission01();
			Assert.Contains("view: End", s.Run("wait 3", "key Return", "wait 0.1", "tap Pause.Exit"));
			Assert.Equal(eGameState.GAMEOVER, Master.GameState);

			Match start = Frame(s.Run("tap MenuMaster.LoadView Replay", "show"));
			Assert.Equal("0", start.Groups[1].Value);
			Assert.True(int.Parse(start.Groups[2].Value) > 100);
			Match later = Frame(s.Run("wait 2", "show"));
			Assert.True(int.Parse(later.Groups[1].Value) > 40);
			Assert.True(int.Parse(later.Groups[3].Value) > int.Parse(start.Groups[3].Value));
			Assert.NotEqual(start.Groups[4].Value, later.Groups[4].Value);

			// Paused it stays on its frame; Restart goes back to the first
			Match paused = Frame(s.Run("tap Replay.PlayPause", "wait 1", "show"));
			Assert.Equal(paused.Groups[1].Value, Frame(s.Run("wait 1", "show")).Groups[1].Value);
			Assert.Equal(start.Groups[4].Value, Frame(s.Run("tap Replay.Restart", "show")).Groups[4].Value);

			Assert.Contains("Replay/Camera: \"CHASE\"", s.Run("tap Replay.View", "show"));
			Assert.Contains("Replay/Camera: \"FOLLOW\"", s.Run("tap Replay.View", "show"));
			Assert.Contains("view: End", s.Run("tap Replay.Back"));
			Assert.False(Master.Replay);
		}
	}
}
