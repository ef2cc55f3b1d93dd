using UnityEngine;
using Xunit;

namespace Tests
{
	public class ChallengeTests
	{
		/// <summary>The fast carrier landing: gear down, a flight of the seconds given, then down on the deck where the hook catches a wire.</summary>
		static string Land(Session s, int seconds)
		{
			s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap Challenges.OnClick", "tap 0107/Play.OnClick");
			Fly(s, seconds);
			return s.Run("wait 20", "show");
		}

		static void Fly(Session s, int seconds)
		{
			s.Run("wait 8", "tap Gear.OnClick");
			for (int i = 0; i < seconds / 10; i++)
			{
				s.FlyAt(new Vector3(0, 300, -2000), new Vector3(0, 300, 0), 100);
				s.Run("wait 10");
			}
			s.OnDeck(60);
		}

		[Fact]
		public void FastCarrierLandingShowsItsTimeAndMedalsThenABetterRunIsANewRecord()
		{
			Session s = new Session();
			string first = Land(s, 100);
			Assert.Contains("level: Level_FastCarrierLanding WIN", first);
			Assert.Contains("Result/Value: \"01:44.3", first);
			Assert.Contains("Silver medal\"", first);
			Assert.Contains("Medals/GoldValue: \"01:30.000\"", first);
			string second = Land(s.Restart(), 20);
			Assert.Contains("Result/Value: \"00:24.3", second);
			Assert.Contains("Gold medal - new record!\"", second);

			// Restarted from the Win view at once, a slower run leaves the record of the first
			s = new Session();
			s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap Challenges.OnClick", "tap 0107/Play.OnClick");
			Fly(s, 10);
			s.Run("wait 3", "tap Win/Restart.OnClick");
			Fly(s, 20);
			string slower = s.Run("wait 20", "show");
			Assert.Contains("Result/Value: \"00:28.2", slower);
			Assert.Contains("Result/Description: \"You hold the gold medal. Try to beat your record.\"", slower);
			Assert.InRange(PlayerPrefs.GetFloat("score_level1challenge07"), 14, 15);
		}
	}
}
