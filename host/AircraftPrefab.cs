/*
 * Builds in code the aircraft objects that the flight scenes use. RegisterAircraft registers two
 * named factories with Engine: a shadow with a main projector and a low-detail projector, and a
 * cockpit with refuel and instrument parts. AircraftPrefab assembles the player's helicopter and
 * fills each reference field of its Aircraft_MH60 with the child made for it. Emitter, WheelObj
 * and AudioObj build the repeated parts the same way each time: emitters start with emit off,
 * wheels carry a "Mesh" child, and audio sources get a clip of a set length and don't play on
 * awake.
 */
using System;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>The shadow and the cockpit of the aircraft the missions fly.</summary>
		static void RegisterAircraft()
		{
			Engine.RegisterResource("Aircrafts/SH60B/Shadow", () =>
			{
				// A projector, off unless the detail level wants it, with a low detail one under it
				GameObject g = new GameObject("Shadow", typeof(Projector), typeof(ShadowFollow));
				g.GetComponent<Projector>().enabled = false;
				g.GetComponent<ShadowFollow>().LowShadowProjector = Add<Projector>("LowShadow", g.transform);
				return g;
			});
			// The cockpit is a bare root with a Refuel mesh child and an Instruments child that
			// carries CockpitOrientation.
			Engine.RegisterResource("Aircrafts/SH60B/Cockpit", () =>
			{
				GameObject g = new GameObject("Cockpit");
				Obj("Refuel", g.transform, typeof(MeshRenderer));
				Obj("Instruments", g.transform, typeof(CockpitOrientation));
				return g;
			});
		}

		static GameObject AircraftPrefab()
		{
			// A rigidbody with a mass of 3000 and an angular drag of 0.5; every part below is a
			// child of this root, so it moves with the body.
			GameObject g = new GameObject("Aircraft", typeof(Rigidbody), typeof(Aircraft_MH60));
			g.GetComponent<Rigidbody>().mass = 3000;
			g.GetComponent<Rigidbody>().angularDrag = 0.5f;
			Aircraft_MH60 a = g.GetComponent<Aircraft_MH60>();
			Transform t = g.transform;
			a.goModel = Obj("Model", t, typeof(MeshRenderer));
			a.goModelDestroyed = Obj("ModelDestroyed", t, typeof(MeshRenderer));
			// Only the intact model shows at first; the "On" ground collision mesh stays active
			// but unrendered.
			a.goModelDestroyed.SetActive(false);
			a.goGroundCollision = Obj("GroundCollision", t, typeof(MeshRenderer));
			a.goGroundCollisionOn = Obj("GroundCollisionOn", t, typeof(MeshRenderer));
			a.goGroundCollisionOn.GetComponent<MeshRenderer>().enabled = false;
			a.goExplosion = Obj("Explosion", t);
			foreach (string p in new[] { "Fire", "Smoke" }) Emitter(p, a.goExplosion.transform);
			a.goSplash = Emitter("Splash", t).gameObject;
			a.goSmokeLaunch = Emitter("SmokeLaunch", t).gameObject;
			// The front wheel sits 4 ahead, and the main wheels 1.5 to each side and 1 behind, all
			// 2 below the origin.
			a.goWheelFront = WheelObj("WheelFront", t, new Vector3(0, -2, 4));
			a.goWheelLeft = WheelObj("WheelLeft", t, new Vector3(-1.5f, -2, -1));
			a.goWheelRight = WheelObj("WheelRight", t, new Vector3(1.5f, -2, -1));
			// Found by the name that WheelObj gives its child; renaming that child leaves Find
			// with nothing, and this line fails.
			a.goWheelMeshFront = a.goWheelFront.transform.Find("Mesh").gameObject;
			a.goAudioTurbina = AudioObj("AudioTurbina", t, 4, true);
			a.goAudioAlarm = AudioObj("AudioAlarm", t, 1, true);
			a.goAudioAlarm2 = AudioObj("AudioAlarm2", t, 1, false);
			a.goAudioCrash = AudioObj("AudioCrash", t, 2, false);
			a.goAudioExplosion = AudioObj("AudioExplosion", t, 3, false);
			a.goAudioGear = AudioObj("AudioGear", t, 2, false);
			a.goAudioSkid = AudioObj("AudioSkid", t, 1, false);
			// Both arrays hold two entries, one per loop pass: Engine1 and Engine2, each a looping
			// source with a clip of length 4 and its own EngineManager.
			a.goEngineManager = new EngineManager[2];
			a.goEngines = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				a.goEngines[i] = AudioObj("Engine" + (i + 1), t, 4, true);
				a.goEngineManager[i] = a.goEngines[i].AddComponent<EngineManager>();
			}
			a.MachineGun = AudioObj("MachineGun", t, 0.5f, true).AddComponent<MachineGun>();
			a.AircraftMissiles = AudioObj("Missiles", t, 2, false).AddComponent<MissileLauncher>();
			GameObject flares = AudioObj("Flares", t, 1, false);
			flares.AddComponent<ParticleEmitter>().emit = false;
			a.AircraftFlares = flares.AddComponent<FlareLauncher>();
			Obj("LandingLights", t, typeof(Light));
			Obj("GunCamera", t, typeof(AircraftCamera1)).transform.localPosition = new Vector3(0, -1, 3);
			// The pilot's seat, and the look that a drag turns
			GameObject cockpit = Obj("CockpitCamera", t, typeof(CameraCockpitTouch));
			cockpit.transform.localPosition = new Vector3(0, 0.5f, 2);
			Obj("innercockpitcamera", cockpit.transform, typeof(Camera));
			// The rescue rope: points hanging under the winch, each one catching what it touches.
			Rope rope = Obj("Rope", t, typeof(Rope)).GetComponent<Rope>();
			rope.transform.localPosition = new Vector3(0, -1, 0);
			// Six trigger spheres hang in a column, with point i placed SegmentLength times i
			// below the rope's origin; with a SegmentLength of 2, point 0 sits at the origin and
			// point 5 sits 10 below it.
			rope.RopePoints = new Transform[6];
			for (int i = 0; i < rope.RopePoints.Length; i++)
			{
				GameObject p = Obj("RopePoint" + i, rope.transform, typeof(SphereCollider), typeof(RopeSegment));
				p.GetComponent<SphereCollider>().isTrigger = true;
				p.transform.localPosition = new Vector3(0, -rope.SegmentLength * i, 0);
				rope.RopePoints[i] = p.transform;
			}
			a.Rope = rope;
			return g;
		}

		static ParticleEmitter Emitter(string name, Transform parent)
		{
			ParticleEmitter e = Add<ParticleEmitter>(name, parent);
			e.emit = false;
			return e;
		}

		static GameObject WheelObj(string name, Transform parent, Vector3 position)
		{
			GameObject w = Obj(name, parent, typeof(WheelCollider), typeof(Wheel));
			w.transform.localPosition = position;
			Obj("Mesh", w.transform, typeof(MeshRenderer));
			return w;
		}

		/// <summary>
		/// The clip is named after the object and has the given length; playOnAwake is off, so it
		/// sounds only when code plays it.
		/// </summary>
		static GameObject AudioObj(string name, Transform parent, float length, bool loop)
		{
			GameObject g = Obj(name, parent);
			AudioSource s = g.AddComponent<AudioSource>();
			s.clip = new AudioClip(name, length);
			s.loop = loop;
			s.playOnAwake = false;
			return g;
		}
	}
}
