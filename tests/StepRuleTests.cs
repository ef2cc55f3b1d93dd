using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The rules that steps and levels end on.</summary>
	public class StepRuleTests
	{
		[Fact]
		public void TimeLimitRunOutEndsInGameOverWithTheTimeoutMessage()
		{
			Session s = CameraViewTests.FreeFlight();
			Level.ActiveLevel.LevelAvailableTime = Level.ActiveLevel.LevelTime + 2;
			Assert.Contains("PLAYING", s.Run("wait 1.5", "show"));
			string end = s.Run("wait 1", "show");
			Assert.Contains("GAMEOVER", end);
			Assert.Contains("End/Message: \"" + Localization.Get("msg_timeout") + "\"", end);
		}

		[Fact]
		public void GroundTouchedTooFastOrWithGearUpCrashes()
		{
			Session s = CameraViewTests.FreeFlight();
			// Gear down, 95 m/s over the zone LND1: faster than a landing
			s.Run("tap Gear.OnClick", "wait 6");
			Vector3 l = GameObject.Find("LND1").transform.position;
			s.FlyAt(l + new Vector3(0, 1.25f, -140), l + new Vector3(0, 1.25f, 0), 95);
			string fast = s.Run("wait 3", "show");
			Assert.Contains("log: Collisione terrain", fast);
			Assert.Contains("GAMEOVER", fast);

			// Set down slowly, but the wheels still up: down on the zone, then crashed
			s = CameraViewTests.FreeFlight();
			MissionTests.LandOn(s, "LND1");
			string gearUp = s.Run("wait 14", "show");
			Assert.Contains("log: LND1", gearUp);
			Assert.Contains("GAMEOVER", gearUp);
		}

		[Fact]
		public void TargetDestroyedOutOfOrderCompletesItsStepAndTheRadarTurnsToTheCurrentOne()
		{
			Session s = new Session();
			PlayerPrefs.SetInt("unlocked_0109", 1);
			s = s.Restart();
			s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap Challenges.OnClick", "tap 0109/Play.OnClick", "wait 8");
			// Target practice: TGT2 on the radar is shot before TGT1, the step under way
			Assert.Contains("Radar/Target: \"TGT2\"", s.Run("key R", "wait 0.1", "show"));
			GameObject.Find("TGT2").GetComponent<DestroyableElement>().Hit(1000);
			string after = s.Run("wait 0.1", "show");
			Assert.True(Level.ActiveLevel.Steps[1].Accomplished);
			Assert.Contains("step 0 LevelStep_Destroy", after);
			Assert.Contains("Radar/Target: \"TGT1\"", after);
			GameObject.Find("TGT1").GetComponent<DestroyableElement>().Hit(1000);
			string next = s.Run("wait 0.1", "show");
			Assert.Contains("step 2 LevelStep_Destroy", next);
			Assert.Contains("Radar/Target: \"TGT3\"", next);
		}
	}
}
