using System.Linq;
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

		/// <summary>Where the world line puts the aircraft and the carrier.</summary>
		static int[] Places(string shown)
		{
			Match m = Regex.Match(shown, @"; aircraft (\S+);.*; Carrier (\S+) to");
			return (m.Groups[1].Value + "," + m.Groups[2].Value).Split(',').Select(int.Parse).ToArray();
		}

		[Fact]
		public void MissionLeftFromPauseEndsAndItsFlightPlaysBack()
		{
			Session s = PauseTests.Mission01();
			int[] flown = Places(s.Run("show"));
			Assert.Contains("view: End", s.Run("wait 3", "key Return", "wait 0.1", "tap Pause.Exit"));
			Assert.Equal(eGameState.GAMEOVER, Master.GameState);

			string first = s.Run("tap MenuMaster.LoadView Replay", "show");
			Match start = Frame(first);
			Assert.Equal("0", start.Groups[1].Value);
			Assert.True(int.Parse(start.Groups[2].Value) > 100);
			string shown = s.Run("wait 2", "show");
			Match later = Frame(shown);
			Assert.True(int.Parse(later.Groups[1].Value) > 40);
			Assert.True(int.Parse(later.Groups[3].Value) > int.Parse(start.Groups[3].Value));
			Assert.NotEqual(start.Groups[4].Value, later.Groups[4].Value);
			// Two seconds in, the aircraft and the carrier stand where they stood in the flight
			int[] replayed = Places(shown);
			for (int i = 0; i < 6; i++) Assert.InRange(replayed[i] - flown[i], -3, 3);

			// Paused it stays on its frame; Restart goes back to the first
			Match paused = Frame(s.Run("tap Replay.PlayPause", "wait 1", "show"));
			Assert.Equal(paused.Groups[1].Value, Frame(s.Run("wait 1", "show")).Groups[1].Value);
			Assert.Equal(Places(first), Places(s.Run("tap Replay.Restart", "show")));

			Assert.Contains("Replay/Camera: \"CHASE\"", s.Run("tap Replay.View", "show"));
			Assert.Contains("Replay/Camera: \"FOLLOW\"", s.Run("tap Replay.View", "show"));
			// The tower, low and ahead, sees the aircraft over the sea between them
			Assert.Contains("Replay/Camera: \"TOWER\"", s.Run("tap Replay.View", "show"));
			Assert.Contains("view: End", s.Run("tap Replay.Back"));
			Assert.False(Master.Replay);
		}
	}
}
