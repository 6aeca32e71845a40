// Stand-in for the Unity engine (not Unity): the components the game's scripts use, each doing
// plain work (nothing is drawn or heard: what is shown, played or moved is recorded).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's components with plain data. Colliders are axis-aligned rectangles built
	/// from position and scale, and the camera maps pixels as an unrotated orthographic one.
	/// Physics.Step moves bodies and sends enter messages once for each new overlap. Playing sounds
	/// or animations only adds to a list.
	/// </summary>
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		internal Material Copy()
		{
			return (Material)MemberwiseClone();
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own = new Material();

		public Material material
		{
			get { return own; }
			set { own = value; }
		}

		internal override Component Clone()
		{
			Renderer r = (Renderer)base.Clone();
			r.own = own.Copy();
			return r;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class GUIElement : Behaviour
	{
		// True when the point lies in the element's screen rectangle: transform.position in viewport
		// units is its centre, transform.localScale its share of the screen, widened by pixelInset.
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position, s = transform.localScale;
			Rect inset = this is GUITexture t ? t.pixelInset : new Rect();
			float w = s.x * Screen.width, h = s.y * Screen.height;
			Rect r = new Rect(p.x * Screen.width - w / 2 + inset.x, p.y * Screen.height - h / 2 + inset.y, w + inset.width, h + inset.height);
			return r.Contains(screenPosition);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public Material material = new Material();
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToViewportPoint(Vector3 p)
		{
			return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
		}

		/// <summary>
		/// Unlike Unity, which uses the camera's rotation and projection, this maps pixels as for
		/// an orthographic camera facing +z with no rotation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / HalfWidth + 1) / 2 * Screen.width, ((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
		}

		/// <summary>
		/// The ray always runs along +z, where Unity uses the camera's forward direction.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal virtual Rect Box { get { return new Rect(transform.position.x, transform.position.y, 0, 0); } }

		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 c = transform.position;
			Rect box = Box;
			float near = 0, far = maxDistance;
			float depth = this is BoxCollider b ? b.size.z * transform.lossyScale.z : 0;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { box.xMin, box.yMin, c.z - depth / 2 }, hi = { box.xMax, box.yMax, c.z + depth / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			hit.distance = near;
			hit.point = ray.origin + ray.direction * near;
			hit.collider = this;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Rotation is ignored here, while Unity turns the box with its transform.
		/// </summary>
		internal override Rect Box
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale), c = transform.position + Vector3.Scale(center, transform.lossyScale);
				return new Rect(c.x - s.x / 2, c.y - s.y / 2, s.x, s.y);
			}
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal virtual Rect Box { get { return new Rect(transform.position.x, transform.position.y, 0, 0); } }

		public bool OverlapPoint(Vector2 point)
		{
			Rect b = Box;
			return point.x >= b.xMin && point.x <= b.xMax && point.y >= b.yMin && point.y <= b.yMax;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = Vector2.one;

		internal override Rect Box
		{
			get
			{
				Vector3 l = transform.lossyScale;
				Vector2 s = new Vector2(size.x * l.x, size.y * l.y);
				Vector3 c = transform.position + new Vector3(offset.x * l.x, offset.y * l.y, 0);
				return new Rect(c.x - s.x / 2, c.y - s.y / 2, s.x, s.y);
			}
		}
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic;
		public float mass = 1;

		// A force, as Unity applies it: over one physics step.
		public void AddForce(Vector2 force)
		{
			// The velocity changes at once here; Unity applies the force in its next physics step.
			velocity += force / mass * Time.fixedDeltaTime;
		}
	}

	// Moves rigidbodies and sends trigger and collision messages when colliders start to overlap.
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static void Step(float dt)
		{
			List<Component> colliders = new List<Component>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || go.prefab || !go.activeInHierarchy) continue;
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb != null && !rb.isKinematic)
				{
					if (rb.useGravity) rb.velocity += gravity * dt;
					go.transform.position += rb.velocity * dt;
				}
				Rigidbody2D rb2 = go.GetComponent<Rigidbody2D>();
				// As in Unity, a kinematic 2D body is still moved by its velocity (no gravity, not blocked).
				if (rb2 != null)
				{
					if (!rb2.isKinematic) rb2.velocity += (Vector2)gravity * (rb2.gravityScale * dt);
					go.transform.position += (Vector3)(rb2.velocity * dt);
					Collider2D own = go.GetComponent<Collider2D>();
					if (!rb2.isKinematic && own != null && own.enabled && !own.isTrigger) Block(rb2, own);
				}
				foreach (Component c in go.components)
					if (c is Collider col && col.enabled || c is Collider2D col2 && col2.enabled) colliders.Add(c);
			}
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Component a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || a.destroyed || b.destroyed) continue;
					bool moving = a.GetComponent<Rigidbody>() != null || a.GetComponent<Rigidbody2D>() != null
						|| b.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody2D>() != null;
					if (!moving || (a is Collider) != (b is Collider)) continue;
					if (!Overlap(Box(a), Box(b)))
					{
						Engine.EndContact(a, b);
						continue;
					}
					if (!Engine.NewContact(a, b)) continue;
					// Any overlapping pair of 3D colliders gets OnTriggerEnter here, whether or
					// not isTrigger is set; Unity sends OnCollisionEnter when neither is a
					// trigger.
					if (a is Collider ca)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", ca, SendMessageOptions.DontRequireReceiver);
					}
					else if (((Collider2D)a).isTrigger || ((Collider2D)b).isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = (Collider2D)b }, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = (Collider2D)a }, SendMessageOptions.DontRequireReceiver);
					}
				}
		}

		// As in Unity, a dynamic 2D body does not pass into solid 2D colliders: it is pushed out the
		// shortest way (kept a skin deep, so a resting contact stays one contact) and stops moving
		// into them; standing on one stops its sliding (friction).
		const float Skin = 0.001f;

		static void Block(Rigidbody2D rb, Collider2D own)
		{
			foreach (GameObject other in Engine.objects.ToArray())
			{
				if (other.destroyed || other.prefab || !other.activeInHierarchy || other.transform.root == own.transform.root) continue;
				foreach (Component c in other.components)
				{
					if (!(c is Collider2D wall) || !wall.enabled || wall.isTrigger) continue;
					Rect a = own.Box, b = wall.Box;
					float dx = Math.Min(a.xMax, b.xMax) - Math.Max(a.xMin, b.xMin), dy = Math.Min(a.yMax, b.yMax) - Math.Max(a.yMin, b.yMin);
					if (dx <= Skin || dy <= Skin) continue;
					Vector2 v = rb.velocity;
					float s = dx < dy ? (a.x + a.width / 2 < b.x + b.width / 2 ? -1 : 1) : (a.y + a.height / 2 < b.y + b.height / 2 ? -1 : 1);
					if (dx < dy)
					{
						own.transform.position += new Vector3(s * (dx - Skin / 2), 0, 0);
						if (v.x * s < 0) v.x = 0;
					}
					else
					{
						own.transform.position += new Vector3(0, s * (dy - Skin / 2), 0);
						if (v.y * s < 0) v.y = 0;
						if (s > 0) v.x = 0;
					}
					rb.velocity = v;
				}
			}
		}

		static Rect Box(Component c)
		{
			return c is Collider col ? col.Box : ((Collider2D)c).Box;
		}

		static bool Overlap(Rect a, Rect b)
		{
			return a.xMin <= b.xMax && b.xMin <= a.xMax && a.yMin <= b.yMax && b.yMin <= a.yMax;
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>The clips played, in order (the stand-in's own record).</summary>
		public readonly List<string> played = new List<string>();
		public string clip = "";

		/// <summary>
		/// Always true here; Unity returns false when the clip cannot be played.
		/// </summary>
		public bool Play()
		{
			played.Add(clip);
			return true;
		}

		public bool Play(string animation)
		{
			played.Add(animation);
			return true;
		}

		internal override Component Clone()
		{
			Animation a = (Animation)base.Clone();
			typeof(Animation).GetField("played").SetValue(a, new List<string>());
			return a;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The clips played, in order (the stand-in's own record).</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}

		/// <summary>
		/// volumeScale is ignored here; Unity scales the shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			played.Add(clip);
		}

		internal override Component Clone()
		{
			AudioSource a = (AudioSource)base.Clone();
			typeof(AudioSource).GetField("played").SetValue(a, new List<AudioClip>());
			return a;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public Color startColor = Color.white;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Scrollbar : Behaviour
	{
		public float size;
	}
}
