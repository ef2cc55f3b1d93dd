// Stand-in for the engine player's core: the scene and resource registry, the frame loop
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnPreCull of cameras, coroutines, Invoke), Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public string method; public float at, rate; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<Object>> resources = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Func<string, Object>> folders = new Dictionary<string, Func<string, Object>>();
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		static float fixedAccumulator;

		internal static bool Loading, BuildingPrefab;
		internal static float levelLoadTime;

		/// <summary>Where the player prints: scene loads, Debug.Log lines, opened addresses.</summary>
		public static TextWriter Out = Console.Out;
		public static string LoadedLevel { get; private set; }
		public static bool QuitRequested { get; internal set; }
		/// <summary>Seconds of unscaled time that one frame lasts.</summary>
		public const float FrameTime = 0.02f;

		public static void Print(string line) { Out.WriteLine(line); }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Func<Object> build) { resources[path] = build; }
		/// <summary>Every path under a folder, such as placeholder sounds under "Audio/": built from the path's last part.</summary>
		public static void RegisterFolder(string folder, Func<string, Object> build) { folders[folder] = build; }

		/// <summary>Empties the player: no objects, time at zero, nothing loaded; the registry stays.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			loaded.Clear();
			toDestroy.Clear();
			pendingLevel = null;
			LoadedLevel = null;
			QuitRequested = false;
			fixedAccumulator = 0;
			Time.Reset();
			Input.Reset();
			Random.seed = 0;
		}

		internal static Object LoadResource(string path)
		{
			if (!loaded.TryGetValue(path, out Object o))
			{
				string folder = path.Contains('/') ? path.Substring(0, path.LastIndexOf('/') + 1) : "";
				if (!resources.TryGetValue(path, out Func<Object> build))
				{
					if (!folders.TryGetValue(folder, out Func<string, Object> make)) return null;
					build = () => make(path.Substring(folder.Length));
				}
				bool was = BuildingPrefab;
				BuildingPrefab = true;
				try { o = build(); }
				finally { BuildingPrefab = was; }
				loaded[path] = o;
			}
			return o;
		}

		/// <summary>Replaces the scene with the registered one, as Application.LoadLevel does at the end of a frame.</summary>
		public static void LoadLevel(string name)
		{
			// An unknown scene name throws here, unlike Unity, whose LoadLevel logs an error and
			// loads nothing.
			if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("No scene " + name);
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keep) DestroyNow(g);
			Loading = true;
			try { build(); }
			finally { Loading = false; }
			LoadedLevel = name;
			levelLoadTime = Time.time;
			Print("scene: " + name);
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (!c.awoken && g.activeInHierarchy) Awaken(c);
			// The index handed to OnLevelWasLoaded is the scene's place among the registered
			// names, unlike Unity, which passes the scene's build-settings index.
			int index = scenes.Keys.ToList().IndexOf(name);
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && g.activeInHierarchy) Call(c, "OnLevelWasLoaded", index);
		}

		internal static void RequestLevel(string name) { pendingLevel = name; }

		internal static void Add(GameObject g) { objects.Add(g); }
		internal static List<GameObject> Live() { return objects.ToList(); }

		internal static void Awaken(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
			if (!c.destroyed && (!(c is Behaviour b) || b.enabled) && c.gameObject.activeInHierarchy) Call(c, "OnEnable", null);
		}

		internal static void ActivationChanged(GameObject g, bool nowActive)
		{
			if (g.prefab || Loading) return;
			foreach (Transform t in g.transform.Subtree(false).ToList())
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (c.destroyed) continue;
					if (nowActive) Awaken(c);
					else if (c.awoken)
					{
						if (!(c is Behaviour b) || b.enabled) Call(c, "OnDisable", null);
						if (c is MonoBehaviour m) m.StopAllCoroutines();
					}
				}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod)
						.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls a message by name, whatever its access, as the engine does; false when there is none.</summary>
		internal static bool Call(Component c, string name, object arg)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg))
				args[0] = Convert.ChangeType(arg, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
			try
			{
				object result = m.Invoke(c, args);
				// Any message that returns an IEnumerator is started as a coroutine here, Update
				// and Awake included, unlike Unity, where only Start and some event messages may
				// be coroutines.
				if (result is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException ex)
			{
				Exception inner = ex.InnerException ?? ex;
				Print("exception: " + inner.GetType().Name + ": " + inner.Message + " in " + c.GetType().Name + "." + name + "\n" + inner.StackTrace);
			}
			return true;
		}

		/// <summary>One frame of FrameTime seconds of unscaled time.</summary>
		public static void Frame()
		{
			Time.BeginFrame(FrameTime);
			Input.BeginFrame();
			Network.Deliver();
			RunStarts();
			fixedAccumulator += FrameTime * Time.timeScale;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.BeginFixed();
				Broadcast("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
				Time.EndFixed();
				RunStarts();
			}
			Broadcast("Update");
			foreach (GameObject g in Live())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour m && !m.destroyed && g.activeInHierarchy)
					{
						foreach (Coroutine co in m.coroutines.ToArray())
							if (Ready(co)) Step(co);
						foreach (Invocation i in m.invokes.ToArray())
							if (Time.time >= i.at && m.invokes.Contains(i))
							{
								if (i.rate > 0) i.at += i.rate; else m.invokes.Remove(i);
								Call(m, i.method, null);
							}
					}
			Broadcast("LateUpdate");
			Broadcast("OnPreCull", g => g.GetComponent<Camera>() is Camera cam && cam.enabled);
			foreach (var d in toDestroy.ToArray())
				if (d.Value <= Time.time)
				{
					toDestroy.Remove(d);
					DestroyNow(d.Key);
				}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>Runs frames for the given seconds of unscaled time, or until the game quits.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0 && !QuitRequested; n--) Frame();
		}

		static void RunStarts()
		{
			foreach (GameObject g in Live())
				foreach (Component c in g.components.ToArray())
					if (!c.started && c.awoken && !c.destroyed && g.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
					{
						c.started = true;
						Call(c, "Start", null);
					}
		}

		static void Broadcast(string message, Func<GameObject, bool> where = null)
		{
			foreach (GameObject g in Live().Where(g => where == null || where(g)))
				foreach (Component c in g.components.ToArray())
					if (c.started && !c.destroyed && g.activeInHierarchy && c is Behaviour b && b.enabled) Call(c, message, null);
		}

		static bool Ready(Coroutine co)
		{
			if (co.done) return false;
			if (co.waitingFor is Coroutine other) return other.done;
			if (co.waitingFor is WWW w) return w.isDone;
			return Time.time >= co.resumeAt && Time.frameCount > co.resumeFrame;
		}

		internal static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.stack.Count == 0)
				{
					co.done = true;
					co.owner.coroutines.Remove(co);
					return;
				}
				IEnumerator e = co.stack.Peek();
				bool moved;
				try { moved = e.MoveNext(); }
				catch (Exception ex)
				{
					Print("exception: " + ex.GetType().Name + ": " + ex.Message + " in coroutine of " + co.owner.GetType().Name + "\n" + ex.StackTrace);
					co.stack.Clear();
					continue;
				}
				if (!moved)
				{
					co.stack.Pop();
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				// Any other yield, such as WaitForFixedUpdate or WaitForEndOfFrame, just resumes
				// next frame in this stub, unlike Unity, which resumes them after the next fixed
				// step or at the end of this frame.
				co.waitingFor = y is Coroutine || y is WWW ? y : null;
				co.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0;
				co.resumeFrame = Time.frameCount;
				return;
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if ((object)obj != null) toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform t in g.transform.Subtree().Reverse().ToList())
				{
					foreach (Component c in t.gameObject.components.ToArray()) Remove(c);
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			}
			else if (obj is Component c && !(obj is Transform))
			{
				Remove(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Remove(Component c)
		{
			if (c.destroyed) return;
			if (c.awoken && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) Call(c, "OnDisable", null);
			if (c.awoken) Call(c, "OnDestroy", null);
			if (c is MonoBehaviour m) { m.StopAllCoroutines(); m.CancelInvoke(); }
			c.destroyed = true;
		}

		/// <summary>Instantiate: a deep copy of the object's hierarchy, its references inside it pointing at the copies.</summary>
		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			bool was = Loading;
			Loading = true;
			GameObject copy;
			try
			{
				copy = CloneTree(src, null, map, pairs);
				copy.transform.localPosition = src.transform.position;
				copy.transform.localRotation = src.transform.rotation;
				copy.name = src.name + "(Clone)";
				foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			}
			finally { Loading = was; }
			if (!copy.prefab && !Loading && copy.activeInHierarchy) ActivationChanged(copy, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(s.name) { tag = s.tag, layer = s.layer };
			g.activeSelfState = s.activeSelfState;
			if (parent != null)
			{
				g.transform.SetParent(parent, false);
				g.transform.localPosition = s.transform.localPosition;
				g.transform.localRotation = s.transform.localRotation;
			}
			g.transform.localScale = s.transform.localScale;
			map[s] = g;
			map[s.transform] = g.transform;
			foreach (Component c in s.components.Skip(1))
			{
				if (c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in s.transform.children.ToArray()) CloneTree(child.gameObject, g.transform, map, pairs);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Every instance field except NonSerialized and readonly ones is copied, private ones
			// included, unlike Unity's Instantiate, which copies only serialized fields and leaves
			// a private field without SerializeField at its initial value.
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is Array a)
			{
				Array c = (Array)a.Clone();
				for (int i = 0; i < c.Length; i++) c.SetValue(CopyValue(c.GetValue(i), map), i);
				return c;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				IList c = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) c.Add(CopyValue(e, map));
				return c;
			}
			// A dictionary gets a new instance with the same entries, its Object values not
			// remapped, unlike Unity, which does not serialize dictionaries and so copies none.
			if (v is IDictionary d && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), d);
			// A serializable class of the scripts (e.g. a button's EventDelegate) is copied, its references remapped
			if (v != null && v.GetType().IsClass && v.GetType().IsSerializable && v.GetType().Assembly != typeof(object).Assembly)
			{
				object c = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly) f.SetValue(c, CopyValue(f.GetValue(v), map));
				return c;
			}
			return v;
		}
	}
}
