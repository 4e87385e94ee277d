// Stand-in of the Unity engine (UnityEngine): the player loop. It loads the placeholder scenes,
// creates and destroys objects, runs the scripts' messages frame by frame (Main as UnityScript's
// Awake, Start, FixedUpdate, physics, contacts, Update, OnGUI, OnPostRender) and keeps the input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Player
	{
		internal static Action<string> output = Console.WriteLine;
		internal static List<string> errors = new List<string>();
		internal static List<GameObject> roots = new List<GameObject>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static List<Object> destroys = new List<Object>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static Dictionary<string, Rect> buttons = new Dictionary<string, Rect>();
		internal static string level = "";
		internal static string pendingload;
		internal static float time;
		static long frames;
		internal static Vector3 mouseposition;
		internal static bool mousebutton, mousedown, quit;
		static bool mousewas;
		static Layout layout;

		/// <summary>A launch: no objects, time 0, the save given (none for a fresh install); then the scene is loaded.</summary>
		internal static void boot(string scene = "titre", Dictionary<string, object> save = null)
		{
			layout = layout ?? Layout.read(System.IO.Path.Combine(AppContext.BaseDirectory, "scenes.txt"));
			foreach (GameObject g in roots.ToList()) forget(g);
			roots.Clear();
			kept.Clear();
			destroys.Clear();
			resources.Clear();
			buttons.Clear();
			errors = new List<string>();
			PlayerPrefs.saved = save ?? new Dictionary<string, object>();
			Physics2D.reset();
			Random.rng = new System.Random();
			time = 0;
			frames = 0;
			mouseposition = Vector3.zero;
			mousebutton = mousedown = mousewas = quit = false;
			pendingload = null;
			load(scene);
		}

		static void load(string scene)
		{
			foreach (GameObject g in roots.ToList())
				if (!kept.Contains(g)) { forget(g); roots.Remove(g); }
			level = scene;
			output("load " + scene);
			List<GameObject> made = layout.scene(scene);
			roots.AddRange(made);
			awake(made);
		}

		internal static void frame()
		{
			// Time advances by exactly 0.02 seconds each frame, so after 50 frames Time.time is 1,
			// whereas Unity follows real elapsed time.
			time = (float)(++frames * 0.02);
			mousedown = mousebutton && !mousewas;
			mousewas = mousebutton;
			buttons.Clear();
			foreach (MonoBehaviour b in behaviours())
				if (!b.started && b.enabled) { b.started = true; call(b, "Start"); }
			// FixedUpdate and one physics step run exactly once per frame here, whereas Unity runs
			// them zero or more times per frame to keep pace with real time.
			foreach (MonoBehaviour b in running()) call(b, "FixedUpdate");
			Physics2D.step();
			foreach (MonoBehaviour b in running()) call(b, "Update");
			foreach (MonoBehaviour b in running()) call(b, "OnGUI");
			foreach (MonoBehaviour b in running())
				if (b.gameObject.camera != null) call(b, "OnPostRender");
			foreach (GameObject g in objects())
				foreach (Component c in g.components)
					if (c is AudioSource a) a.advance(Time.step);
			foreach (Object o in destroys.ToList()) remove(o);
			destroys.Clear();
			if (pendingload != null) { string s = pendingload; pendingload = null; load(s); }
		}

		internal static void run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.step); n > 0 && !quit; n--) frame();
		}

		internal static IEnumerable<GameObject> objects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject g in roots.ToList()) tree(g, all);
			return all;
		}

		internal static void tree(GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (Transform c in g.tr.children) tree(c.go, all);
		}

		static List<MonoBehaviour> behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects())
				foreach (Component c in g.components)
					if (c is MonoBehaviour m) list.Add(m);
			return list;
		}

		static IEnumerable<MonoBehaviour> running() { return behaviours().Where(b => b.started && b.enabled); }

		internal static string path(GameObject g)
		{
			return (g.tr.par == null ? "" : path(g.tr.par.go)) + "/" + g.name;
		}

		static Camera main;

		/// <summary>The camera of the object named "Main Camera" (Unity's MainCamera tag).</summary>
		internal static Camera maincamera()
		{
			if (main != null && main.go.name == "Main Camera") return main;
			main = null;
			foreach (GameObject g in objects())
				if (g.name == "Main Camera" && g.camera != null) return main = g.camera;
			return null;
		}

		internal static Object resource(string name)
		{
			if (!resources.TryGetValue(name, out Object o))
				resources[name] = o = layout.resource(name);
			return o;
		}

		/// <summary>"/a/b" from a root object, "a/b" a path anywhere, "a" any object so named.</summary>
		internal static GameObject find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in objects())
			{
				if (g.name != parts[parts.Length - 1]) continue;
				Transform t = g.tr;
				int i = parts.Length - 2;
				while (i >= 0 && t.par != null && t.par.go.name == parts[i]) { t = t.par; i--; }
				if (i < 0 && (!rooted || t.par == null)) return g;
			}
			return null;
		}

		internal static GameObject instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = clone(original, null, map);
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform)) remap(c, map);
			copy.name = original.name + "(Clone)";
			copy.tr.lp = position;
			copy.tr.lr = rotation.normalized;
			roots.Add(copy);
			awake(new List<GameObject> { copy });
			return copy;
		}

		static GameObject clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject n = new GameObject(g.name) { layer = g.layer };
			map[g] = n;
			map[g.tr] = n.tr;
			n.tr.lp = g.tr.lp;
			n.tr.lr = g.tr.lr;
			n.tr.ls = g.tr.ls;
			if (parent != null) { n.tr.par = parent; parent.children.Add(n.tr); }
			foreach (Component c in g.components)
			{
				if (c is Transform) continue;
				Component k = (Component)Activator.CreateInstance(c.GetType(), true);
				// Every instance field is copied as it stands, private and non-serialized ones
				// included; Unity's Instantiate copies only serialized fields and leaves the rest
				// at their initial values.
				foreach (FieldInfo f in fields(c.GetType())) f.SetValue(k, f.GetValue(c));
				n.add(k);
				k.cloned();
				map[c] = k;
			}
			foreach (Transform child in g.tr.children) clone(child.go, n.tr, map);
			return n;
		}

		/// <summary>References to objects of the copied tree point at their copies, as in Unity.</summary>
		static void remap(Component c, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in fields(c.GetType()))
				if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
		}

		static IEnumerable<FieldInfo> fields(Type t)
		{
			for (; t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		/// <summary>Main (UnityScript's Awake) on every script once the whole tree is built; sounds set to play on awake start.</summary>
		static void awake(List<GameObject> made)
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject g in made) tree(g, all);
			foreach (GameObject g in all)
				foreach (Component c in g.components.ToList())
				{
					if (c is MonoBehaviour) call(c, "Main");
					if (c is AudioSource a && a.playOnAwake) a.Play();
				}
		}

		internal static void keep(GameObject g) { kept.Add(g); }

		/// <summary>Destroy takes effect at the end of the frame.</summary>
		internal static void destroy(Object o)
		{
			if ((object)o != null && !o.destroyed) destroys.Add(o);
		}

		static void remove(Object o)
		{
			if (o is GameObject g)
			{
				if (g.tr.par != null) g.tr.par.children.Remove(g.tr); else roots.Remove(g);
				kept.Remove(g);
				// A destroyed object and its children are only flagged, and none of their scripts
				// receives OnDestroy, unlike Unity.
				forget(g);
			}
			else if (o is Component c)
			{
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else if (o != null) o.destroyed = true;
		}

		static void forget(GameObject g)
		{
			List<GameObject> all = new List<GameObject>();
			tree(g, all);
			foreach (GameObject x in all)
			{
				x.destroyed = true;
				foreach (Component c in x.components) c.destroyed = true;
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] lookup(Type t, string name)
		{
			if (!methods.TryGetValue((t, name), out MethodInfo[] m))
			{
				List<MethodInfo> found = new List<MethodInfo>();
				for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
					found.AddRange(k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1 && !found.Any(y => y.GetBaseDefinition() == x.GetBaseDefinition())));
				methods[(t, name)] = m = found.ToArray();
			}
			return m;
		}

		/// <summary>Calls the script's method of that name (public or not); an exception is logged and the frame goes on.</summary>
		internal static bool call(Component c, string name, object arg = null, bool hasarg = false)
		{
			MethodInfo[] ms = lookup(c.GetType(), name);
			if (ms.Length == 0) return false;
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasarg ? 1 : 0)) ?? ms[0];
			try
			{
				m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Exception x = e.InnerException;
				string line = "Exception " + x.GetType().Name + " in " + c.GetType().Name + "." + name + ": " + x.Message
					+ " " + (x.StackTrace ?? "").Split('\n')[0].Trim();
				errors.Add(line);
				output(line);
			}
			return true;
		}

		internal static void message(GameObject g, string name, object arg, bool hasarg)
		{
			bool any = false;
			foreach (Component c in g.components.ToList())
				if (c is MonoBehaviour) any |= call(c, name, arg, hasarg);
			if (!any) output("SendMessage " + name + " has no receiver!");
		}

		/// <summary>Where the host puts the mouse to press NAME: a GUI button's label, or a collider object shown by its camera.</summary>
		internal static Vector3? screenpoint(string name)
		{
			if (buttons.TryGetValue(name, out Rect r))
				return new Vector3(r.x + r.width / 2, Screen.height - (r.y + r.height / 2), 0);
			IEnumerable<GameObject> found = name.Contains("/")
				? new[] { find(name) }.Where(g => g != null)
				: objects().Where(g => g.name == name);
			foreach (GameObject g in found)
			{
				if (g.collider2D == null) continue;
				Camera cam = null;
				for (Transform t = g.tr; t != null && cam == null; t = t.par) cam = t.go.camera;
				cam = cam ?? maincamera();
				if (cam == null) continue;
				Vector3 p = cam.WorldToScreenPoint(g.tr.position);
				if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height) return p;
			}
			return null;
		}
	}
}
