// Stand-in of the Unity engine's 2D physics (UnityEngine.Physics2D): a plain one. Gravity, forces,
// torques and velocities for root bodies; axis-aligned box contacts with their trigger and
// collision messages; dynamic bodies pushed up out of static colliders; wheel joint motors that
// spin their wheel and drive their car along x on the ground; a point raycast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics2D
	{
		const float gravity = -9.81f;
		static HashSet<(int, int)> layers = new HashSet<(int, int)>();
		static HashSet<(Collider2D, Collider2D)> pairs = new HashSet<(Collider2D, Collider2D)>();
		static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

		internal static void reset()
		{
			layers.Clear();
			pairs.Clear();
			contacts.Clear();
		}

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			layers.Add((layer1, layer2));
			layers.Add((layer2, layer1));
		}

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
		{
			pairs.Add((collider1, collider2));
			pairs.Add((collider2, collider1));
		}

		/// <summary>With a zero direction: the collider whose box holds the point (the nearest in z).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D best = null;
			foreach (Collider2D c in colliders())
			{
				box b = new box(c);
				if (origin.x >= b.x0 && origin.x <= b.x1 && origin.y >= b.y0 && origin.y <= b.y1
					&& (best == null || c.transform.position.z < best.transform.position.z))
					best = c;
			}
			return new RaycastHit2D { hit = best };
		}

		struct box
		{
			internal float x0, x1, y0, y1;

			internal box(Collider2D c)
			{
				Vector3 p = c.transform.position, s = c.transform.lossyScale;
				float w = Math.Abs(c.size.x * s.x) / 2, h = Math.Abs(c.size.y * s.y) / 2;
				x0 = p.x - w; x1 = p.x + w; y0 = p.y - h; y1 = p.y + h;
			}

			internal bool touches(box o) { return x0 <= o.x1 + 1e-4f && x1 >= o.x0 - 1e-4f && y0 <= o.y1 + 1e-4f && y1 >= o.y0 - 1e-4f; }
		}

		static List<Collider2D> colliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject g in Player.objects())
				foreach (Component c in g.components)
					if (c is Collider2D k && k.enabled) list.Add(k);
			return list;
		}

		/// <summary>The body a collider belongs to: the nearest Rigidbody2D on its object or above.</summary>
		static Rigidbody2D body(Component c)
		{
			for (Transform t = c.transform; t != null; t = t.par)
			{
				Rigidbody2D r = t.go.rigidbody2D;
				if (r != null) return r;
			}
			return null;
		}

		static Rigidbody2D root(Rigidbody2D r)
		{
			Rigidbody2D top = r;
			for (Transform t = r.transform.par; t != null; t = t.par)
				if (t.go.rigidbody2D != null) top = t.go.rigidbody2D;
			return top;
		}

		static bool ignored(Collider2D a, Collider2D b)
		{
			return layers.Contains((a.go.layer, b.go.layer)) || pairs.Contains((a, b));
		}

		internal static void step()
		{
			float dt = Time.fixedDeltaTime;
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (GameObject g in Player.objects())
				foreach (Component c in g.components)
					if (c is Rigidbody2D r) bodies.Add(r);
			// A body under another body's object moves with it: its forces go to the root body.
			foreach (Rigidbody2D r in bodies)
			{
				Rigidbody2D top = root(r);
				if (top == r) continue;
				top.force = top.force + r.force;
				top.torque += r.torque;
				r.force = Vector2.zero;
				r.torque = 0;
			}
			foreach (Rigidbody2D r in bodies.Where(r => root(r) == r))
			{
				if (r.isKinematic)
				{
					if (r.target.HasValue) r.transform.position = new Vector3(r.target.Value.x, r.target.Value.y, r.transform.position.z);
				}
				else
				{
					float m = r.mass > 0 ? r.mass : 1;
					r.velocity = new Vector2(r.velocity.x + r.force.x / m * dt, r.velocity.y + (gravity * r.gravityScale + r.force.y / m) * dt);
					r.angularVelocity += r.torque / m * dt;
					r.transform.position = r.transform.position + (Vector3)r.velocity * dt;
					r.transform.localRotation = Quaternion.mul(Quaternion.axis(0, 0, 1, r.angularVelocity * dt), r.transform.lr);
				}
				r.target = null;
				r.force = Vector2.zero;
				r.torque = 0;
			}
			List<Collider2D> all = colliders();
			List<Collider2D> statics = all.Where(c => !c.isTrigger && body(c) == null).ToList();
			// Dynamic bodies are pushed up out of static solid colliders and lose their downward speed and spin.
			foreach (Rigidbody2D r in bodies.Where(r => root(r) == r && !r.isKinematic))
			{
				float up = 0;
				foreach (Collider2D c in all)
				{
					if (c.isTrigger || body(c) == null || root(body(c)) != r) continue;
					box b = new box(c);
					foreach (Collider2D s in statics)
					{
						box o = new box(s);
						if (!ignored(c, s) && b.touches(o)) up = Math.Max(up, o.y1 - b.y0);
					}
				}
				if (up > 0)
				{
					r.transform.position = r.transform.position + new Vector3(0, up, 0);
					if (r.velocity.y < 0) r.velocity = new Vector2(r.velocity.x, 0);
					r.angularVelocity = 0;
				}
			}
			// A joint with its motor on spins its wheel; a spinning wheel on the ground drives its car.
			foreach (Rigidbody2D r in bodies.Where(r => root(r) == r && !r.isKinematic))
				foreach (WheelJoint2D j in r.go.GetComponents<WheelJoint2D>())
				{
					Rigidbody2D wheel = j.connectedBody;
					if (!j.useMotor || wheel == null || wheel.destroyed) continue;
					float speed = j.motor.motorSpeed;
					wheel.angularVelocity = speed;
					wheel.transform.localRotation = Quaternion.mul(Quaternion.axis(0, 0, 1, speed * dt), wheel.transform.lr);
					foreach (Collider2D c in wheel.go.GetComponents<Collider2D>())
					{
						if (c.isTrigger || !c.enabled) continue;
						box b = new box(c);
						if (statics.Any(s => !ignored(c, s) && b.touches(new box(s))))
							r.velocity = new Vector2(-speed * (float)Math.PI / 180 * (b.x1 - b.x0) / 2, r.velocity.y);
					}
				}
			messages(colliders());
		}

		static void messages(List<Collider2D> all)
		{
			Dictionary<(Collider2D, Collider2D), bool> now = new Dictionary<(Collider2D, Collider2D), bool>();
			box[] boxes = all.Select(c => new box(c)).ToArray();
			Rigidbody2D[] roots = all.Select(c => { Rigidbody2D r = body(c); return r == null ? null : root(r); }).ToArray();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					if (roots[i] == null && roots[j] == null) continue;
					if (roots[i] == roots[j]) continue;
					if (ignored(all[i], all[j]) || !boxes[i].touches(boxes[j])) continue;
					now[(all[i], all[j])] = all[i].isTrigger || all[j].isTrigger;
				}
			foreach (KeyValuePair<(Collider2D, Collider2D), bool> p in now)
				send(p.Key, p.Value, contacts.ContainsKey(p.Key) ? "Stay2D" : "Enter2D");
			foreach (KeyValuePair<(Collider2D, Collider2D), bool> p in contacts)
				if (!now.ContainsKey(p.Key) && !p.Key.Item1.destroyed && !p.Key.Item2.destroyed) send(p.Key, p.Value, "Exit2D");
			contacts = now;
		}

		static void send((Collider2D, Collider2D) pair, bool trigger, string phase)
		{
			if (trigger)
			{
				call(pair.Item1.go, "OnTrigger" + phase, pair.Item2);
				call(pair.Item2.go, "OnTrigger" + phase, pair.Item1);
			}
			else
			{
				call(pair.Item1.go, "OnCollision" + phase, new Collision2D { other = pair.Item2.go });
				call(pair.Item2.go, "OnCollision" + phase, new Collision2D { other = pair.Item1.go });
			}
		}

		static void call(GameObject g, string name, object arg)
		{
			foreach (Component c in g.components.ToList())
				if (c is MonoBehaviour) Player.call(c, name, arg, true);
		}
	}
}
