// Stand-in for the Unity engine: the camera, the screen and its settings. Nothing is drawn; the
// camera only maps viewport and screen points into the world.
using System;

namespace UnityEngine {
	/// <summary>
	/// A perspective camera looking along its transform's forward (z) axis.
	/// </summary>
	public class Camera : Behaviour {
		/// <summary>
		/// Vertical field of view in degrees.
		/// </summary>
		public float fieldOfView = 60;

		/// <summary>
		/// The camera on the object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}

		/// <summary>
		/// x and y from 0 to 1 across the view, z the distance in front of the camera.
		/// </summary>
		public Vector3 ViewportToWorldPoint (Vector3 position) {
			float halfHeight = position.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x * 2 - 1) * halfWidth, (position.y * 2 - 1) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>
		/// x and y in pixels from the bottom left, z the distance in front of the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}

	public struct Resolution {
		public int width;
		public int height;

		public override string ToString () {
			return width + " x " + height;
		}
	}

	public static class Screen {
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static bool fullScreen { get; private set; } = true;

		/// <summary>
		/// The resolutions the stand-in's monitor offers, smallest first.
		/// </summary>
		public static Resolution[] resolutions {
			get {
				return new Resolution[] {
					new Resolution { width = 1280, height = 720 },
					new Resolution { width = 1600, height = 900 },
					new Resolution { width = 1920, height = 1080 }
				};
			}
		}

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		internal static void Reset () {
			SetResolution(1920, 1080, true);
			QualitySettings.vSyncCount = 0;
		}
	}

	public static class QualitySettings {
		public static int vSyncCount { get; set; }
	}
}
