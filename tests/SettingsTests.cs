/*
 * Checks that settings chosen in one start come back in the next, through the prefs file that
 * Session.Restart shares. It also checks that the profile's rank and star count come from stored
 * mission scores.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SettingsTests
	{
		[Fact]
		public void SettingsAreKeptForTheNextStart()
		{
			Session s = new Session();
			s.Run("wait 5", "tap MenuMaster.LoadView Settings", "type Pilot Ace Rossi", "tap Settings.System", "wait 1", "slide Quality 0.3");
			Assert.Contains("Settings/System/QualityLabel: \"Details Medium\"", s.Run("show"));
			s.Run("tap Settings.Audio", "wait 1", "slide Music 0", "slide MusicVolume 0.8", "tap Settings.Home", "quit");

			// Restart keeps the same Prefs path, so this start reads the quality, audio and pilot
			// name chosen by the first.
			Session again = s.Restart();
			string audio = again.Run("wait 5", "tap MenuMaster.LoadView Settings", "show");
			Assert.Contains("Settings/Audio/Music: slider 0", audio);
			Assert.Contains("Settings/Audio/MusicVolume: slider 0.8", audio);
			Assert.Contains("Settings/System/QualityLabel: \"Details Medium\"", again.Run("tap Settings.System", "wait 1", "show"));
			string profile = again.Run("tap Settings.Profile", "wait 1", "show");
			Assert.Contains("Settings/Profile/Pilot: input \"Ace Rossi\"", profile);
			Assert.Contains("Settings/Profile/Result: \"Rank: Airman | Stars: 0\"", profile);
		}

		[Fact]
		public void ProfileRankCountsTheMedalsOfStoredRecords()
		{
			Session s = new Session();
			// A record past all three thresholds of mission 01 (250, 400, 560 points): three stars
			PlayerPrefs.SetFloat("score_level1mission01", 600);
			// Restart so that the new start loads the score set after the first session began; 600
			// is past the top threshold of 560, giving three stars.
			string profile = s.Restart().Run("wait 5", "tap MenuMaster.LoadView Settings", "show");
			Assert.Contains("Settings/Profile/Result: \"Rank: Petty Officer Third Class | Stars: 3\"", profile);
		}
	}
}
