/*
 * Builds the flight interface for the scene builder. Controls makes each control as a child with a
 * sprite named after it, its SingleControlManager kinds and its script, then hooks the sliders'
 * onChange and the buttons' onClick to methods named by string. LaunchButton does the same for the
 * catapult launch. EndViews builds the Win and End views, the intro message that leads to Win, and
 * the loading screen, storing them on the MenuMaster. Each EventDelegate captures
 * Level.ActiveLevel or InputManager.ActiveInputManager as they stand when the controls are built,
 * not when they are tapped.
 */
using System;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>The player's controls, each registered by its name: sliders, switches, buttons and the warnings.</summary>
		static void Controls(Transform parent)
		{
			// The score label starts at "0".
			GUI_Score_Label score = Obj("Score", parent, typeof(SingleControlManager), typeof(GUI_Score_Label)).GetComponent<GUI_Score_Label>();
			Label("Label", score.transform, "0");

			GUI_ThrottleSlider_NGUI throttle = Control<GUI_ThrottleSlider_NGUI>("Throttle", parent, typeof(SingleControlManager_Slider), typeof(UISlider));
			// The method names are strings looked up on each script, so each must match its
			// script's method: OnSliderChange for the throttle and airbrake, and OnSlideChange for
			// the flaps.
			throttle.GetComponent<UISlider>().onChange.Add(new EventDelegate(throttle, "OnSliderChange"));
			GUI_FlapsSlider_NGUI flaps = Control<GUI_FlapsSlider_NGUI>("Flaps", parent, typeof(SingleControlManager_Slider), typeof(UISlider));
			flaps.GetComponent<UISlider>().onChange.Add(new EventDelegate(flaps, "OnSlideChange"));
			GUI_BrakeSlider_NGUI brake = Control<GUI_BrakeSlider_NGUI>("Airbrake", parent, typeof(SingleControlManager_Slider), typeof(UISlider));
			brake.GetComponent<UISlider>().onChange.Add(new EventDelegate(brake, "OnSliderChange"));

			GUI_Gear_NGUI gear = Control<GUI_Gear_NGUI>("Gear", parent, typeof(SingleControlManager_SwitchGear));
			gear.GearMoving = Sprite("GearMoving", gear.transform, "gear_moving").gameObject;
			gear.GearDown = Sprite("GearDown", gear.transform, "gear_down").gameObject;
			// Both gear state sprites start hidden.
			gear.GearMoving.SetActive(false);
			gear.GearDown.SetActive(false);
			Control<GUI_Gear_WithBrake_NGUI>("GearBrake", parent, typeof(SingleControlManager_Slider_And_Switch));
			// The two rudder buttons share one script and are told apart by Value: -1 for left, 1
			// for right.
			Control<GUI_Rudder_NGUI>("RudderLeft", parent, typeof(SingleControlManager_Button)).Value = -1;
			Control<GUI_Rudder_NGUI>("RudderRight", parent, typeof(SingleControlManager_Button)).Value = 1;
			Control<GUI_Wings_NGUI>("Wings", parent, typeof(SingleControlManager_SwitchWings));
			Control<GUI_Vertical_NGUI>("Vertical", parent, typeof(SingleControlManager_SwitchVertical));
			// The engine's start switch and its fuel cut-off, both on the second engine
			Control<GUI_EngineSwitch>("EngineStart", parent, typeof(SingleControlManager_Slider_And_Switch));
			Control<GUI_FuelSwitch>("FuelCut", parent, typeof(SingleControlManager_Slider_And_Switch));
			// Calibrate is a button with GUI_Calibrate_NGUI added on, not a Control.
			Button("Calibrate", parent, "Calibrate").gameObject.AddComponent<GUI_Calibrate_NGUI>();

			GUI_Fire_NGUI gun = Control<GUI_Fire_NGUI>("FireGun", parent, typeof(SingleControlManager_Button));
			gun.MaxAmmoSpriteValue = 1;
			GUI_Fire_Missile_NGUI missile = Control<GUI_Fire_Missile_NGUI>("FireMissile", parent, typeof(SingleControlManager_Button));
			missile.AmmoSprite = Sprite("Ammo", missile.transform, "ammo_missile");
			missile.MaxAmmoSpriteValue = 1;
			GUI_Fire_Flares_NGUI flares = Control<GUI_Fire_Flares_NGUI>("FireFlares", parent, typeof(SingleControlManager_Button));
			flares.AmmoSprite = Sprite("Ammo", flares.transform, "ammo_flares");
			flares.MaxAmmoSpriteValue = 1;
			// The radar's button picks the next target; its key presses the button
			GUI_Radar_NGUI radar = Control<GUI_Radar_NGUI>("Radar", parent, typeof(SingleControlManager_Button));
			// The Next button calls NextRadarTarget on whichever level is active when Controls
			// runs.
			Button("Next", radar.transform, "Radar").onClick.Add(new EventDelegate(Level.ActiveLevel, "NextRadarTarget"));

			Control<GUIStall>("Stall", parent).GetComponent<UISprite>().spriteName = "stall";
			GUI_Health_NGUI health = Add<GUI_Health_NGUI>("Health", parent);
			health.HealthSprite = Sprite("Bar", health.transform, "health");
		}

		/// <summary>A control: its sprite, its kind of SingleControlManager (if any) and its script.</summary>
		static T Control<T>(string name, Transform parent, params Type[] kind) where T : Component
		{
			// The sprite name is the control's name in lower case, so "FireGun" uses "firegun";
			// the manager kinds are added in the order given, before the script T.
			GameObject g = Obj(name, parent, typeof(UISprite));
			g.GetComponent<UISprite>().spriteName = name.ToLowerInvariant();
			foreach (Type k in kind) g.AddComponent(k);
			return g.AddComponent<T>();
		}

		/// <summary>The launch button, shown while the aircraft waits on the catapult: its tap launches.</summary>
		static void LaunchButton(GameObject button)
		{
			button.AddComponent<SingleControlManager>();
			button.AddComponent<GUI_Launch_NGUI>();
			// The tap calls Launch on the input manager that is active at build time.
			button.AddComponent<UIButton>().onClick.Add(new EventDelegate(InputManager.ActiveInputManager, "Launch"));
			Label("Label", button.transform, "Launch");
		}

		/// <summary>The level's end: Win (the result, typed in, the medals, Next, Restart, Home, Replay) and End (the message of the loss), and the mission's debriefing that leads to Win.</summary>
		static void EndViews(MenuMaster m)
		{
			MenuViewWin win = View<MenuViewWin>("Win", m.transform);
			win.SummaryGo = Obj("Summary", win.transform);
			// The summary starts hidden, and its UIPanel is kept on the view.
			win.SummaryGo.SetActive(false);
			win.SummaryPanel = win.SummaryGo.AddComponent<UIPanel>();
			win.ChallengeResult = Obj("Result", win.SummaryGo.transform);
			// The challenge result's title, value, description and stars are UILabelWriter labels,
			// placed beside the medal sprites and their value labels.
			win.challengerTitle = Writer("Title", win.ChallengeResult.transform);
			win.challengerResult = Writer("Value", win.ChallengeResult.transform);
			win.challengerResultDesc = Writer("Description", win.ChallengeResult.transform);
			win.totalStars = Writer("Stars", win.ChallengeResult.transform);
			ChallengerResultManager medals = Add<ChallengerResultManager>("Medals", win.ChallengeResult.transform);
			medals.Bronze = Sprite("Bronze", medals.transform, "medal_bronze");
			medals.Silver = Sprite("Silver", medals.transform, "medal_silver");
			medals.Gold = Sprite("Gold", medals.transform, "medal_gold");
			medals.BronzeValue = Label("BronzeValue", medals.transform);
			medals.SilverValue = Label("SilverValue", medals.transform);
			medals.GoldValue = Label("GoldValue", medals.transform);
			win.challengerResultManager = medals;
			// The mission's debriefing labels sit beside the challenge's labels under the summary.
			win.MissionResult = Obj("Debriefing", win.SummaryGo.transform);
			win.levelType = Label("Type", win.MissionResult.transform);
			win.levelNumber = Label("Number", win.MissionResult.transform);
			win.missionBoxTitle = Label("BoxTitle", win.MissionResult.transform);
			win.missionDescription = Label("Description", win.MissionResult.transform);
			win.missionTitle = Label("MissionTitle", win.SummaryGo.transform);
			win.BtnNext = Button("Next", win.transform, "Next", win, "Next");
			EndButtons(win, win.transform);

			MenuViewEnd end = View<MenuViewEnd>("End", m.transform);
			Label("Title", end.transform, "Game over");
			end.Message = Label("Message", end.transform);
			// End's buttons are given win too, the same target as Win's own Restart, Home and
			// Replay buttons.
			EndButtons(win, end.transform);

			// The mission's debriefing: the box's title and description typed, then the Win view
			IntroMessage intro = Add<IntroMessage>("IntroMessage", m.transform);
			intro.Message = Obj("Message", intro.transform, typeof(GUIMessageIntro), typeof(AudioSource)).GetComponent<GUIMessageIntro>();
			intro.Message.Label = Label("Text", intro.Message.transform);
			// The message starts hidden, and the MenuMaster keeps the intro's object as
			// IntroMessage.
			intro.Message.gameObject.SetActive(false);
			intro.View = "Win";
			m.IntroMessage = intro.gameObject;
			// Next's loading screen: loads the next box's scene
			m.Loading = Obj("Loading", m.transform, typeof(MenuLoading));
			Label("Text", m.Loading.transform, "Loading...");
			m.Loading.SetActive(false);
		}

		static void EndButtons(MenuViewWin win, Transform parent)
		{
			// Each of the three buttons passes the same word three times to Button, with win as
			// the target.
			foreach (string b in new[] { "Restart", "Home", "Replay" }) Button(b, parent, b, win, b);
		}

		static UILabelWriter Writer(string name, Transform parent)
		{
			// A plain label with a UILabelWriter added to it.
			return Label(name, parent).gameObject.AddComponent<UILabelWriter>();
		}
	}
}
