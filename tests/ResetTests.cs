/*
 * Checks that resetting progress in the settings view locks a won mission again and puts the pilot
 * name back to "Pilot". It drives the menus through Session commands and reads the text each view
 * prints.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ResetTests
	{
		[Fact]
		public void ResetLocksWonMissionsAgain()
		{
			Session s = new Session();
			PlayerPrefs.SetInt("unlocked_0102", 1);							// mission 01 won
			// Restart, so the new start reads the flag set just before it.
			s = s.Restart();
			s.Run("wait 5", "tap MenuMaster.LoadView Settings", "type Pilot Ace");
			Assert.DoesNotContain("Grid/0102/Locked", s.Run("tap MenuMaster.LoadView Campaign", "show"));

			Assert.Contains("view: Reset", s.Run("tap MenuMaster.LoadView Settings", "slide ResetProgress 0.5", "slide ResetProgress 1"));
			string settings = s.Run("tap Reset.Reset", "show");
			Assert.Contains("view: Settings", settings);
			Assert.Contains("Settings/Profile/Pilot: input \"Pilot\"", settings);
			Assert.Contains("Grid/0102/Locked: sprite lock", s.Run("tap MenuMaster.LoadView Campaign", "show"));
		}
	}
}
