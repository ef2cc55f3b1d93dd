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
				Add<UISprite>("Check", g.transform).spriteName = "briefing_check_box_off";
				return g;
			});
		}

		/// <summary>The level's Pause and Map views, and the in-game view's calibrate and fire view buttons.</summary>
		static void InGameViews(Transform master, GameObject gui, MenuViewInGame inGame)
		{
			UIEventListener.Get(inGame.BtnView.gameObject).onPress = (go, pressed) => inGame.OnViewPress(pressed);
			Button("Calibrate", inGame.transform, "Calibrate").gameObject.AddComponent<GUI_Calibrate_NGUI>();
			Obj("FireView", inGame.transform, typeof(SingleControlManager), typeof(GUI_FireView_NGUI));

			MenuViewPause pause = View<MenuViewPause>("Pause", master);
			pause.LblDescription = Label("Description", pause.transform);
			pause.LblText = Label("Text", pause.transform);
			pause.Grid = Add<UIGrid>("Grid", pause.transform).transform;
			pause.Background = Add<UITexture>("Background", pause.transform);
			foreach (string b in new[] { "Resume", "Info", "Map", "Restart", "Exit", "Calibrate" }) Button(b, pause.transform, b);

			MenuViewMap map = View<MenuViewMap>("Map", master);
			GameObject mapCamera = Obj("MapCamera", null, typeof(Camera), typeof(CameraAspect));
			mapCamera.transform.position = new Vector3(0, 8000, 0);
			mapCamera.transform.eulerAngles = new Vector3(90, 0, 0);
			mapCamera.SetActive(false);
			map.MapCamera = mapCamera.transform;
			map.SpriteAircraft = Sprite("Aircraft", map.transform, "map_aircraft");
			Button("Back", map.transform, "Back");
			Button("Resume", map.transform, "Resume");

			View<MenuView>("Replay", master);
		}
	}
}
