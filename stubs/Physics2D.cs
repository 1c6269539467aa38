// Stand-in for Unity's 2D physics (part of the UnityEngine stand-in): plain physics, not Box2D. Bodies
// fall and move at the frame's step, colliders are boxes (a circle by its box), a body is pushed out of a
// collider that has no body, so it rests on the ground (with friction 0.4, the default), and OnCollisionEnter2D goes to both sides when
// two colliders start to touch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1, mass = 1;
		Vector2 force;
		public void AddForce (Vector2 f) { force += f; }
		internal void Move (float dt) {
			velocity += (force / mass + new Vector2(0, -9.81f) * gravityScale) * dt;
			force = Vector2.zero;
			transform.position += (Vector3)(velocity * dt);
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public abstract class Collider2D : Behaviour {
		public Vector2 offset;
		internal abstract Vector2 half { get; }
		internal Vector2 center => (Vector2)transform.position + offset;
		internal Vector2 min => center - half;
		internal Vector2 max => center + half;
		internal bool Overlaps (Vector2 lo, Vector2 hi) => min.x <= hi.x && max.x >= lo.x && min.y <= hi.y && max.y >= lo.y;
		// Whether the segment from a to b crosses the box (the slab test).
		internal bool Crosses (Vector2 a, Vector2 b) {
			float t0 = 0, t1 = 1;
			for (int i = 0; i < 2; i++) {
				float d = b[i] - a[i];
				if (d == 0) {
					if (a[i] < min[i] || a[i] > max[i])
						return false;
					continue;
				}
				float u = (min[i] - a[i]) / d, v = (max[i] - a[i]) / d;
				t0 = Math.Max(t0, Math.Min(u, v));
				t1 = Math.Min(t1, Math.Max(u, v));
			}
			return t0 <= t1;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
		internal override Vector2 half => size / 2;
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override Vector2 half => new Vector2(radius, radius);
	}

	public static class Physics2D {
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<int> ignored = new HashSet<int>();

		public static bool Linecast (Vector2 start, Vector2 end, int layerMask) => Colliders(layerMask).Any(c => c.Crosses(start, end));
		public static Collider2D OverlapArea (Vector2 pointA, Vector2 pointB, int layerMask, float minDepth, float maxDepth) =>
			Colliders(layerMask).FirstOrDefault(c => c.transform.position.z >= minDepth && c.transform.position.z <= maxDepth
				&& c.Overlaps(new Vector2(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y)), new Vector2(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y))));
		public static Collider2D OverlapPoint (Vector2 point, int layerMask = ~0) => Colliders(layerMask).FirstOrDefault(c => c.Overlaps(point, point));
		// The host's part: the layer collision matrix of the project's settings.
		public static void IgnoreLayerCollision (int layer1, int layer2) {
			ignored.Add(layer1 * 32 + layer2);
			ignored.Add(layer2 * 32 + layer1);
		}

		static IEnumerable<Collider2D> Colliders (int layerMask) =>
			Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && (layerMask >> c.gameObject.layer & 1) == 1);

		internal static void Step (float dt) {
			Rigidbody2D[] bodies = Object.FindObjectsOfType<Rigidbody2D>();
			foreach (Rigidbody2D body in bodies)
				body.Move(dt);
			Collider2D[] all = Colliders(~0).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Rigidbody2D body in bodies)
				foreach (Collider2D a in all.Where(c => c.gameObject == body.gameObject))
					foreach (Collider2D b in all.Where(c => c.gameObject != body.gameObject && !ignored.Contains(c.gameObject.layer * 32 + a.gameObject.layer))) {
						if (!a.Overlaps(b.min, b.max) || now.Contains((b, a)))
							continue;
						if (b.GetComponent<Rigidbody2D>() == null)
							PushOut(body, a, b, dt);
						now.Add((a, b));
						if (!touching.Contains((a, b)) && !touching.Contains((b, a))) {
							a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
							b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
						}
					}
			touching = now;
		}

		// Moves the body out of a collider without a body along the shorter way, and stops it going in.
		static void PushOut (Rigidbody2D body, Collider2D a, Collider2D b, float dt) {
			Vector2 depth = new Vector2(Math.Min(a.max.x - b.min.x, b.max.x - a.min.x), Math.Min(a.max.y - b.min.y, b.max.y - a.min.y));
			if (depth.x <= 0 || depth.y <= 0)
				return;
			int i = depth.x < depth.y ? 0 : 1;
			float move = a.center[i] < b.center[i] ? -depth[i] : depth[i];
			Vector3 p = body.transform.position;
			if (i == 0) {
				p.x += move;
				if (body.velocity.x * move < 0)
					body.velocity.x = 0;
			} else {
				p.y += move;
				if (body.velocity.y * move < 0)
					body.velocity.y = 0;
				if (move > 0)
					body.velocity.x = Math.Sign(body.velocity.x) * Math.Max(0, Math.Abs(body.velocity.x) - 0.4f * 9.81f * body.gravityScale * dt);
			}
			body.transform.position = p;
		}
	}
}
