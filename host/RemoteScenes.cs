/*
 * Builds the parts for remote play. RemoteViews adds to the menu a network manager, two Settings
 * tab buttons, and the Server and Remote views they open. RemoteLevel builds a level for the
 * remote device. It creates a GUI root with input, state and touch-camera components, and puts a
 * MenuMaster under it. That master's views are loading, start, in-game, pause, replay and end.
 */
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Remote play in the menu: the network manager, kept across scenes; Settings' Server and
		/// Remote buttons and the views they open, the game screen that waits and the remote that finds it.
		/// </summary>
		static void RemoteViews(MenuMaster m)
		{
			// The manager is created only while ActiveNetworkManager is null, so building the menu
			// again adds no second one while one is active.
			if (global::NetworkManager.ActiveNetworkManager == null) Obj("NetworkManager", null, typeof(NetworkManager));
			// The true flag includes inactive objects, which is needed because View leaves the
			// Settings view inactive. If SettingsView has not run, index 0 throws.
			Transform tabs = m.GetComponentsInChildren<MenuViewSettings>(true)[0].transform.Find("Tabs");
			// The click argument "Server" matches the view built below, and "Remote" matches the
			// one after it.
			Button("Server", tabs, "Game screen").onClick.Add(new EventDelegate(m, "LoadView", "Server"));
			Button("Remote", tabs, "Remote").onClick.Add(new EventDelegate(m, "LoadView", "Remote"));

			MenuViewServer server = View<MenuViewServer>("Server", m.transform);
			server.LblText = Label("Text", server.transform);
			Button("Back", server.transform, "Back", server, "Back");

			MenuViewRemote remote = View<MenuViewRemote>("Remote", m.transform);
			remote.LblText = Label("Text", remote.transform);
			Button("Back", remote.transform, "Back", remote, "Back");
		}

		/// <summary>A level on the remote: no world, only the input, the controls and the views that drive the game on the screen.</summary>
		static void RemoteLevel()
		{
			GameObject gui = Obj("GUI", null, typeof(InputManager), typeof(StateManager), typeof(CameraRemoteTouch));
			MenuMaster views = Master("LoadingRemote");
			// The master is moved under the GUI object, so the views hang below it.
			views.transform.parent = gui.transform;

			MenuViewLoadingRemote loading = View<MenuViewLoadingRemote>("LoadingRemote", views.transform);
			loading.Background = Add<UITexture>("Background", loading.transform);
			Label("Text", loading.transform, "Loading...");

			MenuViewStartRemote start = View<MenuViewStartRemote>("StartRemote", views.transform);
			start.Background = Add<UITexture>("Background", start.transform);
			Button("Start", start.transform, "Start", start, "StartLevel");

			MenuViewInGame inGame = View<MenuViewInGame>("InGame", views.transform);
			inGame.BtnView = Add<SingleControlManager>("BtnView", inGame.transform);
			Button("Pause", inGame.transform, "Pause", inGame, "Pause");
			// The slider's onChange calls OnSliderChange on the throttle component of the same
			// object.
			GameObject throttle = Obj("Throttle", inGame.transform, typeof(UISlider), typeof(SingleControlManager_Slider), typeof(GUI_ThrottleSlider_NGUI));
			throttle.GetComponent<UISlider>().onChange.Add(new EventDelegate(throttle.GetComponent<GUI_ThrottleSlider_NGUI>(), "OnSliderChange"));
			// Launch goes to the InputManager on the GUI root, not to a view.
			Button("LaunchButton", inGame.transform, "Launch", gui.GetComponent<InputManager>(), "Launch");

			MenuViewPauseRemote pause = View<MenuViewPauseRemote>("PauseRemote", views.transform);
			pause.Background = Add<UITexture>("Background", pause.transform);
			Button("Resume", pause.transform, "Resume", pause, "Resume");
			pause.GoRestart = Button("Restart", pause.transform, "Restart", pause, "Restart");
			Button("Calibrate", pause.transform, "Calibrate", pause, "Calibrate");
			Button("Exit", pause.transform, "Exit", pause, "Exit");

			MenuViewReplayRemote replay = View<MenuViewReplayRemote>("ReplayRemote", views.transform);
			// Each name here is also the button's caption and the method it calls on the replay
			// view.
			foreach (string b in new[] { "PlayPause", "Restart", "View", "Back" }) Button(b, replay.transform, b, replay, b);

			MenuViewEndRemote end = View<MenuViewEndRemote>("EndRemote", views.transform);
			end.Background = Add<UITexture>("Background", end.transform);
			foreach (string b in new[] { "Replay", "Restart", "Home" }) Button(b, end.transform, b, end, b);
		}
	}
}
