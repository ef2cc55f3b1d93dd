using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>The first scene: the intro view with its sound, which loads the menu when it has played.</summary>
		static void Intro()
		{
			MenuMaster m = Master("Intro");
			MenuViewIntro intro = View<MenuViewIntro>("Intro", m.transform);
			Sound(intro.gameObject, "Audio/intro");
			Label("Title", intro.transform, "CYVAVAN");
		}

		/// <summary>The menu: Home and the views it opens.</summary>
		static void Menu()
		{
			MenuMaster m = Master("Home");
			m.gameObject.AddComponent<StoreManager>();

			MenuView home = View<MenuView>("Home", m.transform);
			Button("Campaign", home.transform, "Campaign");
			Button("Settings", home.transform, "Settings");
			Button("More", home.transform, "More");
			Button("Exit", home.transform, "Exit");

			SettingsView(m.transform);

			MenuViewReset reset = View<MenuViewReset>("Reset", m.transform);
			Label("Question", reset.transform, "Reset all progress and settings?");
			Button("Reset", reset.transform, "Reset");
			Button("Back", reset.transform, "Back");

			MenuViewKeys keys = View<MenuViewKeys>("Keys", m.transform);
			Label("Help", keys.transform, "Arrows or WASD: pitch and roll | Q: throttle mode | Tab: view | Return: pause | T: speed up time");
			Button("Home", keys.transform, "Back");

			MenuViewExit exit = View<MenuViewExit>("Exit", m.transform);
			Label("Question", exit.transform, "Leave the game?");
			Button("Exit", exit.transform, "Exit");
			Button("Back", exit.transform, "Back");
		}

		static void SettingsView(Transform master)
		{
			MenuViewSettings s = View<MenuViewSettings>("Settings", master);
			s.CrossFade = s.gameObject.AddComponent<MenuCrossFade>();
			s.CrossFade.Panel = s.GetComponent<UIPanel>();
			s.Title = Label("Title", s.transform);
			Transform tabs = Obj("Tabs", s.transform).transform;
			foreach (string tab in new[] { "Profile", "System", "Controls", "Audio", "Info" }) Button(tab, tabs, tab);
			Button("Home", s.transform, "Home");
			s.Panels = new List<GameObject>();

			Transform profile = Panel(s, "Profile");
			s.InpPilot = Add<UIInput>("Pilot", profile);
			s.LabelResult = Label("Result", profile);
			s.BtnAchievements = Button("Achievements", profile, "Achievements");
			s.BtnLeaderboards = Button("Leaderboards", profile, "Leaderboards");
			s.SldReset = Slider("ResetProgress", profile, s, "Reset");

			Transform system = Panel(s, "System");
			s.SldQuality = Slider("Quality", system, s, "QualityChanged");
			s.LblQuality = Label("QualityLabel", system);
			s.SldRestore = Slider("RestorePurchases", system, s, "Restore");

			Transform controls = Panel(s, "Controls");
			s.SldSensitivity = Slider("Sensitivity", controls);
			s.Keys = Obj("KeysHelp", controls).gameObject;
			s.SldKeys = Slider("Keys", s.Keys.transform, s, "SetupKeys");

			Transform audio = Panel(s, "Audio");
			s.SldMaster = Slider("Sound", audio);
			s.SldRadio = Slider("Radio", audio);
			s.SldMusic = Slider("Music", audio);
			s.SldMusicVolume = Slider("MusicVolume", audio);

			Transform info = Panel(s, "Info");
			Button("Rate", info, "Rate");
			Button("Web", info, "Web");
			Button("Video", info, "Video");
		}

		static Transform Panel(MenuViewSettings s, string name)
		{
			GameObject p = Obj(name, s.transform);
			s.Panels.Add(p);
			return p.transform;
		}
	}
}
