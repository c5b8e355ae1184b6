// Stand-in for the Unity engine: saved preferences, kept in memory and written to a plain text file
// by Save. The file is read on first use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, object> values;
		static string file = "playerprefs.txt";

		/// <summary>
		/// Stand-in only: the file the preferences live in. Setting it drops what is in memory, so
		/// the next use reads the new file.
		/// </summary>
		public static string path {
			get { return file; }
			set {
				file = value;
				values = null;
			}
		}

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					if (File.Exists(file) == true) {
						foreach (string line in File.ReadAllLines(file)) {
							string[] parts = line.Split('\t', 3);
							if (parts.Length == 3) {
								values[parts[1]] = Parse(parts[0], parts[2]);
							}
						}
					}
				}
				return values;
			}
		}

		static object Parse (string type, string text) {
			if (type == "int") {
				return int.Parse(text, CultureInfo.InvariantCulture);
			}
			if (type == "float") {
				return float.Parse(text, CultureInfo.InvariantCulture);
			}
			return text;
		}

		public static bool HasKey (string key) {
			return Values.ContainsKey(key);
		}

		public static int GetInt (string key) {
			return Values.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static float GetFloat (string key) {
			return Values.TryGetValue(key, out object value) && value is float number ? number : 0;
		}

		public static string GetString (string key) {
			return Values.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
		}

		public static void SetFloat (string key, float value) {
			Values[key] = value;
		}

		public static void SetString (string key, string value) {
			Values[key] = value ?? "";
		}

		/// <summary>
		/// Writes every preference, one a line: type, key and value, separated by tabs.
		/// </summary>
		public static void Save () {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values) {
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add(type + "\t" + pair.Key + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
			}
			File.WriteAllLines(file, lines);
		}
	}
}
