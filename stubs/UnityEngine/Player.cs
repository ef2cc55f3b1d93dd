// Stand-in for the engine player's services: Time, Application, Debug, PlayerPrefs, Resources,
// Screen, Handheld, QualitySettings, RenderSettings, LightmapSettings and the attributes scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float frameTime, scaledDelta;
		static bool inFixed;
		public static float time { get; private set; }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : scaledDelta; } }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeSinceLevelLoad { get { return time - Engine.levelLoadTime; } }
		public static int frameCount { get; private set; }
		public static float fixedTime { get; private set; }

		internal static void Reset()
		{
			time = frameTime = scaledDelta = realtimeSinceStartup = unscaledDeltaTime = fixedTime = 0;
			frameCount = 0;
			timeScale = 1;
			inFixed = false;
		}

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			realtimeSinceStartup += dt;
			scaledDelta = dt * timeScale;
			frameTime += scaledDelta;
			time = frameTime;
		}

		internal static void BeginFixed() { inFixed = true; fixedTime += fixedDeltaTime; time = fixedTime; }
		internal static void EndFixed() { inFixed = false; time = frameTime; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { LinuxPlayer }

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.LoadedLevel; } }
		/// <summary>
		/// Reachability is always NotReachable and platform is always LinuxPlayer, the only value
		/// this enum has; Unity reports the real network state and the platform it runs on.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		/// <summary>
		/// This only prints and sets Engine.QuitRequested, while Unity's Quit closes the player.
		/// </summary>
		public static void Quit() { Engine.Print("quit"); Engine.QuitRequested = true; }
		/// <summary>
		/// This only prints the URL, while Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("url: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
		public static void LogWarning(object message) { Engine.Print("warning: " + message); }
		public static void LogError(object message) { Engine.Print("error: " + message); }
	}

	/// <summary>Kept in a file, one "key TAB type TAB value" a line, written at each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		/// <summary>The file the values live in; a test points it at a folder of its own.</summary>
		public static string FilePath
		{
			get { return file ??= Environment.GetEnvironmentVariable("GAME_PREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".flightgame", "prefs.txt"); }
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] p = line.Split('\t');
							if (p.Length == 3) values[p[0]] = p[1] + "\t" + p[2].Replace("\\n", "\n");
						}
				}
				return values;
			}
		}

		static string Get(string key, string type)
		{
			return Values.TryGetValue(key, out string v) && v.StartsWith(type + "\t") ? v.Substring(type.Length + 1) : null;
		}

		/// <summary>
		/// Each set rewrites the whole file at once, where Unity keeps changes in memory until Save
		/// or quit.
		/// </summary>
		static void Set(string key, string type, string value)
		{
			Values[key] = type + "\t" + value;
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value.Replace("\n", "\\n")));
		}

		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, "string") ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "string", value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.LoadResource(path); }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		/// <summary>
		/// The size is a fixed 1024 by 768 whatever the window, where Unity reports the real screen
		/// or window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout;
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	/// <summary>The device's activity indicator: there is no device, so it shows nothing.</summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}

	public static class QualitySettings
	{
		static int level;
		public static float shadowDistance = 60;
		public static int GetQualityLevel() { return level; }
		/// <summary>
		/// This only stores the index; Unity also applies that level's settings, such as
		/// shadowDistance, which stays unchanged here.
		/// </summary>
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar;
		public Texture2D lightmapNear;
	}

	public static class LightmapSettings
	{
		static LightmapData[] maps = new LightmapData[0];
		/// <summary>Null clears them: the engine gives back an empty array.</summary>
		public static LightmapData[] lightmaps { get { return maps; } set { maps = value ?? new LightmapData[0]; } }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
