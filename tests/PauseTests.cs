/*
 * Plays mission 01 into its pause menu and checks each path out of it: the step list with check
 * boxes, the map and its effect on lighting and fog, the help pages, resume, time acceleration,
 * tilt calibration and restart. Mission01 is also the starting session for the replay test.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PauseTests
	{
		/// <summary>A new start flying mission 01, its help pages read.</summary>
		public static Session Mission01()
		{
			Session s = new Session();
			s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap 0101/Play.OnClick", "wait 8", "tap Info.Next", "tap Info.Next", "tap Info.Next", "wait 2");
			return s;
		}

		[Fact]
		public void PauseListsStepsShowsMapAndInfoResumesSpeedsUpAndRestarts()
		{
			Session s = Mission01();
			// DEL7 reaches its route's end: the follow step is done, help pages 4 to 6 follow
			s.Run("tap level1mission01.FollowCompleted", "wait 1", "tap Info.Next", "tap Info.Next", "tap Info.Next");
			// The three Info.Next taps page through help pages 4 to 6 first, so the pause opens
			// over the game.
			string pause = s.Run("tap InGame/Pause.OnClick", "wait 0.1", "show").Replace("\r", "");
			Assert.Contains("view: Pause", pause);
			Assert.Contains("Step(Clone)/Text: \"Follow DEL7 and stay close.\"\n  GUI/MenuMaster/Pause/Grid/Step(Clone)/Check: sprite briefing_check_box_on", pause);
			Assert.Contains("Step(Clone)/Text: \"Destroy the enemy targets.\"\n  GUI/MenuMaster/Pause/Grid/Step(Clone)/Check: sprite briefing_check_box_off", pause);
			// A timeScale of 0 shows that the pause stops game time; Resume must bring it back to
			// 1.
			Assert.Equal(0, Time.timeScale);

			// A scene lit by two lightmaps: the map drops them, leaving it rebuilds both
			LightmapSettings.lightmaps = new[] { new LightmapData(), new LightmapData() };
			Assert.Contains("Map/Aircraft: sprite map_aircraft", s.Run("tap Pause.Map", "show"));
			Assert.Empty(LightmapSettings.lightmaps);
			Assert.False(RenderSettings.fog);
			// While the map is open the sun is at intensity 1, not the weather set's value, which
			// comes back on leaving.
			Assert.Equal(1, GameObject.Find("Sun1").light.intensity);
			Assert.Contains("view: Pause", s.Run("tap Map.Back"));
			Assert.True(RenderSettings.fog);
			Assert.Equal(2, LightmapSettings.lightmaps.Length);
			Assert.All(LightmapSettings.lightmaps, Assert.NotNull);
			Assert.Equal(WeatherSet.ActiveWeatherSet.SunIntensity, GameObject.Find("Sun1").light.intensity);

			Assert.Contains("Info/Page2: \"Gear, flaps", s.Run("tap Pause.Info", "tap Info.Next", "show"));
			Assert.Contains("view: Pause", s.Run("tap Info.Back"));
			Assert.Contains("view: InGame", s.Run("tap Pause.Resume"));
			Assert.Equal(1, Time.timeScale);

			s.Run("key T", "wait 0.1");
			// Key T raises timeScale to 5, and tapping AccelTime brings it back to 1.
			Assert.Equal(5, Time.timeScale);
			s.Run("tap InGame.AccelTime");
			Assert.Equal(1, Time.timeScale);

			// Calibrate takes the device's tilt as the rest position and goes on
			s.Run("tilt 0 -0.5 -0.5", "tap InGame.Pause");
			Assert.Contains("view: InGame", s.Run("tap Pause.Calibrate"));
			// The third argument is the precision: -45 must match to 3 decimal places.
			Assert.Equal(-45, InputManager.ActiveInputManager.OffsetPitch, 3);

			string restart = s.Run("tap InGame.Pause", "tap Pause.Restart", "wait 1", "show");
			Assert.Contains("scene: scene1", restart);
			// "time 0.0" means the restart also reset the level's clock.
			Assert.Contains("time 0.0", restart);
		}
	}
}
