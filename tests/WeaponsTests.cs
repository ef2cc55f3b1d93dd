using UnityEngine;
using Xunit;

namespace Tests
{
	public class WeaponsTests
	{
		[Fact]
		public void MissileDestroysTheGroupOfTheDestroyStepFlaresSpendRadarKeyCycles()
		{
			Session s = new Session();
			PlayerPrefs.SetInt("unlocked_0106", 1);
			s = s.Restart();
			string start = s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap 0106/Play.OnClick", "wait 8", "show");
			Assert.Contains("step 1 LevelStep_DestroyGroup", start);
			Assert.Contains("Radar/Target: \"WPT1\"", start);
			// 2 km short of the group at WPT1, diving at it: on the radar, then in sight
			s.FlyAt(new Vector3(0, 300, 2000), new Vector3(0, 0, 4000), 110);
			Assert.Contains("Radar/Blip: blip 0.038 at 0", s.Run("wait 1", "show"));
			Assert.Contains("Radar/Target: \"CRG1\"", s.Run("key R", "wait 0.1", "show"));
			string fired = s.Run("key M", "key F", "wait 0.1", "show");
			Assert.Contains("FireMissile/Ammo: sprite ammo_missile fill 0.95", fired);
			Assert.Contains("FireFlares/Ammo: sprite ammo_flares fill 0.97", fired);
			string hit = s.Run("wait 10", "show");
			Assert.Contains("score 100", hit);
			Assert.Contains("Controls/Score/Label: \"100", hit);
			Assert.Matches("PLAYING, step [3-9] ", hit);
		}

		[Fact]
		public void MissileAfterAKillGoesToTheNextTargetNotTheWreck()
		{
			Session s = new Session();
			s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap Challenges.OnClick", "tap 0109/Play.OnClick", "wait 8");
			// Target practice: level toward TGT1, TGT2 in sight beyond it; TGT1 shot down
			s.FlyAt(new Vector3(0, 300, -500), new Vector3(0, 300, 1500), 100);
			s.Run("wait 1", "key M");
			for (int i = 0; i < 400 && !s.Run("wait 0.02", "show").Contains("step 1 LevelStep_Destroy"); i++) { }
			// Pressed right after the kill, while the lock still points at the wreck: nothing is spent
			Assert.Contains("FireMissile/Ammo: sprite ammo_missile fill 0.75", s.Run("key M", "wait 0.1", "show"));
			// Later the wreck is no longer locked on: the next missile goes to TGT2
			string next = s.Run("wait 1", "key M", "wait 8", "show");
			Assert.Contains("step 2 LevelStep_Destroy", next);
			Assert.Contains("FireMissile/Ammo: sprite ammo_missile fill 0.5", next);
		}
	}
}
