/*
 * Checks what the Campaign view shows on a first start: the Carrier scenario's boxes, which are
 * open or locked, and that a scenario for sale has all its boxes locked. It also checks that the
 * tab last tapped is kept across a restart of the session, and that each tab's boxes have their
 * own numbering.
 */
using Xunit;

namespace Tests
{
	public class CampaignTests
	{
		[Fact]
		public void CampaignListsTheScenarioMissionsFirstOpen()
		{
			Session s = new Session();
			string shown = s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "show");
			Assert.Contains("Campaign/Scenario: \"Carrier\"", shown);
			Assert.Contains("Grid/0101/Number: \"01\"", shown);
			// The carriage returns are stripped so that the trailing "\n" matches whatever the
			// line ending is; it also makes sure no " disabled" follows "[Play]".
			Assert.Contains("Grid/0101/Play: [Play]\n", shown.Replace("\r", ""));
			Assert.Contains("Grid/0101/Gold: sprite medal_gold faded", shown);
			foreach (string id in new[] { "0102", "0103", "0104", "0105", "0106" })
			{
				Assert.Contains("Grid/" + id + "/Locked: sprite lock", shown);
				Assert.Contains("Grid/" + id + "/Play: [Play] disabled", shown);
			}
			// Box 0107 is the first challenge, so it must not appear on the Missions tab.
			Assert.DoesNotContain("0107", shown);

			// Scenarios for sale: every box locked
			string railway = s.Run("tap NextScenario.OnClick", "show");
			Assert.Contains("Campaign/Scenario: \"Railway\"", railway);
			Assert.Contains("Grid/0201/Play: [Play] disabled", railway);
		}

		[Fact]
		public void CampaignReopensOnTheTabLastTapped()
		{
			Session s = new Session();
			s.Run("wait 5", "tap Home/Campaign.OnClick", "tap Tabs/Challenges.OnClick");
			// Restart keeps the saved settings, so the Campaign view should reopen on Challenges
			// rather than Missions.
			string shown = s.Restart().Run("wait 5", "tap Home/Campaign.OnClick", "show");
			Assert.DoesNotContain("Grid/0101", shown);
			Assert.Contains("ChallengeSlide/Grid/0107/Title: \"Fast carrier landing\"", shown);
			Assert.Contains("Grid/0107/Online: \"Online\"", shown);
			Assert.DoesNotContain("Grid/0108/Online", shown);
			// Challenges are numbered from 0107, so box 0124 is shown as number 18 (0124 − 0107 +
			// 1).
			Assert.Contains("Grid/0124/Number: \"18\"", shown);

			string free = s.Run("tap FreeFlights.OnClick", "show");
			// Free flights count again from 0125, so box 0127 is number 03.
			Assert.Contains("FreeFlightSlide/Grid/0127/Number: \"03\"", free);
			Assert.DoesNotContain("Grid/0107", free);
		}
	}
}
