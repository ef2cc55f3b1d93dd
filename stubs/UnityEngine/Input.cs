// Stand-in for the Unity engine's Input: the keys, axes, touches, mouse and tilt that the start's commands set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPlus, KeypadMinus, KeypadEnter, UpArrow, DownArrow, RightArrow, LeftArrow,
		PageUp, PageDown, Home, End, Insert, Plus, Minus, Comma, Period,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Mouse0, Mouse1, Mouse2, JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly List<KeyValuePair<KeyCode, bool>> pending = new List<KeyValuePair<KeyCode, bool>>();
		static List<KeyCode> tapped = new List<KeyCode>(), tapNext = new List<KeyCode>();

		public static Vector3 acceleration { get; set; } = new Vector3(0, 0, -1);
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); pending.Clear(); tapped.Clear(); tapNext.Clear();
			acceleration = new Vector3(0, 0, -1);
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}

		/// <summary>Presses or releases a key; the change shows in the next frame.</summary>
		public static void SetKey(KeyCode key, bool pressed) { pending.Add(new KeyValuePair<KeyCode, bool>(key, pressed)); }

		/// <summary>A key pressed in the next frame and released in the one after.</summary>
		public static void Tap(KeyCode key)
		{
			SetKey(key, true);
			tapNext.Add(key);
		}

		// Down and up last one frame.
		internal static void BeginFrame()
		{
			down.Clear();
			up.Clear();
			foreach (KeyCode k in tapped) if (held.Remove(k)) up.Add(k);
			foreach (var p in pending)
			{
				if (p.Value && held.Add(p.Key)) down.Add(p.Key);
				if (!p.Value && held.Remove(p.Key)) up.Add(p.Key);
			}
			pending.Clear();
			tapped = tapNext;
			tapNext = new List<KeyCode>();
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string key) { return GetKey(Parse(key)); }
		public static bool GetKeyDown(string key) { return GetKeyDown(Parse(key)); }
		public static bool GetKeyUp(string key) { return GetKeyUp(Parse(key)); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

		static KeyCode Parse(string key)
		{
			switch (key)
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "return": case "enter": return KeyCode.Return;
				case "space": return KeyCode.Space;
				// An unknown name gives KeyCode.None, so the lookups answer false, where Unity
				// throws an ArgumentException; names Unity knows that contain spaces, such as
				// "left shift", also end here, because only enum names parse.
				default: return Enum.TryParse(key, true, out KeyCode k) ? k : KeyCode.None;
			}
		}

		/// <summary>The default input axes: arrows or WASD, -1 to 1, without smoothing.</summary>
		public static float GetAxis(string axis)
		{
			switch (axis)
			{
				case "Horizontal": return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical": return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
				// Any axis other than these two reads 0, where Unity throws an ArgumentException
				// for an axis that is not set up.
				default: return 0;
			}
		}
		public static float GetAxisRaw(string axis) { return GetAxis(axis); }

		static float Axis(KeyCode a, KeyCode b) { return held.Contains(a) || held.Contains(b) ? 1 : 0; }
	}
}
