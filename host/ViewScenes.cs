/*
 * Builds parts of a level. RegisterViews registers the Menu/Step row prefab. InGameViews adds
 * controls to the in-game view and builds the Pause, Map and Replay views under the given master.
 * It also adds a sun, ocean water and three fixed replay cameras. InGameViews needs an object
 * named Ocean already in the scene, and an in-game view whose BtnView is set.
 */
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>The briefing row that the Pause view lists for each step: its text and its check box.</summary>
		static void RegisterViews()
		{
			Engine.RegisterResource("Menu/Step", () =>
			{
				GameObject g = new GameObject("Step");
				Label("Text", g.transform);
				// Every new row starts with its check sprite set to the off box.
				Add<UISprite>("Check", g.transform).spriteName = "briefing_check_box_off";
				return g;
			});
		}

		/// <summary>The level's Pause, Map and Replay views, the in-game view's calibrate and fire view buttons, and the replay's fixed cameras.</summary>
		static void InGameViews(Transform master, GameObject gui, MenuViewInGame inGame)
		{
			gui.AddComponent<UIRoot>();
			// The onPress handler is assigned, not added, so it replaces any earlier one, and it
			// forwards only the pressed flag.
			UIEventListener.Get(inGame.BtnView.gameObject).onPress = (go, pressed) => inGame.OnViewPress(pressed);
			Button("Calibrate", inGame.transform, "Calibrate").gameObject.AddComponent<GUI_Calibrate_NGUI>();
			Control<GUI_FireView_NGUI>("FireView", inGame.transform, typeof(SingleControlManager));
			Button("Pause", inGame.transform, "Pause", inGame, "Pause");

			MenuViewPause pause = View<MenuViewPause>("Pause", master);
			pause.LblDescription = Label("Description", pause.transform);
			pause.LblText = Label("Text", pause.transform);
			// Grid keeps the grid's transform, not the UIGrid component.
			pause.Grid = Add<UIGrid>("Grid", pause.transform).transform;
			pause.Background = Add<UITexture>("Background", pause.transform);
			foreach (string b in new[] { "Resume", "Info", "Map", "Restart", "Exit", "Calibrate" }) Button(b, pause.transform, b, pause, b);

			MenuViewMap map = View<MenuViewMap>("Map", master);
			GameObject mapCamera = Obj("MapCamera", null, typeof(Camera), typeof(CameraAspect));
			// The camera sits 8000 units above the origin and is pitched 90 degrees about X, so it
			// looks straight down.
			mapCamera.transform.position = new Vector3(0, 8000, 0);
			mapCamera.transform.eulerAngles = new Vector3(90, 0, 0);
			mapCamera.SetActive(false);
			map.MapCamera = mapCamera.transform;
			map.SpriteAircraft = Sprite("Aircraft", map.transform, "map_aircraft");
			Button("Back", map.transform, "Back", map, "Back");
			Button("Resume", map.transform, "Resume", map, "Resume");

			MenuViewReplay replay = View<MenuViewReplay>("Replay", master);
			replay.CameraTitle = Label("Camera", replay.transform, "FOLLOW");
			replay.ThumbReplay = Sprite("Thumb", replay.transform, "replay_thumb").transform;
			replay.BtnRecStart = Button("RecStart", replay.transform, "Record", replay, "RecStart").gameObject;
			replay.BtnRecStop = Button("RecStop", replay.transform, "Stop", replay, "RecStop").gameObject;
			foreach (string b in new[] { "PlayPause", "Restart", "View", "Back" }) Button(b, replay.transform, b, replay, b);

			// The replay's fixed cameras, off until the replay picks one; the light it switches after each pick; the sea it moves.
			Obj("Sun", null, typeof(Light));
			// GameObject.Find returns null if no Ocean object exists, and this line then throws.
			GameObject.Find("Ocean").AddComponent<MeshRenderer>().gameObject.AddComponent<CyvavanWater>();
			ReplayCam("Tower", new Vector3(150, 40, -1000), true);
			ReplayCam("Chase", new Vector3(100, 500, -1800), false);
			ReplayCam("Deck", new Vector3(-40, 25, 0), false);
		}

		/// <summary>
		/// The camera's display name is the upper-case name, for example "Tower" becomes "TOWER".
		/// The important flag sets both Important and AlwaysInclude, and every camera starts
		/// disabled.
		/// </summary>
		static void ReplayCam(string name, Vector3 p, bool important)
		{
			ReplayCamera c = Add<ReplayCamera>("ReplayCamera" + name, null);
			c.transform.position = p;
			c.ReplayCameraName = name.ToUpper();
			c.Important = important;
			c.AlwaysInclude = important;
			c.enabled = false;
		}
	}
}
