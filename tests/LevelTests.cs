using System.Linq;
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

		/// <summary>Each of the 27 boxes of the Carrier scenario, played with no other input: five seconds on, still under way on its first step (the music steps before it done at once).</summary>
		[Fact]
		public void EveryCarrierBoxIsUnderWayOnItsFirstStep()
		{
			Session s = new Session();
			for (int n = 2; n <= 6; n++) PlayerPrefs.SetInt("unlocked_010" + n, 1);		// the missions before won, as the game saves it
			for (int n = 1; n <= 27; n++)
			{
				s = s.Restart();
				string tab = n <= 6 ? "Missions" : n <= 24 ? "Challenges" : "FreeFlights";
				s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap " + tab + ".OnClick", "tap 01" + n.ToString("00") + "/Play.OnClick", "wait 8", "wait 5");
				Level l = Level.ActiveLevel;
				Assert.True(Master.GameState == eGameState.PLAYING && l.Steps.Take(l.CurrentStepIndex).All(step => step is LevelStep_PlayMusic), s.Run("show"));
			}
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
