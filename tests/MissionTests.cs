using UnityEngine;
using Xunit;

namespace Tests
{
	public class MissionTests
	{
		/// <summary>Sets down on the zone named in vertical mode: the end of the approach, 30 over it and slow, then sinking at 4 (throttle 0.3), under MaxVerticalLandingSpeed.</summary>
		internal static void LandOn(Session s, string zone)
		{
			Vector3 l = GameObject.Find(zone).transform.position;
			s.FlyAt(l + new Vector3(0, 30, -30), l + new Vector3(0, 30, 0), 10);
			s.Run("tap Vertical.OnClick", "press Throttle", "slide Throttle 0.3");
		}

		[Fact]
		public void Mission01FlownThroughItsStepsIsWonAndNextOpensMission02()
		{
			Session s = new Session();
			LevelTests.StartMission01(s);
			// On DEL7's tail, throttle held back, to the end of its route
			s.Run("press Throttle", "slide Throttle 0.5");
			string follow = "";
			for (int i = 0; i < 4; i++)
			{
				Vector3 del7 = GameObject.Find("DEL7").transform.position;
				s.FlyAt(del7 - new Vector3(0, 0, 300), del7, 110);
				follow += s.Run("wait 10");
			}
			Assert.Contains("view: Info", follow);
			s.Run("tap Info.Next", "tap Info.Next", "tap Info.Next", "wait 1");
			Assert.Contains("step 3 LevelStep_DestroyGroup", s.Run("show"));
			// A dive at the group at WPT1, the gun firing; gear down on the way back
			s.FlyAt(new Vector3(0, 300, 3400), new Vector3(0, 0, 4000), 110);
			s.Run("press FireGun", "wait 1.5", "release FireGun", "tap Gear.OnClick");
			s.FlyAt(new Vector3(0, 300, 2500), new Vector3(0, 300, 2000), 110);
			Assert.Matches("step 4 LevelStep_LandingNear, time [0-9.]+, score 100", s.Run("wait 5", "show"));
			// Down on the zone LND1 in vertical mode, the throttle off there, the seals let out
			LandOn(s, "LND1");
			Assert.Contains("log: LND1", s.Run("wait 12", "slide Throttle 0", "show"));
			string win = s.Run("wait 20", "show");
			Assert.Contains("view: Win", win);
			Assert.Contains("Result/Value: \"100 Pt | Mission complete\"", win);
			Assert.Contains("Result/Stars: \"0/360\"", win);
			Assert.Contains("Medals/BronzeValue: \"250 Pt\"", win);
			Assert.Contains("Win/Next: [Next]", win);

			string next = s.Run("tap Next.OnClick", "wait 10", "show");
			Assert.Contains("level: Level1_Mission02", next);
			string campaign = s.Restart().Run("wait 5", "tap MenuMaster.LoadView Campaign", "show");
			Assert.Contains("Grid/0101/Score: \"100 Pt\"", campaign);
			Assert.Contains("Grid/0102/Play: [Play]\n", campaign.Replace("\r", ""));
		}
	}
}
