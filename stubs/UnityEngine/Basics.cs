// Stand-in for the Unity engine: colours, maths helpers, randomness, time and the log.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32 {
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) {
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs(f);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState (int seed) {
			generator = new System.Random(seed);
		}

		/// <summary>
		/// A whole number from min up to, but not including, max (min when max is not above it).
		/// </summary>
		public static int Range (int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}

		/// <summary>
		/// A number from min to max, both included.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)(generator.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
		}

		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.magnitude <= 1) {
						return v;
					}
				}
			}
		}
	}

	public static class Time {
		/// <summary>
		/// Seconds the current frame stands for; set by the player loop.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}
}
