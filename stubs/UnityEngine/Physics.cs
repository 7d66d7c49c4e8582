// Plain stand-in for the game engine's 2D physics (not a rebuild): axis-aligned boxes, bodies that
// move by their velocity and are pushed out of solid colliders, and the contact messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
		/// <summary>Unscaled size and centre of the shape, before the offset.</summary>
		internal virtual Vector2 shapeSize => new Vector2(0, 0);
		internal virtual Vector2 shapeCenter => new Vector2(0, 0);
		public Bounds bounds {
			get {
				Vector3 s = transform.localScale;
				Vector2 c = new Vector2(shapeCenter.x + offset.x, shapeCenter.y + offset.y);
				return new Bounds(transform.position + new Vector3(c.x * s.x, c.y * s.y),
					new Vector3(Math.Abs(shapeSize.x * s.x), Math.Abs(shapeSize.y * s.y)));
			}
		}
		internal bool live => !destroyed && isActiveAndEnabled;
	}
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 shapeSize => size;
	}
	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override Vector2 shapeSize => new Vector2(radius * 2, radius * 2);
	}
	public class PolygonCollider2D : Collider2D {
		public Vector2[] points = new Vector2[0];
		internal override Vector2 shapeSize => points.Length == 0 ? new Vector2(0, 0) :
			new Vector2(points.Max(p => p.x) - points.Min(p => p.x), points.Max(p => p.y) - points.Min(p => p.y));
		internal override Vector2 shapeCenter => points.Length == 0 ? new Vector2(0, 0) :
			new Vector2((points.Max(p => p.x) + points.Min(p => p.x)) / 2, (points.Max(p => p.y) + points.Min(p => p.y)) / 2);
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;
		internal Vector2 force;
		public void AddForce(Vector2 f) { force = new Vector2(force.x + f.x, force.y + f.y); }
		public void Sleep() { force = new Vector2(0, 0); }
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
		public Collider2D collider { get; internal set; }
	}

	public struct RaycastHit2D {
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D {
		const float Touch = 0.01f;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		static bool Overlap(Bounds a, Bounds b, float margin) =>
			Math.Abs(a.center.x - b.center.x) < a.extents.x + b.extents.x + margin &&
			Math.Abs(a.center.y - b.center.y) < a.extents.y + b.extents.y + margin;

		static Rigidbody2D Body(Collider2D c) => c.GetComponentInParent<Rigidbody2D>();

		/// <summary>
		/// The angle is ignored in this stub, and the hit area is the axis-aligned box around the
		/// start and end boxes, so a diagonal cast also meets colliders off its path; Unity turns
		/// the box by angle and sweeps only along the path.
		/// </summary>
		public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance) {
			Vector3 end = (Vector3)origin + ((Vector3)direction).normalized * distance;
			Vector3 min = new Vector3(Math.Min(origin.x, end.x) - size.x / 2, Math.Min(origin.y, end.y) - size.y / 2);
			Vector3 max = new Vector3(Math.Max(origin.x, end.x) + size.x / 2, Math.Max(origin.y, end.y) + size.y / 2);
			Bounds swept = new Bounds((min + max) / 2, max - min);
			return World.Live<Collider2D>().Where(c => c.enabled && Overlap(swept, c.bounds, 0))
				.Select(c => new RaycastHit2D { collider = c }).ToArray();
		}

		internal static void Step() {
			List<Collider2D> colliders = World.Live<Collider2D>().Where(c => c.enabled).ToList();
			Dictionary<Collider2D, Rigidbody2D> bodies = colliders.ToDictionary(c => c, Body);
			foreach (Rigidbody2D body in World.Live<Rigidbody2D>().ToList()) {
				float dt = Time.deltaTime;
				// No gravity is applied here, while Unity's Rigidbody2D falls under gravity by
				// default.
				body.velocity = new Vector2(body.velocity.x + body.force.x * dt / body.mass, body.velocity.y + body.force.y * dt / body.mass);
				body.force = new Vector2(0, 0);
				if (body.velocity.x == 0 && body.velocity.y == 0) continue;
				List<Collider2D> own = colliders.Where(c => !c.isTrigger && bodies[c] == body).ToList();
				List<Collider2D> walls = colliders.Where(c => !c.isTrigger && bodies[c] != body).ToList();
				MoveAxis(body, own, walls, new Vector3(body.velocity.x * dt, 0));
				MoveAxis(body, own, walls, new Vector3(0, body.velocity.y * dt));
			}
			SendContacts(colliders, bodies);
		}

		static void MoveAxis(Rigidbody2D body, List<Collider2D> own, List<Collider2D> walls, Vector3 move) {
			if (move.x == 0 && move.y == 0) return;
			body.transform.position += move;
			foreach (Collider2D mine in own)
				foreach (Collider2D wall in walls) {
					Bounds a = mine.bounds, b = wall.bounds;
					if (!Overlap(a, b, -Touch)) continue;
					Vector3 back = move.x != 0
						? new Vector3(move.x > 0 ? b.min.x - a.max.x : b.max.x - a.min.x, 0)
						: new Vector3(0, move.y > 0 ? b.min.y - a.max.y : b.max.y - a.min.y);
					// Only the position is pushed back; velocity toward the wall is kept, unlike
					// Unity, whose contact solver removes it.
					body.transform.position += back;
				}
		}

		static void SendContacts(List<Collider2D> colliders, Dictionary<Collider2D, Rigidbody2D> bodies) {
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ba = bodies[a], bb = bodies[b];
					if ((ba == null && bb == null) || (ba != null && ba == bb) || a.gameObject == b.gameObject) continue;
					if (Overlap(a.bounds, b.bounds, a.isTrigger || b.isTrigger ? 0 : Touch)) now.Add((a, b));
				}
			foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList()) Notify(pair, "Exit");
			foreach (var pair in now) Notify(pair, contacts.Contains(pair) ? "Stay" : "Enter");
			contacts = now;
		}

		static void Notify((Collider2D a, Collider2D b) pair, string phase) {
			bool trigger = pair.a.isTrigger || pair.b.isTrigger;
			foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) }) {
				if (self.destroyed || !self.gameObject.activeInHierarchy) continue;
				foreach (MonoBehaviour m in self.GetComponents<MonoBehaviour>()) {
					if (trigger) World.Send(m, "OnTrigger" + phase + "2D", other);
					else World.Send(m, "OnCollision" + phase + "2D", new Collision2D { gameObject = other.gameObject, collider = other });
				}
			}
		}
	}
}
