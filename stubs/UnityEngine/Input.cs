// Stand-in for the Unity engine: keyboard, gamepad, mouse and touch input. The host feeds it (a key
// held or released, an axis value, the mouse, touches) and the scripts read it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Own numbering; the numbers below 100 name no key.
	/// </summary>
	public enum KeyCode {
		None,
		Backspace = 100, Tab, Return, Space, CapsLock,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		LeftCommand, LeftApple, RightCommand, RightApple,
		UpArrow, DownArrow, LeftArrow, RightArrow,
		Backslash, Slash, LeftBracket, RightBracket, DoubleQuote, Quote, BackQuote,
		Semicolon, Period, Comma, Equals, Minus,
		KeypadEnter, KeypadDivide, KeypadEquals, KeypadMinus, KeypadMultiply, KeypadPeriod, KeypadPlus,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4,
		Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
		Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14,
		Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19,
		Joystick8Button18, Joystick8Button19
	}

	public enum TouchPhase {
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] touches = new Touch[0];
		static bool mouseHeld;
		static bool mouseHeldLastFrame;
		static bool mouseDown;

		public static Vector3 mousePosition { get; private set; }

		/// <summary>
		/// The characters typed this frame: one for each letter or digit key that went down.
		/// </summary>
		public static string inputString { get; private set; } = "";

		public static bool anyKeyDown {
			get { return down.Count > 0 || mouseDown; }
		}

		public static int touchCount {
			get { return touches.Length; }
		}

		public static float GetAxis (string axisName) {
			// An axis that was never set reads 0 here, whereas Unity throws an ArgumentException
			// for an axis that is not set up.
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static bool GetKey (string name) {
			return GetKey(KeyFor(name));
		}

		public static bool GetKey (KeyCode key) {
			return key != KeyCode.None && held.Contains(key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains(key);
		}

		public static Touch GetTouch (int index) {
			return touches[index];
		}

		/// <summary>
		/// Only button 0 is tracked, so other buttons always read false here, unlike Unity.
		/// </summary>
		public static bool GetMouseButton (int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}

		/// <summary>
		/// The key for an engine key name ("up", "a", "space", "1") or a KeyCode name ("LeftShift").
		/// </summary>
		public static KeyCode KeyFor (string name) {
			switch (name) {
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "space": return KeyCode.Space;
				case "tab": return KeyCode.Tab;
				case "return": return KeyCode.Return;
				case "backspace": return KeyCode.Backspace;
			}
			if (name.Length == 1 && char.IsAsciiLetterLower(name[0])) {
				return KeyCode.A + (name[0] - 'a');
			}
			if (name.Length == 1 && char.IsAsciiDigit(name[0])) {
				return KeyCode.Alpha0 + (name[0] - '0');
			}
			if (Enum.TryParse(name, false, out KeyCode key) && char.IsDigit(name[0]) == false) {
				return key;
			}
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		// The host's side.

		public static void SetKey (KeyCode key, bool isHeld) {
			if (isHeld == true) {
				held.Add(key);
			} else {
				held.Remove(key);
			}
		}

		public static void SetAxis (string axisName, float value) {
			axes[axisName] = value;
		}

		public static void SetMouse (Vector3 position, bool buttonHeld) {
			mousePosition = position;
			mouseHeld = buttonHeld;
		}

		public static void SetTouches (params Touch[] current) {
			touches = current;
		}

		/// <summary>
		/// Works out what went down since the last frame: a key counts as down for one frame.
		/// </summary>
		internal static void BeginFrame () {
			down.Clear();
			string typed = "";
			foreach (KeyCode key in held) {
				if (heldLastFrame.Contains(key) == false) {
					down.Add(key);
					// Only lowercase letters and digits are typed here: Shift has no effect, and
					// space, backspace and return add nothing, whereas Unity's inputString
					// includes those characters and gives capitals with Shift.
					if (key >= KeyCode.A && key <= KeyCode.Z) {
						typed += (char)('a' + (key - KeyCode.A));
					}
					if (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9) {
						typed += (char)('0' + (key - KeyCode.Alpha0));
					}
				}
			}
			inputString = typed;
			heldLastFrame.Clear();
			heldLastFrame.UnionWith(held);
			mouseDown = mouseHeld && mouseHeldLastFrame == false;
			mouseHeldLastFrame = mouseHeld;
		}

		internal static void Reset () {
			held.Clear();
			heldLastFrame.Clear();
			down.Clear();
			axes.Clear();
			touches = new Touch[0];
			mouseHeld = false;
			mouseHeldLastFrame = false;
			mouseDown = false;
			mousePosition = new Vector3(0, 0, 0);
			inputString = "";
		}
	}
}
