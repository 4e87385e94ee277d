// Stand-in of the Unity engine (UnityEngine): the static services (application, time, input,
// resources, saves, GUI buttons, log). Their state lives in the stand-in's Player.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static string loadedLevelName { get { return Player.level; } }

		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) { Player.pendingload = name; }

		public static void Quit() { Player.quit = true; }
	}

	public static class Screen
	{
		internal const int width = 1024;

		public static int height { get { return 768; } }
	}

	public static class Time
	{
		internal const float step = 0.02f;

		public static float time { get { return Player.time; } }
		public static float deltaTime { get { return step; } }
		public static float fixedDeltaTime { get { return step; } }
	}

	public static class Input
	{
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index) { return new Touch(); }

		public static bool GetMouseButtonDown(int button) { return button == 0 && Player.mousedown; }

		public static bool GetMouseButton(int button) { return button == 0 && Player.mousebutton; }

		public static Vector3 mousePosition { get { return Player.mouseposition; } }
	}

	public static class Resources
	{
		/// <summary>The prefab or sprite of the placeholder layout at that path; null for an unknown path.</summary>
		public static Object Load(string path) { return Player.resource(path); }

		public static Object Load(string path, System.Type systemTypeInstance)
		{
			Object o = Player.resource(path);
			return systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}
	}

	/// <summary>Saves in memory; the host keeps them between its runs, as a device does.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt(string key) { return saved.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static float GetFloat(string key) { return saved.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static string GetString(string key) { return saved.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { saved[key] = value; }

		internal static IEnumerable<KeyValuePair<string, object>> all() { return saved.OrderBy(p => p.Key, System.StringComparer.Ordinal); }
	}

	public static class GUI
	{
		/// <summary>True on the frame the mouse goes down inside the rectangle (GUI y from the top).</summary>
		public static bool Button(Rect position, string text)
		{
			Player.buttons[text] = position;
			return Player.mousedown && position.holds(Player.mouseposition.x, Screen.height - Player.mouseposition.y);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Player.output("" + message); }
	}
}
