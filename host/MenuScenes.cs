/*
 * Builds the intro and menu scenes in code, and registers the prefabs that the menu's lists are
 * built from. Each scene starts with a MenuMaster from Master, and View<T> adds views as hidden
 * children of it. The views are filled with labels, buttons and sliders, and each click is wired
 * by method name through EventDelegate to a view or to the master. Menu must call SettingsView
 * before RemoteViews, because RemoteViews looks up the Settings view's Tabs child to add its
 * buttons there. The Button overload here adds a click handler to the plain Button in Scenes.cs,
 * and KeysButton and two item prefabs also attach UIButtonKeysE.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>The first scene: the intro view with its sound, which loads the menu when it has played.</summary>
		static void Intro()
		{
			// The master's first view is "Intro", the name of the view created on the next line.
			MenuMaster m = Master("Intro");
			MenuViewIntro intro = View<MenuViewIntro>("Intro", m.transform);
			// Sound loads the clip by the "Audio/intro" path, which Register registers as a
			// resource before any scene is built.
			Sound(intro.gameObject, "Audio/intro");
			Label("Title", intro.transform, "Flight");
		}

		/// <summary>The menu: Home and the views it opens.</summary>
		static void Menu()
		{
			// The store manager lives on the master object itself, not on a view.
			MenuMaster m = Master("Home");
			m.gameObject.AddComponent<StoreManager>();

			MenuView home = View<MenuView>("Home", m.transform);
			// Each argument is a view name passed to the master's LoadView, and each one matches a
			// view built below: Campaign in CampaignView, Settings in SettingsView, More and
			// Moregames in MoreViews, and Exit in this method.
			Button("Campaign", home.transform, "Campaign", m, "LoadView", "Campaign");
			Button("Settings", home.transform, "Settings", m, "LoadView", "Settings");
			Button("More", home.transform, "More", m, "LoadView", "More");
			Button("Moregames", home.transform, "More games", m, "LoadView", "Moregames");
			Button("Exit", home.transform, "Exit", m, "LoadView", "Exit");

			// SettingsView must come before RemoteViews, which finds the Settings view's Tabs and
			// adds two buttons to it.
			SettingsView(m.transform);
			RemoteViews(m);
			CampaignView(m.transform);
			MoreViews(m.transform);
			LevelStart(m);

			MenuViewReset reset = View<MenuViewReset>("Reset", m.transform);
			Label("Question", reset.transform, "Reset all progress and settings?");
			Button("Reset", reset.transform, "Reset", reset, "Reset");
			Button("Back", reset.transform, "Back", reset, "Back");

			MenuViewKeys keys = View<MenuViewKeys>("Keys", m.transform);
			Label("Help", keys.transform, "Arrows or WASD: pitch and roll | PageUp, PageDown: throttle | Space: gun | M: missile | F: flare | R: radar target | Q: throttle mode | Tab: view | Return: pause | T: speed up time");
			Button("Home", keys.transform, "Back", keys, "Home");

			MenuViewExit exit = View<MenuViewExit>("Exit", m.transform);
			Label("Question", exit.transform, "Leave the game?");
			Button("Exit", exit.transform, "Exit", exit, "Exit");
			Button("Back", exit.transform, "Back", exit, "Back");
		}

		/// <summary>
		/// The Settings view has one tab button and one panel for each of Profile, System,
		/// Controls, Audio and Info. The panels are added to Panels in the same order as the tabs.
		/// </summary>
		static void SettingsView(Transform master)
		{
			MenuViewSettings s = View<MenuViewSettings>("Settings", master);
			// The cross-fade drives the UIPanel that View put on the same object.
			s.CrossFade = s.gameObject.AddComponent<MenuCrossFade>();
			s.CrossFade.Panel = s.GetComponent<UIPanel>();
			s.Title = Label("Title", s.transform);
			Transform tabs = Obj("Tabs", s.transform).transform;
			// Each tab button calls the method on the view that has the tab's own name, so
			// renaming a tab means renaming that method too.
			foreach (string tab in new[] { "Profile", "System", "Controls", "Audio", "Info" }) Button(tab, tabs, tab, s, tab);
			Button("Home", s.transform, "Home", s, "Home");
			// Panels must exist before the first Panel call below, because Panel adds to it.
			s.Panels = new List<GameObject>();

			Transform profile = Panel(s, "Profile");
			s.InpPilot = Add<UIInput>("Pilot", profile);
			s.LabelResult = Label("Result", profile);
			s.BtnAchievements = Button("Achievements", profile, "Achievements", s, "Achievements");
			s.BtnLeaderboards = Button("Leaderboards", profile, "Leaderboards", s, "Leaderboards");
			s.SldReset = Slider("ResetProgress", profile, s, "Reset");

			Transform system = Panel(s, "System");
			s.SldQuality = Slider("Quality", system, s, "QualityChanged");
			s.LblQuality = Label("QualityLabel", system);
			s.SldRestore = Slider("RestorePurchases", system, s, "Restore");

			Transform controls = Panel(s, "Controls");
			// Without a listener, Slider adds no onChange handler, so this value is only read from
			// the slider.
			s.SldSensitivity = Slider("Sensitivity", controls);
			// The Keys help object sits inside the Controls panel, and the SldKeys slider is its
			// child, so hiding Keys also hides the slider.
			s.Keys = Obj("KeysHelp", controls).gameObject;
			s.SldKeys = Slider("Keys", s.Keys.transform, s, "SetupKeys");

			Transform audio = Panel(s, "Audio");
			s.SldMaster = Slider("Sound", audio);
			s.SldRadio = Slider("Radio", audio);
			s.SldMusic = Slider("Music", audio);
			s.SldMusicVolume = Slider("MusicVolume", audio);

			Transform info = Panel(s, "Info");
			Button("Rate", info, "Rate", s, "Rate");
			Button("Web", info, "Web", s, "Web");
			Button("Video", info, "Video", s, "Video");
		}

		/// <summary>Campaign: the tabs switch the slides of missions, challenges and free flights of the scenario shown.</summary>
		static void CampaignView(Transform master)
		{
			MenuView c = View<MenuView>("Campaign", master);
			UILabel scenario = Label("Scenario", c.transform);
			Transform tabs = Obj("Tabs", c.transform).transform;
			// The tab indices 0, 1 and 2 follow the order of the three tab buttons below. All
			// three slides write the scenario name to the same label.
			SlideScenario missions = Slide<SlideCampaign>("MissionSlide", c, PlayBox.PlayBoxType.Mission, 0, scenario);
			SlideScenario challenges = Slide<SlideChallenges>("ChallengeSlide", c, PlayBox.PlayBoxType.Challenge, 1, scenario);
			// Free flights use the SlideChallenges type and differ from challenges only by their
			// Kind and Tab.
			SlideScenario free = Slide<SlideChallenges>("FreeFlightSlide", c, PlayBox.PlayBoxType.FreeFlight, 2, scenario);
			Button("Missions", tabs, "Missions", missions, "Select");
			Button("Challenges", tabs, "Challenges", challenges, "Select");
			Button("FreeFlights", tabs, "Free flights", free, "Select");
			// Next scenario, and the store button below, call only the missions slide.
			Button("NextScenario", c.transform, "Next scenario", missions, "NextScenario");
			// The chained assignment gives all three slides the same buy button object.
			missions.BtnStore = challenges.BtnStore = free.BtnStore = Button("BuyScenario", c.transform, "Buy this scenario", missions, "Store").gameObject;
			// The master transform passed in is the MenuMaster's own, so GetComponent finds it
			// there.
			Button("Home", c.transform, "Home", master.GetComponent<MenuMaster>(), "LoadView", "Home");
		}

		/// <summary>
		/// Creates a T under the view with its kind, tab and scenario label, plus a child UIGrid.
		/// It returns it as the base SlideScenario.
		/// </summary>
		static SlideScenario Slide<T>(string name, MenuView view, PlayBox.PlayBoxType kind, int tab, UILabel scenario) where T : SlideScenario
		{
			T s = Add<T>(name, view.transform);
			s.Kind = kind;
			s.Tab = tab;
			s.LblScenario = scenario;
			s.Grid = Add<UIGrid>("Grid", s.transform);
			return s;
		}

		/// <summary>More: the store's packs and the more-games list, as panels; and the more-games view of its own.</summary>
		static void MoreViews(Transform master)
		{
			MenuViewMore more = View<MenuViewMore>("More", master);
			more.CrossFade = more.gameObject.AddComponent<MenuCrossFade>();
			more.CrossFade.Panel = more.GetComponent<UIPanel>();
			more.LblAds = Label("Ads", more.transform, "Ads");
			Transform tabs = Obj("Tabs", more.transform).transform;
			// KeysButton returns the GameObject, so these button fields hold objects and not
			// UIButton components.
			more.BtnStore = KeysButton("Store", tabs, "Store", more, "Store");
			more.BtnMore = KeysButton("Games", tabs, "More games", more, "More");
			more.BtnBack = KeysButton("Back", more.transform, "Back", more, "Back");
			// Panels is listed as store, then games, which is the same order as the two tab
			// buttons.
			GameObject store = Obj("Store", more.transform), games = Obj("Moregames", more.transform);
			more.Panels = new List<GameObject> { store, games };
			more.ScrollView = Add<UIScrollView>("ScrollView", store.transform);
			// Obj returns the GameObject that carries the UIGrid, so grid and grid1 are objects,
			// unlike Slide's Grid component.
			more.grid = Obj("Grid", more.ScrollView.transform, typeof(UIGrid));
			more.ScrollView1 = Add<UIScrollView>("ScrollView", games.transform);
			more.grid1 = Obj("Grid", more.ScrollView1.transform, typeof(UIGrid));

			// A separate view named "Moregames", which the Home view's More games button loads.
			MenuViewMoregames list = View<MenuViewMoregames>("Moregames", master);
			list.ScrollView = Add<UIScrollView>("ScrollView", list.transform);
			list.grid = Obj("Grid", list.ScrollView.transform, typeof(UIGrid));
			list.BtnBack = KeysButton("Home", list.transform, "Back", list, "Home");
		}

		static GameObject KeysButton(string name, Transform parent, string caption, MonoBehaviour target, string method)
		{
			UIButton b = Button(name, parent, caption, target, method);
			b.gameObject.AddComponent<UIButtonKeysE>();
			return b.gameObject;
		}

		/// <summary>The selected box's intro message, then the loading screen, which loads its scene.</summary>
		static void LevelStart(MenuMaster m)
		{
			IntroMessage intro = Add<IntroMessage>("IntroMessage", m.transform);
			// The message object carries both GUIMessageIntro and an AudioSource.
			intro.Message = Obj("Message", intro.transform, typeof(GUIMessageIntro), typeof(AudioSource)).GetComponent<GUIMessageIntro>();
			intro.Message.Label = Label("Text", intro.Message.transform);
			// The intro message and the loading screen are built hidden, and the master holds them
			// through IntroMessage and Loading.
			intro.Message.gameObject.SetActive(false);
			m.IntroMessage = intro.gameObject;
			m.Loading = Obj("Loading", m.transform, typeof(MenuLoading));
			Label("Text", m.Loading.transform, "Loading...");
			m.Loading.SetActive(false);
		}

		/// <summary>The prefabs that the menu's lists are built of.</summary>
		static void MenuResources()
		{
			// Each registration stores a factory. Each call builds a new root object, because the
			// parent is null, and returns it.
			Engine.RegisterResource("Menu/MissionItem", () =>
			{
				MissionBox b = Add<MissionBox>("MissionItem", null);
				b.LblNumber = Label("Number", b.transform);
				b.LblTitle = Label("Title", b.transform);
				b.LblDescription = Label("Description", b.transform);
				b.LblScore = Label("Score", b.transform);
				b.LblOnline = Label("Online", b.transform, "Online");
				b.SprLocked = Sprite("Locked", b.transform, "lock");
				b.SprBronze = Sprite("Bronze", b.transform, "medal_bronze");
				b.SprSilver = Sprite("Silver", b.transform, "medal_silver");
				b.SprGold = Sprite("Gold", b.transform, "medal_gold");
				Button("Play", b.transform, "Play", b, "Play");
				return b.gameObject;
			});
			Engine.RegisterResource("Menu/StoreItem", () =>
			{
				StoreBox b = Add<StoreBox>("StoreItem", null);
				b.LblTitle = Label("Title", b.transform);
				b.LblDescription = Label("Description", b.transform);
				Button("Buy", b.transform, "Buy", b, "Buy").gameObject.AddComponent<UIButtonKeysE>();
				return b.gameObject;
			});
			Engine.RegisterResource("Menu/MoreItem", () =>
			{
				MoreBox b = Add<MoreBox>("MoreItem", null);
				b.SprIcon = Sprite("Icon", b.transform, "");
				b.LblTitle = Label("Title", b.transform);
				b.LblText = Label("Text", b.transform);
				Button("Open", b.transform, "Open", b, "Open").gameObject.AddComponent<UIButtonKeysE>();
				return b.gameObject;
			});
		}

		/// <summary>
		/// Builds the button with its caption label, then adds a click delegate to the target's
		/// method, with an optional argument.
		/// </summary>
		static UIButton Button(string name, Transform parent, string caption, MonoBehaviour target, string method, object argument = null)
		{
			UIButton b = Button(name, parent, caption);
			b.onClick.Add(new EventDelegate(target, method, argument));
			return b;
		}

		static UISprite Sprite(string name, Transform parent, string sprite)
		{
			UISprite s = Add<UISprite>(name, parent);
			s.spriteName = sprite;
			return s;
		}

		/// <summary>
		/// Creates the panel under the Settings view and adds it to Panels, which must already have
		/// been set.
		/// </summary>
		static Transform Panel(MenuViewSettings s, string name)
		{
			GameObject p = Obj(name, s.transform);
			s.Panels.Add(p);
			return p.transform;
		}
	}
}
