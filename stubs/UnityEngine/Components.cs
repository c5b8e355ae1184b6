// Stand-in for the Unity engine: the components the scripts look up. Nothing is drawn or heard;
// each keeps the state the scripts set and read.
namespace UnityEngine {
	public class TextMesh : Component {
		public string text { get; set; } = "";
	}

	public class Material : Object {
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	/// <summary>
	/// Each renderer has its own material, and a clone gets a copy of it.
	/// </summary>
	public class Renderer : Component {
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;
	}

	/// <summary>
	/// A trigger sphere; the player loop scales its radius by the object's localScale.x.
	/// </summary>
	public class SphereCollider : Collider {
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
	}

	public class AudioClip : Object {
		/// <summary>
		/// Stand-in only: a named, silent clip.
		/// </summary>
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1;
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}
}

namespace UnityEngine.Video {
	public class VideoPlayer : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}
	}
}
