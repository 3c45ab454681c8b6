// Stand-in for the Unity engine: plain physics. Bodies move by their velocity with no gravity or
// collision response; colliders are boxes, and the contact messages follow from their overlaps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;
		public float gravityScale = 1;
		public bool simulated = true;
		public RigidbodyType2D bodyType;

		/// <summary>
		/// Always true in this stub; Unity returns false while the body is asleep.
		/// </summary>
		public bool IsAwake() => true;

		public void AddForce(Vector2 force) {
			velocity.x += force.x / mass * Time.deltaTime;
			velocity.y += force.y / mass * Time.deltaTime;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	/// <summary>3D colliders meet only 3D colliders, with the 3D messages.</summary>
	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public static class Physics2D {
		private static readonly HashSet<(Component, Component)> ignored = new HashSet<(Component, Component)>();
		private static HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) {
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Contains((collider1, collider2));

		/// <summary>A collider on a layer in the mask within radius of the point, or null.</summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
			Colliders().OfType<Collider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && Near(c, point, radius));

		internal static void Clear() {
			ignored.Clear();
			contacts.Clear();
		}

		/// <summary>Moves the bodies, then sends Enter for pairs that began to overlap and Exit for pairs that stopped.</summary>
		internal static void Step() {
			// Only velocity moves bodies in this stub and gravityScale is never read, unlike
			// Unity, which also pulls dynamic bodies down by gravity each step.
			foreach (Rigidbody2D body in Host.Scene().SelectMany(g => g.GetComponents<Rigidbody2D>()))
				if (body.simulated && body.bodyType != RigidbodyType2D.Static)
					body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
			Behaviour[] colliders = Colliders();
			var now = new HashSet<(Component, Component)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
					if (Touch(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
			HashSet<(Component, Component)> before = contacts;
			contacts = now;
			foreach (var pair in now.Where(p => !before.Contains(p))) Message(pair, "Enter");
			foreach (var pair in before.Where(p => !now.Contains(p))) Message(pair, "Exit");
		}

		private static Behaviour[] Colliders() =>
			Host.Scene().SelectMany(g => g.GetComponents<Behaviour>()).Where(c => c.enabled && (c is Collider2D || c is Collider)).ToArray();

		private static bool Touch(Component a, Component b) {
			bool flat = a is Collider2D;
			if (flat != b is Collider2D || a.gameObject == b.gameObject) return false;
			// A 3D pair needs no Rigidbody here, unlike Unity, which sends 3D contact messages
			// only when a rigidbody is involved.
			if (flat && (ignored.Contains((a, b)) || !Simulated(a) && !Simulated(b))) return false;
			var (ca, ha) = Bounds(a);
			var (cb, hb) = Bounds(b);
			return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y && (flat || Math.Abs(ca.z - cb.z) < ha.z + hb.z);
		}

		private static bool Simulated(Component c) => c.GetComponent<Rigidbody2D>()?.simulated == true;

		private static bool Near(Component c, Vector2 point, float radius) {
			var (centre, half) = Bounds(c);
			float dx = Math.Max(Math.Abs(point.x - centre.x) - half.x, 0), dy = Math.Max(Math.Abs(point.y - centre.y) - half.y, 0);
			return dx * dx + dy * dy <= radius * radius;
		}

		/// <summary>The collider's centre and half size, scaled by its object.</summary>
		private static (Vector3, Vector3) Bounds(Component c) {
			// A CircleCollider2D counts as a square of side twice its radius here, for contacts
			// and for OverlapCircle alike, where Unity uses the round shape.
			Vector3 size = c switch {
				BoxCollider2D box => box.size,
				CircleCollider2D circle => new Vector3(2 * circle.radius, 2 * circle.radius),
				_ => ((BoxCollider)c).size
			};
			Vector3 scale = c.transform.localScale;
			return (c.transform.position, new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z)) * 0.5f);
		}

		private static void Message((Component a, Component b) pair, string kind) {
			bool flat = pair.a is Collider2D;
			bool trigger = IsTrigger(pair.a) || IsTrigger(pair.b);
			string message = (trigger ? "OnTrigger" : "OnCollision") + kind + (flat ? "2D" : "");
			foreach (var (self, other) in new[] { pair, (pair.b, pair.a) }) {
				if (!self) continue;
				object data = trigger ? other : flat ? new Collision2D { gameObject = other.gameObject } : new Collision { gameObject = other.gameObject };
				Host.SendAll(self.gameObject, message, data);
			}
		}

		private static bool IsTrigger(Component c) => c is Collider2D c2 ? c2.isTrigger : ((Collider)c).isTrigger;
	}
}
