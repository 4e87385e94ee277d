// Stand-in of the Unity engine's 2D physics (UnityEngine.Physics2D): a plain one. Root bodies
// integrate gravity (counting, by mass, the gravityScale of the bodies under them: a car's wheels),
// forces, and torques over a moment of inertia from their box, in radians as in Unity. A force or
// torque on any body of a car moves the whole car, whose mass is the sum of its bodies' masses, as
// the wheel joints carry it in Unity.
// Contacts by boxes that turn with their body, with their trigger and collision messages. Dynamic
// bodies are pushed out of static and kinematic solid colliders, by the part of their turned box
// that lies over the other box, and settle flat on them (on their wheels, or on their roof) when
// what holds them up is under their centre. Held at one side only, a body is not levelled and
// keeps its spin: its weight tips it over the edge toward its free side until that side meets the
// ground. Dynamic bodies that meet are pushed apart by their masses; one held up by another (a car
// on a car) and not by the ground settles on it, or tips over its edge, in the same way. A wheel
// joint's motor spins its wheel and drives its car along x on the ground, or while the wheel rests
// on another body (over its middle); otherwise the wheel rolls with its car. A point raycast.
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
				box b = new box(c, owner(c));
				if (origin.x >= b.x0 && origin.x <= b.x1 && origin.y >= b.y0 && origin.y <= b.y1
					&& (best == null || c.transform.position.z < best.transform.position.z))
					best = c;
			}
			return new RaycastHit2D { hit = best };
		}

		struct box
		{
			internal float x0, x1, y0, y1;
			Vector2[] corners;

			/// <summary>The collider's box, turned as its root body (or, with none, its object) is turned, and its bounds.</summary>
			internal box(Collider2D c, Rigidbody2D r)
			{
				Vector3 p = c.transform.position, s = c.transform.lossyScale;
				double a = (r == null ? c.transform : r.transform).rotation.zangle * Math.PI / 180;
				float w = Math.Abs(c.size.x * s.x) / 2, h = Math.Abs(c.size.y * s.y) / 2;
				float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
				corners = new Vector2[4];
				x0 = y0 = float.MaxValue; x1 = y1 = float.MinValue;
				for (int i = 0; i < 4; i++)
				{
					float u = i == 1 || i == 2 ? w : -w, v = i < 2 ? -h : h;
					corners[i] = new Vector2(p.x + u * cos - v * sin, p.y + u * sin + v * cos);
					x0 = Math.Min(x0, corners[i].x); x1 = Math.Max(x1, corners[i].x);
					y0 = Math.Min(y0, corners[i].y); y1 = Math.Max(y1, corners[i].y);
				}
			}

			internal bool touches(box o) { return x0 <= o.x1 + 1e-4f && x1 >= o.x0 - 1e-4f && y0 <= o.y1 + 1e-4f && y1 >= o.y0 - 1e-4f; }

			/// <summary>The span of the turned box along y (or x) over the part of it that lies between lo and hi along x (or y).</summary>
			(float, float) span(bool y, float lo, float hi)
			{
				float min = float.MaxValue, max = float.MinValue;
				for (int i = 0; i < 4; i++)
				{
					Vector2 a = corners[i], b = corners[(i + 1) % 4];
					float a0 = y ? a.x : a.y, b0 = y ? b.x : b.y, a1 = y ? a.y : a.x, b1 = y ? b.y : b.x, t0 = 0, t1 = 1;
					if (a0 != b0)
					{
						float s = (lo - a0) / (b0 - a0), e = (hi - a0) / (b0 - a0);
						t0 = Math.Max(0, Math.Min(s, e)); t1 = Math.Min(1, Math.Max(s, e));
					}
					else if (a0 < lo || a0 > hi) continue;
					if (t0 > t1) continue;
					float p = a1 + (b1 - a1) * t0, q = a1 + (b1 - a1) * t1;
					min = Math.Min(min, Math.Min(p, q));
					max = Math.Max(max, Math.Max(p, q));
				}
				return (min, max);
			}

			/// <summary>The shortest move along x or y that takes this turned box out of o's bounds; zero when they do not overlap.</summary>
			internal Vector2 outof(box o)
			{
				(float ylo, float yhi) = span(true, o.x0, o.x1);
				(float xlo, float xhi) = span(false, o.y0, o.y1);
				float ox = Math.Min(xhi, o.x1) - Math.Max(xlo, o.x0), oy = Math.Min(yhi, o.y1) - Math.Max(ylo, o.y0);
				if (ox <= 0 || oy <= 0) return Vector2.zero;
				if (oy <= ox) return new Vector2(0, y0 + y1 >= o.y0 + o.y1 ? oy : -oy);
				return new Vector2(x0 + x1 >= o.x0 + o.x1 ? ox : -ox, 0);
			}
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

		/// <summary>The root body that moves a collider; null for a static one.</summary>
		static Rigidbody2D owner(Collider2D c)
		{
			Rigidbody2D r = body(c);
			return r == null ? null : root(r);
		}

		static bool ignored(Collider2D a, Collider2D b)
		{
			return layers.Contains((a.go.layer, b.go.layer)) || pairs.Contains((a, b));
		}

		static float mass(Rigidbody2D r) { return r.mass > 0 ? r.mass : 1; }

		/// <summary>A plain moment of inertia: m (w^2 + h^2) / 12 over the body's own solid boxes (1 x 1 with none), m the whole car's mass.</summary>
		static float inertia(Rigidbody2D r, float m)
		{
			float sum = 0;
			foreach (Collider2D c in r.go.GetComponents<Collider2D>())
			{
				float w = c.size.x * c.transform.lossyScale.x, h = c.size.y * c.transform.lossyScale.y;
				if (!c.isTrigger) sum += w * w + h * h;
			}
			return m * (sum > 0 ? sum : 2) / 12;
		}

		/// <summary>Moves a body out by d; it loses its speed into what it left.</summary>
		static void push(Rigidbody2D r, Vector2 d)
		{
			r.transform.position = r.transform.position + (Vector3)d;
			Vector2 v = r.velocity;
			if (d.x * v.x < 0) v.x = 0;
			if (d.y * v.y < 0) v.y = 0;
			r.velocity = v;
		}

		/// <summary>Two dynamic bodies that meet are pushed apart by their masses and share their speed along the push.</summary>
		static void meet(Rigidbody2D p, Rigidbody2D q, Vector2 d)
		{
			float share = mass(q) / (mass(p) + mass(q));
			p.transform.position = p.transform.position + (Vector3)d * share;
			q.transform.position = q.transform.position + (Vector3)d * (share - 1);
			Vector2 vp = p.velocity, vq = q.velocity;
			if ((vp.x - vq.x) * d.x < 0) vp.x = vq.x = vp.x * (1 - share) + vq.x * share;
			if ((vp.y - vq.y) * d.y < 0) vp.y = vq.y = vp.y * (1 - share) + vq.y * share;
			p.velocity = vp;
			q.velocity = vq;
		}

		/// <summary>A body held up between left and right settles flat (on its wheels, or on its roof past
		/// 90 degrees) when its centre is over them; else its weight tips it over the edge.</summary>
		static void settle(Rigidbody2D r, float left, float right, float weight, float all, IEnumerable<Collider2D> parts)
		{
			float x = r.transform.position.x, edge = Math.Max(left, Math.Min(right, x));
			if (edge != x)
			{
				r.angularVelocity += -gravity * weight * (edge - x) / inertia(r, all) * Time.fixedDeltaTime * 180 / (float)Math.PI;
				return;
			}
			// It turns about its lowest point, which stays where it rests.
			float a = r.rotation, flat = Math.Abs(a) <= 90 ? 0 : a > 0 ? 180 : -180, low = parts.Min(c => new box(c, r).y0);
			r.transform.localRotation = Quaternion.mul(Quaternion.axis(0, 0, 1, (flat - a) / 4), r.transform.lr);
			r.transform.position = r.transform.position + new Vector3(0, low - parts.Min(c => new box(c, r).y0), 0);
			r.angularVelocity = 0;
		}

		internal static void step()
		{
			float dt = Time.fixedDeltaTime;
			Dictionary<Rigidbody2D, Rigidbody2D> tops = new Dictionary<Rigidbody2D, Rigidbody2D>();
			foreach (GameObject g in Player.objects())
				foreach (Component c in g.components)
					if (c is Rigidbody2D r) tops[r] = root(r);
			// A body under another body's object moves with it: its forces go to the root body.
			foreach (KeyValuePair<Rigidbody2D, Rigidbody2D> b in tops)
			{
				if (b.Value == b.Key) continue;
				b.Value.force = b.Value.force + b.Key.force;
				b.Value.torque += b.Key.torque;
				b.Key.force = Vector2.zero;
				b.Key.torque = 0;
			}
			List<Rigidbody2D> roots = tops.Keys.Where(r => tops[r] == r).ToList();
			Dictionary<Rigidbody2D, float> weights = new Dictionary<Rigidbody2D, float>(), masses = new Dictionary<Rigidbody2D, float>();
			foreach (Rigidbody2D r in roots)
			{
				if (r.isKinematic)
				{
					if (r.target.HasValue) r.transform.position = new Vector3(r.target.Value.x, r.target.Value.y, r.transform.position.z);
				}
				else
				{
					// Gravity counts the bodies under this one (a car's wheels) by their mass; forces move them all.
					float weight = 0, all = 0;
					foreach (Rigidbody2D b in tops.Keys.Where(b => tops[b] == r))
					{
						weight += mass(b) * b.gravityScale;
						all += mass(b);
					}
					weights[r] = weight;
					masses[r] = all;
					r.velocity = new Vector2(r.velocity.x + r.force.x / all * dt, r.velocity.y + (gravity * weight + r.force.y) / all * dt);
					// Torque over the moment of inertia is in rad/s^2; angularVelocity is in degrees a second.
					r.angularVelocity += r.torque / inertia(r, all) * dt * 180 / (float)Math.PI;
					r.transform.position = r.transform.position + (Vector3)r.velocity * dt;
					r.transform.localRotation = Quaternion.mul(Quaternion.axis(0, 0, 1, r.angularVelocity * dt), r.transform.lr);
				}
				r.target = null;
				r.force = Vector2.zero;
				r.torque = 0;
			}
			List<Collider2D> solid = colliders().Where(c => !c.isTrigger).ToList();
			Dictionary<Collider2D, Rigidbody2D> owners = solid.ToDictionary(c => c, owner);
			List<Collider2D> statics = solid.Where(c => owners[c] == null || owners[c].isKinematic).ToList();
			List<box> fixeds = statics.Select(c => new box(c, owners[c])).ToList();
			List<Rigidbody2D> dynamic = roots.Where(r => !r.isKinematic).ToList();
			ILookup<Rigidbody2D, Collider2D> parts = solid.Where(c => owners[c] != null).ToLookup(c => owners[c]);
			HashSet<Rigidbody2D> grounded = new HashSet<Rigidbody2D>();
			// Dynamic bodies are pushed out of static and kinematic solid colliders and settle flat on
			// them (on their wheels, or on their roof past 90 degrees) when what holds them up is under
			// their centre; held at one side only, their weight tips them over its edge.
			foreach (Rigidbody2D r in dynamic)
			{
				bool ground = false;
				float left = float.MaxValue, right = float.MinValue;
				foreach (Collider2D c in parts[r])
				{
					box b = new box(c, r);
					for (int i = 0; i < statics.Count; i++)
					{
						Vector2 d = ignored(c, statics[i]) ? Vector2.zero : b.outof(fixeds[i]);
						if (d.x == 0 && d.y == 0) continue;
						push(r, d);
						b = new box(c, r);
						if (d.y > 0)
						{
							ground = true;
							left = Math.Min(left, fixeds[i].x0);
							right = Math.Max(right, fixeds[i].x1);
						}
						// On its own box rather than on its wheels, it does not slide.
						if (d.y > 0 && c.go == r.go) r.velocity = new Vector2(0, r.velocity.y);
					}
				}
				if (!ground) continue;
				grounded.Add(r);
				settle(r, left, right, weights[r], masses[r], parts[r]);
			}
			// A joint with its motor on drives its car along x while its wheel (its solid box) is on the
			// ground, or rests on another body (a car): it touches one of its solid boxes above its middle.
			List<(Rigidbody2D car, WheelJoint2D joint, float radius, bool ground)> wheels = new List<(Rigidbody2D, WheelJoint2D, float, bool)>();
			foreach (Rigidbody2D r in dynamic)
				foreach (WheelJoint2D j in r.go.GetComponents<WheelJoint2D>())
				{
					Collider2D c = j.connectedBody == null ? null : j.connectedBody.go.GetComponents<Collider2D>().FirstOrDefault(k => !k.isTrigger && k.enabled);
					if (c == null) continue;
					float radius = Math.Abs(c.size.x * c.transform.lossyScale.x) / 2;
					box b = new box(c, r);
					bool ground = statics.Where((s, i) => !ignored(c, s) && b.touches(fixeds[i])).Any()
						|| dynamic.Where(o => o != r).SelectMany(o => parts[o].Select(k => (k, under: new box(k, o))))
							.Any(u => !ignored(c, u.k) && b.touches(u.under) && b.y0 + b.y1 > u.under.y0 + u.under.y1);
					wheels.Add((r, j, radius, ground));
					if (j.useMotor && ground) r.velocity = new Vector2(-j.motor.motorSpeed * (float)Math.PI / 180 * radius, r.velocity.y);
				}
			// Dynamic bodies that meet, after the drive, so that a car that meets something is slowed.
			// One held up by another (and not by the ground) settles on it as on the ground.
			Dictionary<Rigidbody2D, (float left, float right)> held = new Dictionary<Rigidbody2D, (float, float)>();
			for (int i = 0; i < dynamic.Count; i++)
				for (int k = i + 1; k < dynamic.Count; k++)
					foreach (Collider2D a in parts[dynamic[i]])
						foreach (Collider2D b in parts[dynamic[k]])
						{
							box p = new box(a, dynamic[i]), q = new box(b, dynamic[k]);
							Vector2 d = ignored(a, b) ? Vector2.zero : p.outof(q);
							if (d.x == 0 && d.y == 0) continue;
							meet(dynamic[i], dynamic[k], d);
							if (d.y == 0) continue;
							(Rigidbody2D top, box under) = d.y > 0 ? (dynamic[i], q) : (dynamic[k], p);
							(float left, float right) h;
							if (!held.TryGetValue(top, out h)) h = (float.MaxValue, float.MinValue);
							held[top] = (Math.Min(h.left, under.x0), Math.Max(h.right, under.x1));
						}
			foreach (KeyValuePair<Rigidbody2D, (float left, float right)> h in held)
				if (!grounded.Contains(h.Key)) settle(h.Key, h.Value.left, h.Value.right, weights[h.Key], masses[h.Key], parts[h.Key]);
			// A wheel spins at its motor's speed in the air, and rolls with its car otherwise, so that
			// it keeps no stale spin for the motor to start from.
			foreach ((Rigidbody2D car, WheelJoint2D joint, float radius, bool ground) w in wheels)
			{
				float spin = w.joint.useMotor && !w.ground ? w.joint.motor.motorSpeed : -w.car.velocity.x / w.radius * 180 / (float)Math.PI;
				Rigidbody2D b = w.joint.connectedBody;
				b.angularVelocity = spin;
				b.transform.localRotation = Quaternion.mul(Quaternion.axis(0, 0, 1, spin * dt), b.transform.lr);
			}
			messages(colliders());
		}

		static void messages(List<Collider2D> all)
		{
			Dictionary<(Collider2D, Collider2D), bool> now = new Dictionary<(Collider2D, Collider2D), bool>();
			Rigidbody2D[] roots = all.Select(owner).ToArray();
			box[] boxes = all.Select((c, i) => new box(c, roots[i])).ToArray();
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
