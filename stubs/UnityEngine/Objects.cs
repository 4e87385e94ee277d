// Stand-in of the Unity engine (UnityEngine): the object tree. Objects, components, game objects
// and transforms with their parent chain, lookups and messages, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string objname = "";
		internal bool destroyed;

		public virtual string name { get { return objname; } set { objname = value; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Player.instantiate((GameObject)original, position, rotation);
		}

		public static void Destroy(Object obj) { Player.destroy(obj); }

		public static void DontDestroyOnLoad(Object obj) { Player.keep((GameObject)obj); }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool anull = (object)a == null || a.destroyed;
			bool bnull = (object)b == null || b.destroyed;
			if (anull || bnull) return anull && bnull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }
	}

	public class Component : Object
	{
		internal GameObject go;

		public override string name { get { return go.name; } set { go.name = value; } }
		public Transform transform { get { return go.transform; } }
		public GameObject gameObject { get { return go; } }
		public Rigidbody2D rigidbody2D { get { return go.rigidbody2D; } }
		public Renderer renderer { get { return go.renderer; } }
		public Camera camera { get { return go.camera; } }
		public Collider2D collider2D { get { return go.collider2D; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }

		public Component[] GetComponents(Type type) { return go.GetComponents(type); }

		public Component GetComponentInChildren(Type type) { return go.childcomponent(type); }

		/// <summary>Called on a copy made by Instantiate, after its fields were copied.</summary>
		internal virtual void cloned() { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tr;
		int lay;

		internal GameObject(string name)
		{
			objname = name;
			tr = new Transform();
			add(tr);
		}

		internal void add(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public static GameObject Find(string name) { return Player.find(name); }

		public Transform transform { get { return tr; } }
		public int layer { get { return lay; } set { lay = value; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			return components.FindAll(type.IsInstanceOfType).ToArray();
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		internal Component childcomponent(Type type)
		{
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in tr.children)
			{
				c = child.go.childcomponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public void SendMessage(string methodName) { Player.message(this, methodName, null, false); }

		public void SendMessage(string methodName, object value) { Player.message(this, methodName, value, true); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;
		internal Transform par;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		internal Quaternion localRotation { get { return lr; } set { lr = value.normalized; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 position
		{
			get { return par == null ? lp : par.point(lp); }
			set { lp = par == null ? value : par.inversepoint(value); }
		}

		public Quaternion rotation
		{
			get { return par == null ? lr : Quaternion.mul(par.rotation, lr); }
			set { lr = par == null ? value.normalized : Quaternion.mul(par.rotation.inverse, value.normalized); }
		}

		internal Vector3 lossyScale { get { return par == null ? ls : Vector3.scale(par.lossyScale, ls); } }

		internal Vector3 point(Vector3 p)
		{
			Vector3 v = lp + lr.rotate(Vector3.scale(ls, p));
			return par == null ? v : par.point(v);
		}

		internal Vector3 inversepoint(Vector3 w)
		{
			Vector3 v = par == null ? w : par.inversepoint(w);
			return Vector3.unscale(lr.inverse.rotate(Vector3.minus(v, lp)), ls);
		}

		public Transform parent
		{
			get { return par; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				if (par != null) par.children.Remove(this); else Player.roots.Remove(go);
				par = value;
				if (par != null) par.children.Add(this); else Player.roots.Add(go);
				position = p;
				rotation = r;
				ls = par == null ? s : Vector3.unscale(s, par.lossyScale);
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		public Vector3 TransformDirection(Vector3 direction) { return rotation.rotate(direction); }

		public Vector3 TransformDirection(float x, float y, float z) { return TransformDirection(new Vector3(x, y, z)); }

		public void Rotate(Vector3 eulerAngles) { localRotation = Quaternion.mul(lr, Quaternion.euler(eulerAngles.x, eulerAngles.y, eulerAngles.z)); }

		public void Translate(Vector3 translation) { position = position + TransformDirection(translation); }

		public void LookAt(Transform target)
		{
			rotation = Quaternion.look(Vector3.minus(target.position, position), Vector3.up);
		}

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}
}
