// Stand-in of the Unity engine (UnityEngine): the built-in components the game's scripts use.
// Rendering and sound keep their state only; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		internal Vector2 size = new Vector2(1, 1);
		Material mat;

		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }

		public Material material { get { return mat ?? (mat = new Material()); } }

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds { extent = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0) };
			}
		}

		internal override void cloned() { if (mat != null) mat = mat.copy(); }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { internal get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureScale { internal get; set; } = new Vector2(1, 1);

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		internal Material copy()
		{
			Material m = (Material)MemberwiseClone();
			m.offsets = new Dictionary<string, Vector2>(offsets);
			return m;
		}
	}

	public class Sprite : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		internal int grabs, applies;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

		/// <summary>Records that a frame was grabbed; there are no pixels here.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { grabs++; }

		public void Apply() { applies++; }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor { get; set; }
		public float orthographicSize { get; set; } = 5;

		public static Camera main { get { return Player.maincamera(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * w, c.y + (position.y / Screen.height * 2 - 1) * h, c.z + position.z);
		}

		internal Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return new Vector3(((position.x - c.x) / w + 1) / 2 * Screen.width, ((position.y - c.y) / h + 1) / 2 * Screen.height, position.z - c.z);
		}
	}

	public class AudioClip : Object
	{
		internal float len;

		public float length { get { return len; } }
	}

	public class AudioSource : Behaviour
	{
		internal bool playOnAwake;
		float vol = 1;

		public AudioClip clip { get; internal set; }
		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
		public float pitch { get; set; } = 1;
		public float time { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; time = 0; }

		public void Pause() { isPlaying = false; }

		/// <summary>The play position runs on while playing and loops over the clip.</summary>
		internal void advance(float dt)
		{
			if (!isPlaying) return;
			time += dt * pitch;
			if (clip != null && clip.len > 0 && time >= clip.len) time %= clip.len;
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor { internal get; set; }
		public float startSize { internal get; set; }
		public float emissionRate { internal get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class Rigidbody2D : Component
	{
		internal Vector2 force;
		internal float torque;
		internal Vector2? target;

		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public float gravityScale { get; set; } = 1;
		public float mass { internal get; set; } = 1;

		public Vector2 position { get { return transform.position; } }
		public float rotation { get { return transform.rotation.zangle; } }

		public void AddForce(Vector2 f) { force = force + f; }

		public void AddRelativeForce(Vector2 f) { force = force + (Vector2)transform.rotation.rotate(f); }

		public void AddTorque(float t) { torque += t; }

		public void MovePosition(Vector2 p) { target = p; }
	}

	public class Collider2D : Behaviour
	{
		internal Vector2 size = new Vector2(1, 1);
		internal bool isTrigger;
	}

	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		internal GameObject other;

		public Transform transform { get { return other.transform; } }
		public GameObject gameObject { get { return other; } }
	}

	public class Joint2D : Behaviour { }

	public class AnchoredJoint2D : Joint2D
	{
		public Vector2 anchor { get; set; }
	}

	public class WheelJoint2D : AnchoredJoint2D
	{
		internal Rigidbody2D connectedBody;
		JointMotor2D mot;

		/// <summary>As in Unity, setting the motor turns it on.</summary>
		public JointMotor2D motor { get { return mot; } set { mot = value; useMotor = true; } }
		public bool useMotor { internal get; set; }
	}

	public struct JointMotor2D
	{
		public float motorSpeed { internal get; set; }
		public float maxMotorTorque { internal get; set; }
	}

	public struct RaycastHit2D
	{
		internal Collider2D hit;

		public Collider2D collider { get { return hit; } }
	}
}
