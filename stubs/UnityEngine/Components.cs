/*
 * Stand-in for UnityEngine's built-in components and assets that src/ uses: physics 2D bodies and
 * circle colliders, GUI elements placed in viewport units, the camera and its GUI layer, and the
 * renderers, animator, light, sound and art that hold their values and draw or play nothing.
 */
using System;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public float drag;
		internal Vector2 force;

		// Changes the velocity at the next fixed step.
		public void AddForce(Vector2 force) {
			this.force = this.force + force;
		}
	}

	// A circle.
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision2D
	{
		public Collision2D(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
	}

	public class GUIElement : Behaviour
	{
		internal virtual Rect ScreenRect() { return new Rect(); }
	}

	// Placed at transform.position in viewport units; its text hangs below and to the right.
	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public Vector2 pixelOffset;

		internal override Rect ScreenRect() {
			int size = fontSize > 0 ? fontSize : 16;
			string[] lines = text.Split('\n');
			float width = lines.Max(l => l.Length) * size * 0.6f;
			float height = lines.Length * size;
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y - height, width, height);
		}
	}

	// Placed at transform.position in viewport units, its pixelInset counted from there.
	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;

		internal override Rect ScreenRect() {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUILayer : Behaviour
	{
		// The front active element (highest z) whose screen rectangle holds the point, or null.
		public GUIElement HitTest(Vector3 screenPosition) {
			return Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<GUIElement>()
				.Where(e => e.enabled && e.ScreenRect().Contains(screenPosition))
				.OrderByDescending(e => e.transform.position.z).FirstOrDefault();
		}
	}

	// Orthographic.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
				return camera ? camera.GetComponent<Camera>() : null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float aspect = (float)Screen.width / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				p.y + (position.y / Screen.height * 2 - 1) * orthographicSize, p.z + position.z);
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;

		public void Play(string stateName, int layer, float normalizedTime) { }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		// Plays nothing: it prints the clip's name, so a run shows which sounds were asked for.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			PlayClipAtPoint(clip, position, 1f);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
			Console.WriteLine("sound " + (clip ? clip.name : "(none)"));
		}
	}

	public class Texture : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture(int width, int height) { this.width = width; this.height = height; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : base(width, height) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; private set; }
	}
}
