// The example: builds the game's scene and plays it from commands typed one a line on standard
// input, until `quit` or the end of input. Quitting sends OnApplicationQuit, so the save data is
// written.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program {
	const float FrameTime = 1 / 60f;
	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

	public static void Main () {
		GameScene.Build();
		string line;
		// The loop stops at end of input or at a line reading quit, surrounding spaces allowed. An
		// exception from one command is printed as its type name and message, and the next line is
		// then read.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			try {
				Execute(line, Console.Out);
			} catch (Exception e) {
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
		PlayerLoop.Quit();
	}

	/// <summary>
	/// Carries out one command: frames, key, axis, click, swipe, set, call or show.
	/// </summary>
	public static void Execute (string line, TextWriter output) {
		// Words are split on spaces with empty entries dropped, so extra spaces are harmless; a
		// blank line or one starting with # does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) {
			return;
		}
		switch (words[0]) {
			case "frames":
				Frames(int.Parse(words[1]));
				break;
			case "key":
				KeyCode key = Input.KeyFor(words[1]);
				Input.SetKey(key, true);
				try {
					// The key is held for the given number of frames, default 1, and reads as down
					// only in the first of them. The finally block releases it even if a frame
					// throws; the release is first seen at the next frame.
					Frames(words.Length > 2 ? int.Parse(words[2]) : 1);
				} finally {
					Input.SetKey(key, false);
				}
				break;
			case "axis":
				// Every word between the command and the last one forms the axis name, so "axis
				// Left Stick X 0.5" sets axis "Left Stick X" to 0.5; the value stays until it is
				// set again.
				Input.SetAxis(string.Join(" ", words, 1, words.Length - 2), Number(words[words.Length - 1]));
				break;
			case "click":
				Vector3 at = new Vector3(Number(words[1]), Number(words[2]), 0);
				Input.SetMouse(at, true);
				// The button is held for one frame and released for the next, so the following
				// click is seen as a fresh press; the mouse stays at the clicked position.
				Frames(1);
				Input.SetMouse(at, false);
				Frames(1);
				break;
			case "swipe":
				Vector2 from = new Vector2(Number(words[1]), Number(words[2]));
				Vector2 to = new Vector2(Number(words[3]), Number(words[4]));
				try {
					Input.SetTouches(new Touch { position = from, phase = TouchPhase.Began });
					Frames(1);
					Input.SetTouches(new Touch { position = to, phase = TouchPhase.Moved });
					Frames(1);
					Input.SetTouches(new Touch { position = to, phase = TouchPhase.Ended });
					Frames(1);
				} finally {
					// Empties the touch list, even when a frame throws, so touchCount falls back
					// to 0.
					Input.SetTouches();
				}
				break;
			case "set":
				FieldInfo field = TypeNamed(Before(words[1])).GetField(After(words[1]), Members);
				// Only static fields, since the owner passed is null; the path splits at its first
				// dot, so "SaveManager.controlType" names field controlType of SaveManager.
				field.SetValue(null, Convert(words[2], field.FieldType));
				break;
			case "call":
				Type type = TypeNamed(Before(words[1]));
				MethodInfo method = type.GetMethod(After(words[1]), Members);
				// The method takes no arguments; an instance method runs on the object of that
				// type that FindObjectOfType finds in the scene.
				object result = method.Invoke(method.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type), null);
				if (method.ReturnType != typeof(void)) {
					output.WriteLine(Text(result));
				}
				break;
			case "show":
				output.WriteLine(words[1] + " = " + Text(Show(words[1])));
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			PlayerLoop.Frame(FrameTime);
		}
	}

	/// <summary>
	/// A static field, or a chain of fields and properties from the scene's object of the type.
	/// </summary>
	static object Show (string path) {
		// For "Type.a.b", member a is read from the type itself if static, or else from the
		// scene's object of that type, and b from a's value. A bare type name skips the loop and
		// gives null.
		string[] names = path.Split('.');
		Type type = TypeNamed(names[0]);
		object value = null;
		for (int i = 1; i < names.Length; i++) {
			Type holder = i == 1 ? type : value.GetType();
			FieldInfo field = holder.GetField(names[i], Members);
			PropertyInfo property = field == null ? holder.GetProperty(names[i], Members) : null;
			if (field == null && property == null) {
				throw new ArgumentException(holder.Name + " has no member " + names[i]);
			}
			bool isStatic = field != null ? field.IsStatic : property.GetMethod.IsStatic;
			object owner = isStatic ? null : i == 1 ? UnityEngine.Object.FindObjectOfType(type) : value;
			value = field != null ? field.GetValue(owner) : property.GetValue(owner);
		}
		return value;
	}

	static Type TypeNamed (string name) {
		// The game's assembly is searched before the engine's, and the first type whose simple
		// name matches exactly wins.
		foreach (Assembly assembly in new[] { typeof(Gameplay).Assembly, typeof(GameObject).Assembly }) {
			foreach (Type type in assembly.GetTypes()) {
				if (type.Name == name) {
					return type;
				}
			}
		}
		throw new ArgumentException("no type named " + name);
	}

	static string Before (string path) {
		// A path with no dot makes IndexOf return -1 and Substring throw, which Main then reports.
		return path.Substring(0, path.IndexOf('.'));
	}

	static string After (string path) {
		return path.Substring(path.IndexOf('.') + 1);
	}

	static float Number (string text) {
		// Invariant culture, so "0.5" parses the same on every machine.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static object Convert (string text, Type type) {
		if (type.IsEnum) {
			// Enum values are given by name, e.g. Space for a KeyCode field.
			return Enum.Parse(type, text);
		}
		if (type == typeof(string)) {
			return text;
		}
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static string Text (object value) {
		// Strings are enumerable but are printed whole; other sequences print as [a, b] with items
		// formatted recursively, e.g. an int array holding 1 and 2 prints as [1, 2].
		if (value is IEnumerable list && value is not string) {
			string joined = "";
			foreach (object item in list) {
				joined += (joined.Length > 0 ? ", " : "") + Text(item);
			}
			return "[" + joined + "]";
		}
		if (value is float number) {
			return number.ToString(CultureInfo.InvariantCulture);
		}
		return value == null ? "null" : value.ToString();
	}
}
