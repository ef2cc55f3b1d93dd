using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void RegisterLevels()
		{
			for (int i = 1; i <= 5; i++)
			{
				int scenario = i;
				Engine.RegisterScene("scene" + i, () => LevelScene(scenario));
			}
			Engine.RegisterResource("Menu/Manager", ManagerPrefab);
			foreach (string set in new[] { "DAY", "DAWN", "OVERCAST", "NIGHT" })
			{
				string name = set;
				Engine.RegisterResource("WeatherSets/" + name, () => WeatherPrefab(name));
			}
			Engine.RegisterFolder("Audio/", name => new AudioClip(name, 2));
			Engine.RegisterFolder("Audio/Music/", name => new AudioClip(name, 20));
			Engine.RegisterFolder("Scene/", name => new GameObject(name, typeof(ParticleSystem)));
			Engine.RegisterFolder("Explosions/", name => new GameObject(name, typeof(ParticleEmitter)));
			Engine.RegisterResource("Aircrafts/Shared/BlobShadowHD", () => new GameObject("BlobShadowHD", typeof(CharacterShadow)));
			RegisterAircraft();
			RegisterViews();
			RegisterWorld();
		}

		/// <summary>The level class that the selected box names: a mission by its level name, a challenge by its type, a free flight by its index.</summary>
		public static Type LevelClass(PlayBox box)
		{
			switch (box.playBoxType)
			{
				case PlayBox.PlayBoxType.Mission:
					string n = box.levelName;
					return Type.GetType(string.Format("Level{0}_Mission{1}, Game", n.Substring(5, 1), n.Substring(n.Length - 2)));
				case PlayBox.PlayBoxType.Challenge:
					return Type.GetType("Level_" + box.challengerType + ", Game");
				default:
					return new[] { typeof(Level_FreeFlight), typeof(Level_CarrierLanding), typeof(Level_CarrierTakeoff) }[box.index - 1];
			}
		}

		/// <summary>A scenario's scene: sea, sun, cameras, the carrier's route, the targets the levels name, the in-game views and the level.</summary>
		static void LevelScene(int scenario)
		{
			if (Network.isClient)
			{
				RemoteLevel();
				return;
			}
			GameObject ocean = Obj("Ocean", null, typeof(BoxCollider));
			ocean.layer = 15;
			ocean.GetComponent<BoxCollider>().size = new Vector3(40000, 2, 40000);
			ocean.transform.position = new Vector3(0, -1, 0);
			Obj("Sun1", null, typeof(Light)).GetComponent<Light>().type = LightType.Directional;

			GameObject group = Obj("CameraGroup", null, typeof(CameraSmooth), typeof(CameraTouch), typeof(RotateAR2));
			group.GetComponent<CameraSmooth>().enabled = false;
			group.GetComponent<RotateAR2>().enabled = false;
			GameObject main = Obj("MainCamera", group.transform, typeof(Camera));
			Obj("AircraftCamera", main.transform, typeof(Camera));

			Transform route = Obj("TrajectoryCarrier", null).transform;
			foreach (Vector3 p in new[] { Vector3.zero, new Vector3(0, 0, 3000), new Vector3(3000, 0, 3000), new Vector3(3000, 0, 0) })
				Obj("P" + (route.childCount + 1), route).transform.position = p;

			// The places and objects that the levels look up by name.
			Destroyable("WPT1", new Vector3(0, 0, 4000)).RemoveAfter = true;
			Waypoint("WPT2", new Vector3(4000, 300, 4000));
			Waypoint("CHP1", new Vector3(2000, 100, 2000));
			// LND1's runway faces the first point of DEL7's route, which DEL7 takes off for from there in mission 02
			Ground("LND1", new Vector3(-1500, 3.5f, 2500)).eulerAngles = new Vector3(0, 157, 0);
			Ground("LND2", new Vector3(-3000, 3.5f, -2000));
			Ground("ARP1", new Vector3(-5000, 3.5f, 0));
			Ground("RES", new Vector3(-2000, 3.5f, 5000));
			Ground("PLT", new Vector3(2000, 3.5f, 6000));
			Ground("REL", new Vector3(5000, 3.5f, 1000));
			// The SEALs that wait on LND1's ground for the rope
			foreach (float x in new[] { -1520f, -1480f })
			{
				GameObject seal = Obj("Seal", null, typeof(Rigidbody), typeof(SphereCollider), typeof(SealRescue));
				seal.GetComponent<Rigidbody>().isKinematic = true;
				seal.transform.position = new Vector3(x, 1.5f, 2540);
			}
			foreach (string t in new[] { "CRG1", "CRG2", "CRG3", "SUB1", "SUB2" })
				Destroyable(t, new Vector3(1000 * (t[t.Length - 1] - '0'), 0, 5000 + (t[0] - 'A') * 10));
			GameObject del7 = Leader("DEL7", new[] { new Vector3(0, 300, -1000), new Vector3(0, 300, 3000) });
			Transform[] gates = new Transform[4], targets = new Transform[4];
			for (int i = 0; i < 4; i++)
			{
				gates[i] = Obj("GATE" + (i + 1), null, typeof(SphereCollider)).transform;
				gates[i].position = new Vector3(500 * i, 200, 1000 + 1000 * i);
				targets[i] = Destroyable("TGT" + (i + 1), new Vector3(-500 * i, 0, 1500 + 800 * i)).transform;
			}
			GameObject medium = Obj("Medium", null), hard = Obj("Hard", null);
			Destroyable("Enemy2", new Vector3(300, 0, 4200)).transform.parent = medium.transform;
			Destroyable("Enemy3", new Vector3(-300, 0, 4200)).transform.parent = hard.transform;
			medium.SetActive(false);
			hard.SetActive(false);

			GameObject gui = Obj("GUI", null, typeof(InputManager));
			AudioSource radio = Obj("AudioRadio", gui.transform).AddComponent<AudioSource>();
			radio.playOnAwake = false;
			AudioSource background = Obj("BackgroundRadio", radio.transform).AddComponent<AudioSource>();
			background.playOnAwake = false;
			background.loop = true;
			background.clip = (AudioClip)Resources.Load("Audio/radio");
			radio.gameObject.AddComponent<AudioRadio>().BackgroundRadio = background;

			// The level wakes after the input manager and starts before the views open.
			GameObject level = Obj("Level", null);
			Level l = (Level)level.AddComponent(LevelClass(global::Master.SelectedPlayBox));
			l.RandomStart = false;
			l.RandomStartCarrier = false;
			StartPlace(l);
			// The objects the level's own fields point at, by their names.
			foreach (var f in l.GetType().GetFields())
				if (f.FieldType == typeof(GameObject) && GameObject.Find(f.Name) != null) f.SetValue(l, GameObject.Find(f.Name));
			var levelTargets = l.GetType().GetField("Targets");
			if (levelTargets != null) levelTargets.SetValue(l, Array.ConvertAll(l is Level_Slalom ? gates : targets, t => t.gameObject));
			if (l is Level_Mission mission)
			{
				mission.Medium = medium;
				mission.Hard = hard;
			}
			// Target practice carries missiles and flares, as its scene would give them.
			if (l is Level_TrainingDestroy training)
			{
				training.Missiles = 4;
				training.Flares = 10;
			}

			MenuMaster views = Master("InGame");
			views.transform.parent = gui.transform;
			MenuViewInGame inGame = View<MenuViewInGame>("InGame", views.transform);
			inGame.BtnView = Control<SingleControlManager>("BtnView", inGame.transform);
			EndViews(views);
			InGameViews(views.transform, gui, inGame);
			MenuViewInfo info = View<MenuViewInfo>("Info", views.transform);
			string[] pages = {
				"Throttle: the slider or PageUp and PageDown. Pitch and roll: the arrows or WASD.",
				"Gear, flaps, airbrake, wings and vertical mode: their switches and sliders on the panel.",
				"Follow the radar to the target of each step; the messages tell what the step asks.",
				"Gun: Space or the fire button. Missiles: M. Flares against missiles: F. Radar target: R.",
				"Landing: gear down, slow and gentle; on the carrier the hook catches a wire.",
				"Pause: Return. Camera views: Tab or the view button. Time five times faster: T.",
				"Missile warning: an enemy missile is on its way. Drop flares with F or the flares button to lead it away.",
				"Rescue: land in the zone, or hover low and still over it, until the SEALs are on board." };
			for (int i = 1; i <= pages.Length; i++) Label("Page" + i, info.transform, pages[i - 1]);
			foreach (string b in new[] { "Next", "Back" }) Button(b, info.transform, b, info, b);
			World();
		}

		/// <summary>The level's start, as its scene sets it: where the first step wants the aircraft, unless the step places it itself (a takeoff).</summary>
		static void StartPlace(Level l)
		{
			l.StartY = 300;
			l.StartZ = -2000;
			l.StartSpeed = 60;
			l.StartPotenza = 0.6f;
			switch (l)
			{
				case Level1_Mission02 _:
					// Standing on LND1, where the takeoff puts it, the engine idle until the throttle opens;
					// DEL7 parked beside it until the level sends it off
					l.StartSpeed = 0;
					l.StartPotenza = 0;
					Transform lnd1 = GameObject.Find("LND1").transform;
					TrajectoryControllerAircraft del7 = GameObject.Find("DEL7").GetComponent<TrajectoryControllerAircraft>();
					del7.TargetSpeed = 0;
					del7.SetPosition(null, lnd1.TransformPoint(new Vector3(-30, 0, 0)), lnd1.eulerAngles);
					break;
				case Level1_Mission05 _:
					// 1000 behind DEL7, which the level puts at (5410, 1148, 2980) heading -41
					l.StartX = 6066;
					l.StartY = 1148;
					l.StartZ = 2225;
					l.StartRotationY = -41;
					l.StartSpeed = 110;
					break;
				case Level1_Mission06 _:
					// Over the targets: 2000 short of WPT1
					l.StartZ = 2000;
					break;
				case Level_FollowLow _:
					// On DEL7's tail, at its speed
					l.StartZ = -1300;
					l.StartSpeed = 110;
					break;
				case Level_CarrierLanding _:
					// Farther from the carrier than the 3000 of the fly-to step
					l.StartZ = -5000;
					break;
			}
		}

		static TargetTag Tag(GameObject g, bool enemy)
		{
			TargetTag t = g.AddComponent<TargetTag>();
			t.Name = g.name;
			t.IsEnemy = enemy;
			return t;
		}

		static void Waypoint(string name, Vector3 p)
		{
			Obj(name, null).transform.position = p;
		}

		/// <summary>A place to land: its ground is a child named "terrain", as the aircraft knows it, and a landing there is in the place's name.
		/// The place is where an aircraft stands on it (a takeoff starts there): the ground's top is 2.5 under it, out of the sea, long enough ahead to roll on.</summary>
		static Transform Ground(string name, Vector3 p)
		{
			GameObject g = Obj(name, null);
			g.transform.position = p;
			GameObject terrain = Obj("terrain", g.transform, typeof(BoxCollider));
			terrain.GetComponent<BoxCollider>().size = new Vector3(400, 20, 2000);
			terrain.transform.localPosition = new Vector3(0, -12.5f, 500);
			terrain.layer = 15;
			return g.transform;
		}

		static DestroyableElement Destroyable(string name, Vector3 p)
		{
			GameObject g = Obj(name, null, typeof(BoxCollider), typeof(DestroyableElement));
			g.transform.position = p;
			g.GetComponent<BoxCollider>().size = new Vector3(30, 10, 60);
			Tag(g, true);
			return g.GetComponent<DestroyableElement>();
		}

		/// <summary>An aircraft flying its route, the points of "Trajectory" + name; at the last one it stops and tells the level FollowCompleted.</summary>
		static GameObject Leader(string name, Vector3[] route)
		{
			Transform trajectory = Obj("Trajectory" + name, null).transform;
			foreach (Vector3 p in route) Obj("P" + (trajectory.childCount + 1), trajectory).transform.position = p;
			Trigger(trajectory.GetChild(route.Length - 1), name).Message = "FollowCompleted";
			// From the first point on to the next (when a level sends it back there)
			Trigger(trajectory.GetChild(0), name).NextTarget = trajectory.GetChild(1);
			TrajectoryControllerAircraft c = Flying(name, trajectory, 110, typeof(Aircraft2));
			c.SpeedFactor = 1;
			Aircraft2 a = c.GetComponent<Aircraft2>();
			a.GearsGo = new GameObject[0];
			a.Smoke = Obj("Smoke", c.transform, typeof(ParticleSystem));
			return c.gameObject;
		}

		/// <summary>A trigger at a point of a route that the aircraft named takes.</summary>
		static TrajectoryTriggerAircraft2 Trigger(Transform point, string name)
		{
			TrajectoryTriggerAircraft2 t = Obj("Trigger", point, typeof(SphereCollider), typeof(TrajectoryTriggerAircraft2)).GetComponent<TrajectoryTriggerAircraft2>();
			t.GetComponent<SphereCollider>().isTrigger = true;
			t.GetComponent<SphereCollider>().radius = 100;
			t.TriggerColliderName = name;
			return t;
		}

		/// <summary>An aircraft of the kind given (its destroyable part) that flies the trajectory given at the speed given, on the radar as a friend.</summary>
		static TrajectoryControllerAircraft Flying(string name, Transform trajectory, float speed, Type kind)
		{
			GameObject g = Obj(name, null, typeof(Rigidbody), typeof(SphereCollider), kind, typeof(TrajectoryControllerAircraft));
			Obj("Model", g.transform, typeof(MeshRenderer));
			g.GetComponent<SphereCollider>().radius = 10;
			TrajectoryControllerAircraft c = g.GetComponent<TrajectoryControllerAircraft>();
			c.Trajectory = trajectory;
			c.TargetSpeed = speed;
			Tag(g, false);
			return c;
		}

		/// <summary>The in-game interface: messages, the controls, the panel's parts, music.</summary>
		static GameObject ManagerPrefab()
		{
			GameObject g = new GameObject("Manager", typeof(Manager), typeof(ControlPanelManager), typeof(MenuMusic), typeof(AudioSource), typeof(StateManager), typeof(GUITargetMarks), typeof(GUIRadarTargetMarks), typeof(GUIRadarMissileMarks));
			g.GetComponent<AudioSource>().playOnAwake = false;
			Manager m = g.GetComponent<Manager>();
			GameObject message = Obj("GUIMessage", g.transform, typeof(GUIMessage), typeof(AudioSource));
			message.GetComponent<AudioSource>().playOnAwake = false;
			message.GetComponent<AudioSource>().clip = new AudioClip("typing", 0.1f);
			GUIMessage gm = message.GetComponent<GUIMessage>();
			gm.Label = Label("Text", message.transform);
			gm.Background = Add<UISprite>("Background", message.transform);
			gm.Bar = Add<UISprite>("Bar", message.transform);
			m.GUIMessage = message;
			m.ControlsFull = Obj("Controls", g.transform);
			Controls(m.ControlsFull.transform);
			ControlPanelManager panel = g.GetComponent<ControlPanelManager>();
			panel.HUD = Obj("HUD", g.transform);
			panel.HUDNumbers = Obj("HUDNumbers", g.transform);
			panel.ILS = Obj("ILS", g.transform);
			panel.Radar = Obj("Radar", g.transform);
			// The radar: the waypoint's name and its blip
			g.GetComponent<StateManager>().TargetLabel = Label("Target", panel.Radar.transform);
			Obj("Blip", panel.Radar.transform, typeof(MeshRenderer), typeof(GUIRadarTarget));
			panel.LaunchButton = Obj("LaunchButton", g.transform);
			LaunchButton(panel.LaunchButton);
			panel.LaunchButton.SetActive(false);
			return g;
		}

		static GameObject CarrierPrefab()
		{
			GameObject g = new GameObject("CVN", typeof(Rigidbody), typeof(TrajectoryControllerSimple), typeof(Carrier), typeof(ReplayObject));
			g.GetComponent<Rigidbody>().useGravity = false;
			g.GetComponent<Rigidbody>().mass = 100000;
			// The flight deck, as the aircraft knows it, and the zone just above it
			GameObject deck = Obj("ponte", g.transform, typeof(BoxCollider));
			deck.GetComponent<BoxCollider>().size = new Vector3(40, 20, 300);
			deck.transform.localPosition = new Vector3(0, 10, 0);
			deck.layer = 15;
			GameObject over = Obj("over_ponte", g.transform, typeof(BoxCollider));
			over.GetComponent<BoxCollider>().size = new Vector3(40, 1, 300);
			over.GetComponent<BoxCollider>().isTrigger = true;
			over.transform.localPosition = new Vector3(0, 20.5f, 0);
			// The aircraft's origin stands this high over its wheels' contact with the deck
			g.GetComponent<Carrier>().DeckHeight = 22.5f;
			// The catapult, its run ending off the bow
			GameObject catapult = AudioObj("Catapult", g.transform, 3, false);
			catapult.transform.localPosition = new Vector3(0, 22.5f, 50);
			Emitter("Steam", catapult.transform);
			g.GetComponent<Carrier>().Catapult = catapult;
			GameObject car = Obj("CAR", g.transform);
			car.transform.localPosition = new Vector3(0, 20, -100);
			Tag(car, false).HasIflols = true;
			Obj("Iflols", g.transform, typeof(Iflols)).transform.localPosition = new Vector3(-20, 20, -80);
			// The arresting wires across the deck, astern of the landing point
			Carrier carrier = g.GetComponent<Carrier>();
			carrier.Wires = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				carrier.Wires[i] = Obj("cavo" + (i + 1), g.transform, typeof(Rigidbody));
				carrier.Wires[i].GetComponent<Rigidbody>().isKinematic = true;
				carrier.Wires[i].transform.localPosition = new Vector3(0, 20, -125 + 12 * i);
			}
			Obj("Aircrafts", g.transform);
			return g;
		}

		static GameObject WeatherPrefab(string name)
		{
			GameObject g = new GameObject(name, typeof(WeatherSet));
			WeatherSet w = g.GetComponent<WeatherSet>();
			w.Name = name;
			w.WindStrenght = 0.03f;
			w.Lights = name == "NIGHT";
			w.BoatTrailMaterial = new Material { name = "BoatTrail" + name };
			switch (name)
			{
				case "DAY":
					w.AmbientLightColor = new Color(0.5f, 0.5f, 0.55f);
					w.SunColor = new Color(1, 0.96f, 0.88f);
					w.SunIntensity = 0.6f;
					break;
				case "DAWN":
					w.AmbientLightColor = new Color(0.45f, 0.35f, 0.3f);
					w.SunColor = new Color(1, 0.6f, 0.35f);
					w.SunDirection = new Vector3(8, 100, 0);
					w.SunIntensity = 0.4f;
					break;
				case "OVERCAST":
					w.AmbientLightColor = new Color(0.4f, 0.4f, 0.42f);
					w.SunColor = new Color(0.7f, 0.7f, 0.75f);
					w.SunIntensity = 0.3f;
					w.WindDuration = 1;
					w.WindStrenght = 0.06f;
					w.Clouds.CloudsQuantityMin = 30;
					w.Clouds.CloudsQuantityMax = 40;
					w.Clouds.Center = new Vector3(0, 800, 0);
					break;
				case "NIGHT":
					w.AmbientLightColor = new Color(0.08f, 0.08f, 0.15f);
					w.SunColor = new Color(0.5f, 0.55f, 0.8f);
					w.SunDirection = new Vector3(60, 200, 0);
					w.SunIntensity = 0.1f;
					break;
			}
			return g;
		}
	}
}
