/*
 * Stand-in for the Unity engine (not the engine itself): assets, renderers, cameras, sound,
 * particles and rigidbodies, holding state only. Nothing is drawn, played or simulated.
 */
using System.Linq;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
		}
	}

	public class Mesh : Object {
	}

	public class AudioClip : Object {
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class MeshRenderer : Renderer {
	}

	public class Camera : Behaviour {

		// The first enabled camera in the scene.
		public static Camera main {
			get { return live.OfType<Camera>().FirstOrDefault(camera => camera.enabled && camera.gameObject.activeInHierarchy); }
		}

		public static Camera mainCamera { get { return main; } }
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component {

		public float time;
		public bool isPlaying { get; private set; }

		public void Simulate(float t, bool withChildren) {
			time += t;
		}

		public void Play() {
			isPlaying = true;
		}
	}

	public class Rigidbody : Component {

		public float mass = 1;
		public Vector3 velocity;

		// The body is not simulated further: only its velocity changes.
		public void AddForceAtPosition(Vector3 force, Vector3 position) {
			velocity = velocity + force * (Time.deltaTime / mass);
		}
	}
}
