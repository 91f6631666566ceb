// Stands in for UnityEngine's Renderer, AudioSource, AudioClip, Camera, Material and Texture: plain
// holders (nothing is drawn or heard). Camera.main is the camera on the object tagged "MainCamera".

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled { get; set; } = true;
	}

	public class AudioSource : Behaviour {
		internal bool playing;
		public AudioClip clip;
		public bool loop;

		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class AudioClip : Object {
		// Host-side constructor: Unity loads clips as assets.
		public AudioClip(string name, float length) { this.name = name; this.length = length; }

		public float length { get; private set; }
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				var g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		// A screen point (x, y) looks straight down onto the ground point (x, z) = (x, y).
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(new Vector3(position.x, 10000, position.y), Vector3.down);
		}
	}

	public class Material : Object {
		// Host-side constructor: Unity loads materials as assets.
		public Material(string name) { this.name = name; }

		public Texture mainTexture { get; set; }
	}

	public class Texture : Object {
		// Host-side constructor: Unity loads textures as assets.
		public Texture(string name) { this.name = name; }
	}
}
