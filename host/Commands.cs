/*
 * Drives the running game from text lines. Begin points the engine's output and the saved
 * settings, resets the engine, registers the scenes and loads the first one. Run parses a line and
 * acts on the live scene by sending messages, setting widget values or faking input, then advances
 * one frame. Frames steps the engine and prints each newly opened menu view, tracking it in
 * lastView. Show also uses lastView when it prints the scene, the level and aircraft state, and
 * every enabled widget by its path.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>The start's commands (README): each runs against the live scene, then the game runs on.</summary>
	public class Commands
	{
		readonly TextWriter output;
		/// <summary>
		/// The last view seen after a frame; a view is printed only when it differs from this one.
		/// </summary>
		MenuView lastView;

		public bool Ended { get { return Engine.QuitRequested; } }

		Commands(TextWriter output) { this.output = output; }

		/// <summary>Registers the scenes and resources, points the saved settings at prefsFile (when given) and loads the first scene.</summary>
		public static Commands Begin(TextWriter output, string prefsFile)
		{
			Engine.Out = output;
			if (prefsFile != null) PlayerPrefs.FilePath = prefsFile;
			Engine.Reset();
			Scenes.Register();
			Commands c = new Commands(output);
			Engine.LoadLevel(Scenes.First);
			return c;
		}

		/// <summary>Runs one command line; unknown commands, and mistyped ones (a word missing or wrong), are reported and ignored.</summary>
		public void Run(string line)
		{
			// Only the exceptions that a mistyped line produces are caught: a missing word gives
			// IndexOutOfRangeException, a bad number gives FormatException, and an unknown key
			// name gives ArgumentException; anything else propagates to the caller.
			try
			{
				Command(line);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException || e is InvalidCastException)
			{
				output.WriteLine("bad command: " + line);
			}
		}

		void Command(string line)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # do nothing and run no frame.
			if (words.Length == 0 || words[0].StartsWith("#")) return;
			string rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0])
			{
				case "wait":
					// Seconds become whole frames: with a FrameTime of 0.02, "wait 1" runs 50
					// frames. It returns here, so no extra frame follows.
					Frames((int)Math.Round(Number(words[1]) / Engine.FrameTime));
					return;
				case "show":
					Show();
					return;
				case "quit":
					Application.Quit();
					return;
				case "tap":
					// The word is an object path, a dot, then a method: "Win/Next.OnClick" finds
					// Win/Next and sends OnClick, with any further words joined as its argument. A
					// word without a dot makes Substring throw, which is reported as a bad
					// command.
					string target = words[1].Substring(0, words[1].LastIndexOf('.'));
					GameObject tapped = Find(target);
					if (tapped != null && !Reachable(tapped))
					{
						output.WriteLine("disabled: " + target);
						return;
					}
					// If the object isn't found, nothing is sent, but the frame below still runs.
					tapped?.SendMessage(words[1].Substring(target.Length + 1), words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
					break;
				case "press":
				case "release":
					Find(words[1])?.SendMessage("OnPress", words[0] == "press");
					break;
				case "slide":
					UISlider slider = Component<UISlider>(words[1]);
					if (slider != null) slider.value = Number(words[2]);
					break;
				case "type":
					UIInput input = Component<UIInput>(words[1]);
					// The text is taken from rest, so spaces survive: "type Name hello world" sets
					// "hello world".
					if (input != null) input.value = rest.Substring(words[1].Length).Trim();
					break;
				case "key":
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
					// A third word of "down" holds the key, and any other third word releases it;
					// with no third word, the key is tapped.
					if (words.Length > 2) Input.SetKey(key, words[2] == "down");
					else Input.Tap(key);
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
					break;
				case "pointer":
					Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
					break;
				default:
					output.WriteLine("unknown command: " + line);
					return;
			}
			// Each command that reaches here advances one frame, so its effect takes hold before
			// the next line.
			Frames(1);
		}

		/// <summary>
		/// Parsed with the invariant culture, so "0.5" reads the same under any locale.
		/// </summary>
		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		GameObject Find(string name)
		{
			GameObject g = GameObject.Find(name);
			if (g == null) output.WriteLine("no active object " + name);
			return g;
		}

		/// <summary>A tap reaches an object only through its button: not when that button, or a box's (a locked box), is disabled.</summary>
		static bool Reachable(GameObject g)
		{
			// A box's button is looked for among its children, and any other object's button on
			// the object itself; with no button, the tap goes through.
			UIButton b = g.GetComponent<BaseBox>() != null ? g.GetComponentInChildren<UIButton>() : g.GetComponent<UIButton>();
			return b == null || b.isEnabled;
		}

		T Component<T>(string name) where T : Component
		{
			GameObject g = Find(name);
			return g == null ? null : g.GetComponent<T>() ?? g.GetComponentInChildren<T>();
		}

		/// <summary>Runs frames, printing each view that opens.</summary>
		public void Frames(int n)
		{
			for (int i = 0; i < n && !Engine.QuitRequested; i++)
			{
				Engine.Frame();
				WatchView();
			}
		}

		void WatchView()
		{
			// With no MenuMaster the view is null, so lastView clears and the next view that opens
			// is printed again.
			MenuView view = MenuMaster.instance != null ? MenuMaster.instance.ActiveMenuView : null;
			if (view != null && view != lastView) output.WriteLine("view: " + view.name);
			lastView = view;
		}

		/// <summary>What the screen shows: the scene, the open view, and each visible label, slider, input, sprite and button.</summary>
		public void Show()
		{
			output.WriteLine("scene: " + Application.loadedLevelName);
			if (lastView != null) output.WriteLine("view: " + lastView.name);
			Level level = Level.ActiveLevel;
			if (level != null && level.ActiveAircraft != null && Application.loadedLevelName.StartsWith("scene"))
			{
				Aircraft a = level.ActiveAircraft;
				output.WriteLine(string.Format(CultureInfo.InvariantCulture, "level: {0} {1}, step {2} {3}, time {4:0.0}, score {5}", level.GetType().Name, Master.GameState, level.CurrentStepIndex, level.CurrentStep == null ? "none" : level.CurrentStep.GetType().Name, level.LevelTime, level.Score));
				// The format indices run out of argument order: airbrake, wings and the vertical
				// flag come from the last three arguments, so adding an argument means checking
				// every index.
				output.WriteLine(string.Format(CultureInfo.InvariantCulture, "aircraft: {0}, speed {1:0}, altitude {2:0}, power {3:0.00}, gear {4}, flaps {5:0}, airbrake {9:0.00}, wings {10:0}, fuel {6:0}, health {7:0}{11}{8}", a.Stato, a.Velocita, a.Altitude, InputManager.ActiveInputManager.Potenza, a.LandingGearState, a.Flaps, a.FuelLeft, a.Health, a.Stallo ? ", stall" : "", a.AirBrake, a.WingsAngle, a.Vertical ? ", vertical" : ""));
				Vector3 c = (level.CockpitCamera.activeInHierarchy ? level.CockpitCamera.GetComponentInChildren<Camera>() : level.MainCamera.camera).transform.position, look = level.CockpitCamera.transform.localEulerAngles;
				// DeltaAngle maps the look's angles into -180 to 180, so a yaw of 350 prints as
				// -10.
				output.WriteLine(string.Format(CultureInfo.InvariantCulture, "camera: view {0} at {1:0},{2:0},{3:0}", level.CameraView, c.x, c.y, c.z) + (level.CockpitCamera.activeInHierarchy ? string.Format(CultureInfo.InvariantCulture, ", cockpit look yaw {0} pitch {1}", Mathf.RoundToInt(Mathf.DeltaAngle(0, look.y)), Mathf.RoundToInt(Mathf.DeltaAngle(0, look.x))) : ""));
				if (Master.Replay && level is Level_Replay replay && lastView is MenuViewReplay rv)
					output.WriteLine(string.Format(CultureInfo.InvariantCulture, "replay: frame {0} of {1}, thumb at {2:0}, aircraft at ({3:0}, {4:0}, {5:0})", replay.replayIndex, replay.ReplayFrameCount, rv.ThumbReplay.localPosition.x, a.transform.position.x, a.transform.position.y, a.transform.position.z));
				output.WriteLine(Scenes.WorldLine());
			}
			foreach (MonoBehaviour w in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(w => w.enabled))
			{
				string text = Describe(w);
				if (text != null) output.WriteLine("  " + Path(w.transform) + ": " + text.Replace("\n", " | "));
			}
		}

		static string Describe(MonoBehaviour w)
		{
			switch (w)
			{
				// Empty labels and labels whose parent is a button are skipped, since the button's
				// own line shows that text.
				case UILabel l: return l.text.Length == 0 || l.transform.parent.GetComponent<UIButton>() != null ? null : "\"" + l.text + "\"";
				case UISlider s: return "slider " + s.value.ToString("0.##", CultureInfo.InvariantCulture);
				case UIInput i: return "input \"" + i.value + "\"";
				case UIButton b: return "[" + b.GetComponentInChildren<UILabel>()?.text + "]" + (b.isEnabled ? "" : " disabled");
				case UISprite s: return "sprite " + s.spriteName + (s.alpha < 1 ? " faded" : "") + (s.fillAmount < 1 ? " fill " + s.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "");
				case GUIRadarTarget r: return r.renderer.enabled ? string.Format(CultureInfo.InvariantCulture, "blip {0:0.###} at {1:0}", r.transform.localPosition.y, r.transform.localEulerAngles.z) : null;
				default: return null;
			}
		}

		/// <summary>
		/// Root objects print by name alone; a child of a root named MenuMaster starts its path at
		/// itself, so MenuMaster/Win/Next prints as Win/Next.
		/// </summary>
		static string Path(Transform t) { return t.parent == null ? t.name : t.parent.parent == null && t.parent.name == "MenuMaster" ? t.name : Path(t.parent) + "/" + t.name; }
	}
}
