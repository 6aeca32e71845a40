// Stand-in for the Unity engine (not Unity): the frame loop that Unity would run, and the host's
// side of it. The class Engine is the stand-in's own (Unity has no such class): the start example
// and the tests use it to step frames, give input, make prefabs, read the scene loaded and reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<string> contacts = new HashSet<string>();
		static string pendingScene;

		/// <summary>The last scene that the game loaded (null before any).</summary>
		public static string LastScene { get; private set; }

		/// <summary>Told of every scene that the game loads, at the end of the frame that loads it.</summary>
		public static event Action<string> SceneLoaded;

		/// <summary>Runs one frame of dt seconds, as Unity would.</summary>
		public static void Step(float dt = 1f / 30f)
		{
			// As in Unity, Time.time is the time at the start of the frame: 0 in the first one.
			Time.deltaTime = dt;
			if (Time.frameCount++ > 0) Time.time = (float)Math.Round((double)Time.time + dt, 5);
			Input.BeginFrame();
			foreach (Behaviour b in Live())
			{
				if (b.started || !b.enabled || b.destroyed || !b.gameObject.activeInHierarchy) continue;
				b.started = true;
				object r = Invoke(b, "Start");
				if (r is IEnumerator e) StartCoroutine((MonoBehaviour)b, e);
			}
			foreach (Behaviour b in Live())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Invoke(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && Ready(c)) Resume(c);
			Physics.Step(dt);
			MouseMessages();
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time)
				{
					destroyQueue.Remove(d);
					Remove(d.Key);
				}
			Input.EndFrame();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject go in objects.ToArray())
					if (!go.transform.root.gameObject.keep && !go.prefab) Remove(go);
				LastScene = scene;
				Debug.Log("Loaded scene " + scene);
				SceneLoaded?.Invoke(scene);
			}
		}

		/// <summary>Runs frames of dt seconds until the given game time has passed.</summary>
		public static void Run(float seconds, float dt = 1f / 30f)
		{
			float end = Time.time + seconds - dt / 2;
			while (Time.time < end) Step(dt);
		}

		/// <summary>Sets the touches for the next frame (they last that frame only).</summary>
		public static void Touch(params Touch[] touches)
		{
			Input.nextTouches = touches;
		}

		/// <summary>Places the mouse (screen pixels) and holds or releases its left button.</summary>
		public static void Mouse(Vector3 position, bool leftButton)
		{
			Input.mousePosition = position;
			Input.mouseHeld = leftButton;
		}

		/// <summary>Holds or releases a key.</summary>
		public static void Key(KeyCode key, bool down)
		{
			if (down) Input.keysHeld.Add(key); else Input.keysHeld.Remove(key);
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>Keeps an object out of the scene: not found, not updated, only copied by Instantiate.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Component c in go.AllComponents())
				c.gameObject.prefab = true;
			return go;
		}

		/// <summary>Seeds UnityEngine.Random.</summary>
		public static void Seed(int seed)
		{
			Random.InitState(seed);
		}

		/// <summary>Clears every object, coroutine, saved value, input and the clock.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Remove(go);
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			contacts.Clear();
			pendingScene = null;
			LastScene = null;
			SceneLoaded = null;
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.frameCount = 0;
			Input.Clear();
			Screen.width = 800;
			Screen.height = 480;
			Random.InitState(Environment.TickCount);
		}

		internal static void LoadScene(string name)
		{
			pendingScene = name;
		}

		static List<Behaviour> Live()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.prefab && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 0 || (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value))))
						return m;
				}
			return null;
		}

		static object Invoke(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, null);
			if (m == null) return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { null });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		// Calls a method by name as SendMessage does; an IEnumerator it returns runs as a coroutine.
		internal static bool Call(Component c, string name, object value)
		{
			if (!(c is MonoBehaviour)) return false;
			MethodInfo m = FindMethod(c.GetType(), name, value);
			if (m == null) return false;
			object r;
			try
			{
				r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return true;
			}
			if (r is IEnumerator e2) StartCoroutine((MonoBehaviour)c, e2);
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		internal static void StopCoroutinesOf(GameObject go)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.gameObject == go || c.owner.gameObject.transform.root == go.transform.root && !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
					coroutines.Remove(c);
				}
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waiting;
			if (c.yieldFrame == Time.frameCount) return false;
			if (w is WaitForSeconds) return Time.time >= c.waitUntil;
			if (w is WWW www) return www.WaitDone();
			if (w is Coroutine inner) return inner.done;
			return true;
		}

		// Runs the coroutine until its next yield, entering nested IEnumerators as Unity does.
		static void Resume(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				if (c.owner.destroyed)
				{
					c.stack.Clear();
					break;
				}
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.stack.Clear();
					break;
				}
				if (!more)
				{
					c.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					c.stack.Push(nested);
					continue;
				}
				c.waiting = y;
				c.yieldFrame = Time.frameCount;
				if (y is WaitForSeconds ws) c.waitUntil = Time.time + ws.seconds;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}

		internal static void Remove(Object o)
		{
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				go.transform.SetParent(null);
				objects.Remove(go);
				coroutines.RemoveAll(c => c.owner.gameObject == go);
			}
			else if (o is Component comp)
			{
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				coroutines.RemoveAll(c => c.owner == comp);
			}
		}

		// OnMouseDown / OnMouseDrag / OnMouseUp for the collider under the mouse, as Unity sends them.
		static GameObject mouseTarget;

		static void MouseMessages()
		{
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = null;
				Camera cam = Camera.main;
				if (cam == null) return;
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				float best = float.MaxValue;
				foreach (GameObject go in objects.ToArray())
				{
					if (go.destroyed || go.prefab || !go.activeInHierarchy) continue;
					foreach (Component c in go.components)
					{
						RaycastHit hit;
						if (c is Collider col && col.Raycast(ray, out hit, float.MaxValue) && hit.distance < best)
						{
							best = hit.distance;
							mouseTarget = go;
						}
						else if (c is Collider2D col2 && col2.OverlapPoint(ray.origin) && best == float.MaxValue)
							mouseTarget = go;
					}
				}
				if (mouseTarget != null) mouseTarget.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			}
			else if (Input.GetMouseButton(0) && mouseTarget != null && !mouseTarget.destroyed)
				mouseTarget.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
			else if (Input.GetMouseButtonUp(0) && mouseTarget != null && !mouseTarget.destroyed)
			{
				mouseTarget.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
				mouseTarget = null;
			}
		}

		// Contacts between colliders, for the physics step.
		internal static bool NewContact(Component a, Component b)
		{
			return contacts.Add(a.GetHashCode() + ":" + b.GetHashCode());
		}

		internal static void EndContact(Component a, Component b)
		{
			contacts.Remove(a.GetHashCode() + ":" + b.GetHashCode());
		}
	}
}
