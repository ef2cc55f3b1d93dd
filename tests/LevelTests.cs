using UnityEngine;
using Xunit;

namespace Tests
{
	public class LevelTests
	{
		/// <summary>Home → Campaign → mission 01: its intro, its scene, its help pages, then the first step under way.</summary>
		internal static string StartMission01(Session s)
		{
			return s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap 0101/Play.OnClick", "wait 1", "show", "wait 7",
				"tap Info.Next", "tap Info.Next", "tap Info.Next", "wait 3", "show");
		}

		[Fact]
		public void MissionStartsFromItsBox()
		{
			string shown = StartMission01(new Session());
			Assert.Contains("IntroMessage/Message/Text: \"MISSION 01", shown);
			Assert.Contains("scene: scene1", shown);
			Assert.Contains("view: Info", shown);
			Assert.Contains("level: Level1_Mission01 PLAYING, step 0 LevelStep_Follow", shown);
			Assert.Contains("GUIMessage/Text: \"" + Localization.Get("msg_level1mission01_01") + "\"", shown);
			Assert.Matches("aircraft: INVOLO, speed [6-9][0-9],", shown);
		}

		[Fact]
		public void StepsAlreadyDoneAreSkipped()
		{
			Session s = new Session();
			StartMission01(s);
			// The group at WPT1 is destroyed before its step comes: hit, removed shortly after.
			GameObject.Find("WPT1").GetComponent<DestroyableElement>().Hit(1000);
			s.Run("wait 4");
			Assert.True(GameObject.Find("WPT1") == null);
			// The lead reaches the end of its route: follow done, help pages, music, then the
			// destroy step finds its group gone and the landing step comes at once.
			Level.ActiveLevel.SendMessage("FollowCompleted");
			Assert.Contains("view: Info", s.Run("wait 1"));
			s.Run("tap Info.Next", "tap Info.Next", "tap Info.Next", "wait 1");
			Assert.Equal(100, Level.ActiveLevel.Score);
			Assert.IsType<LevelStep_LandingNear>(Level.ActiveLevel.CurrentStep);
		}
	}
}
