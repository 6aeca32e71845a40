// Stand-in for the Unity engine (not Unity): time, input, screen, random numbers, logging, saved
// values, scene loading and web requests, with only the members the game's scripts use.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public enum KeyCode { None, Space, A, D, F, L, M, N, R, U, LeftArrow, RightArrow }

	public static class Input
	{
		internal static Touch[] nextTouches = new Touch[0];
		static Touch[] touches = new Touch[0];
		internal static bool mouseHeld;
		static bool mouseNow, mouseBefore;
		internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysNow = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mouseBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseNow && mouseBefore; }
		/// <summary>
		/// Only Fire1 answers, and only to the left mouse button; other names give false where
		/// Unity throws for a button not set up.
		/// </summary>
		public static bool GetButton(string name) { return name == "Fire1" && GetMouseButton(0); }
		public static bool GetButtonDown(string name) { return name == "Fire1" && GetMouseButtonDown(0); }
		public static bool GetButtonUp(string name) { return name == "Fire1" && GetMouseButtonUp(0); }
		public static bool GetKey(KeyCode key) { return keysNow.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key) && !keysBefore.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keysNow.Contains(key) && keysBefore.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Code(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Code(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Code(name)); }

		static KeyCode Code(string name)
		{
			switch (name)
			{
				case "space": return KeyCode.Space;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
			}
			// An unknown name becomes KeyCode.None and so reads as not pressed; Unity throws for
			// an unknown key name.
			return Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
		}

		internal static void BeginFrame()
		{
			touches = nextTouches;
			nextTouches = new Touch[0];
			mouseNow = mouseHeld;
			keysNow.Clear();
			keysNow.UnionWith(keysHeld);
		}

		internal static void EndFrame()
		{
			mouseBefore = mouseNow;
			keysBefore.Clear();
			keysBefore.UnionWith(keysNow);
		}

		internal static void Clear()
		{
			nextTouches = touches = new Touch[0];
			mouseHeld = mouseNow = mouseBefore = false;
			mousePosition = Vector3.zero;
			keysHeld.Clear();
			keysNow.Clear();
			keysBefore.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		/// <summary>
		/// Never reaches max, as NextDouble stays below 1; Unity's float Range and value include
		/// both ends.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		public static float value { get { return (float)random.NextDouble(); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only and lost when the process ends; Unity writes PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.LoadScene(name);
		}

	}

	// A web request, made for real over HTTP. The environment variable GAME_SERVER sends every
	// request to that address instead of the host the URL names (path and query kept).
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		string failure;

		public WWW(string url)
		{
			this.url = url;
			string redirect = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (!string.IsNullOrEmpty(redirect) && Uri.TryCreate(url, UriKind.Absolute, out Uri u))
				url = redirect.TrimEnd('/') + u.PathAndQuery;
			request = Get(url);
		}

		async Task<string> Get(string address)
		{
			try
			{
				HttpResponseMessage r = await client.GetAsync(address).ConfigureAwait(false);
				string body = await r.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
				return body;
			}
			catch (Exception e)
			{
				failure = e.Message;
				return "";
			}
		}

		public string url { get; }
		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return isDone ? request.Result : ""; } }
		public string error { get { return isDone ? failure : null; } }

		// The engine resumes a coroutine that waits on this request once it is done.
		internal bool WaitDone()
		{
			request.Wait(TimeSpan.FromSeconds(15));
			return true;
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s).Replace("%20", "+");
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// Drops both bounds; Unity keeps them in min and max fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.LoadScene(sceneName);
		}
	}
}

// The scripts import these namespaces and use nothing from them: one empty type makes each exist.
namespace UnityEngine.Networking
{
	public class UnityWebRequest
	{
	}
}

namespace UnityEngine.Networking.Types
{
	public enum NetworkID
	{
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
	}
}
