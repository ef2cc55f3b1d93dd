using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>The aircraft and the carrier that the level loads, with their world's parts: the aircraft's dust and wheel smoke, the carrier's trail and lights.</summary>
		static void RegisterWorld()
		{
			Engine.RegisterResource("Aircrafts/SH60B/Aircraft", () => AircraftEffects(AircraftPrefab()));
			Engine.RegisterResource("Carriers/CVN", () => CarrierWorld(CarrierPrefab()));
		}

		static GameObject AircraftEffects(GameObject aircraft)
		{
			Obj("VerticalDust", aircraft.transform, typeof(ParticleSystem), typeof(VerticalDust)).GetComponent<ParticleSystem>().playOnAwake = false;
			foreach (Wheel w in aircraft.GetComponentsInChildren<Wheel>())
			{
				w.gameObject.AddComponent<WheelSmoke>();
				Emitter("Smoke", w.transform);
			}
			return aircraft;
		}

		static GameObject CarrierWorld(GameObject carrier)
		{
			GameObject trail = Obj("BoatTrail", carrier.transform, typeof(ParticleEmitter), typeof(ParticleRenderer));
			trail.tag = "BoatTrail";
			trail.transform.localPosition = new Vector3(0, 0, -160);
			// The mast's lights: lit only when the weather set has lights, blinking.
			GameObject lights = Obj("MastLights", carrier.transform, typeof(TimeLights));
			lights.tag = "LandingLights";
			lights.transform.localPosition = new Vector3(15, 60, 0);
			Obj("Lights", lights.transform, typeof(Light));
			return carrier;
		}

		/// <summary>The level scene's world: the main camera's shadow distance, traffic on its route, a ship under way, the blurred pause background, a screen element.</summary>
		static void World()
		{
			GameObject camera = GameObject.Find("CameraGroup/MainCamera");
			camera.AddComponent<ShadowsQualityCameraCarrier>();
			Traffic("Traffic1", new[] { new Vector3(-3000, 800, -1500), new Vector3(-3000, 800, 0), new Vector3(-1500, 800, 0), new Vector3(-1500, 800, -1500) });
			GameObject ship = Obj("Tanker", null, typeof(BoxCollider), typeof(TranslateController), typeof(ProItem));
			ship.transform.position = new Vector3(-3000, 0, -3000);
			ship.GetComponent<BoxCollider>().size = new Vector3(30, 20, 200);
			ship.GetComponent<TranslateController>().Speed = new Vector3(0, 0, 8);

			GameObject pause = GameObject.Find("MenuMaster").transform.Find("Pause").gameObject;
			ScreenBlurBase blur = pause.transform.Find("Background").gameObject.AddComponent<ScreenBlurBase>();
			blur.sourceCamera = camera.GetComponent<Camera>();
			blur.AtEndTargetObject = pause;
			blur.AtEndTargetMessage = "endblur";
			AnElement compass = Obj("Compass", GameObject.Find("GUI").transform, typeof(AnElement)).GetComponent<AnElement>();
			compass.Align = eAnControlAlign.RIGHT;
			compass.VAlign = eAnControlVAlign.TOP;
			compass.ScaleFactor = 0.2f;
		}

		/// <summary>An aircraft flying round its route: at each point a trigger sends it on to the next one.</summary>
		static GameObject Traffic(string name, Vector3[] route)
		{
			Transform trajectory = Obj("Trajectory" + name, null).transform;
			for (int i = 0; i < route.Length; i++) Obj("P" + (i + 1), trajectory).transform.position = route[i];
			for (int i = 0; i < route.Length; i++)
			{
				TrajectoryTriggerAircraft2 t = Trigger(trajectory.GetChild(i), name);
				t.NextTarget = trajectory.GetChild((i + 1) % route.Length);
				t.RotationSpeed = 5;
			}
			// Traffic, not the lead: shot down, it explodes and is gone, and the level goes on
			TrajectoryControllerAircraft c = Flying(name, trajectory, 100, typeof(DestroyableElement));
			c.RotationSpeed = 5;
			c.GetComponent<DestroyableElement>().ExplosionName = "Explosion";
			c.GetComponent<DestroyableElement>().RemoveAfter = true;
			return c.gameObject;
		}

		/// <summary>The start's line on the world: the weather set and its effects, the carrier and the traffic on their routes, the aircraft's dust and wheel smoke.</summary>
		public static string WorldLine()
		{
			WeatherSet w = WeatherSet.ActiveWeatherSet;
			string effects = string.Join("", new[] { "Rain", "Snow", "Storm" }.Where(e => GameObject.Find(e + "(Clone)") != null).Select(e => ", " + e.ToLower()));
			int clouds = UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => ((Transform)t).name == "Cloud(Clone)");
			string line = string.Format(CultureInfo.InvariantCulture, "world: {0}, lights {1}{2}, {3} clouds, wind {4:0.0} from {5:0}", w.Name, w.Lights ? "on" : "off", effects, clouds, w.Wind, w.WindDirection);
			Vector3 a = Level.ActiveLevel.ActiveAircraft.transform.position;
			line += string.Format(CultureInfo.InvariantCulture, "; aircraft {0:0},{1:0},{2:0}", a.x, a.y, a.z);
			foreach (TrajectoryControllerSimple t in UnityEngine.Object.FindObjectsOfType(typeof(TrajectoryControllerSimple)))
			{
				Vector3 p = t.transform.position;
				bool down = t.GetComponent<DestroyableElement>() != null && t.GetComponent<DestroyableElement>().Destroyed;
				line += string.Format(CultureInfo.InvariantCulture, "; {0} {1:0},{2:0},{3:0} to {4}{5}", t.name, p.x, p.y, p.z, t.NextTarget == null ? "none" : t.NextTarget.name, down ? ", shot down" : "");
			}
			VerticalDust dust = UnityEngine.Object.FindObjectsOfType(typeof(VerticalDust)).Cast<VerticalDust>().FirstOrDefault();
			if (dust != null && dust.particleSystem.isPlaying) line += string.Format(CultureInfo.InvariantCulture, "; dust at {0:0.0}", dust.transform.position.y);
			if (UnityEngine.Object.FindObjectsOfType(typeof(WheelSmoke)).Any(s => ((WheelSmoke)s).GetComponentInChildren<ParticleEmitter>().emit)) line += "; wheel smoke";
			return line;
		}
	}
}
