// Stands in for the Unity engine: 2D physics of the plain box kind, stepped once a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float rotation, mass = 1f, gravityScale = 1f;
		internal Vector2 force;

		public Vector2 position { get { return transform.position; } }

		public void AddForce(Vector2 force) { this.force += force; }
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f), offset;
	}

	/// <summary>
	/// Collision2D carries nothing in this stub, while Unity's holds the other collider, contact
	/// points and relative velocity.
	/// </summary>
	public class Collision2D {
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		internal static void Step(float dt) {
			foreach (Rigidbody2D body in Engine.Active<Rigidbody2D>()) {
				body.velocity += (gravity * body.gravityScale + body.force / body.mass) * dt;
				body.force = new Vector2();
				body.transform.position += (Vector3)(body.velocity * dt);
			}
			List<BoxCollider2D> boxes = Engine.Active<BoxCollider2D>();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					if (Touch(boxes[i], boxes[j], touching.Contains((boxes[i], boxes[j])))) {
						now.Add((boxes[i], boxes[j]));
					}
				}
			}
			touching.ExceptWith(now);
			// Triggers that part get no OnTriggerExit2D here, which Unity would send.
			foreach (var (a, b) in touching) {
				if (!a.isTrigger && !b.isTrigger) {
					Tell(a, b, "OnCollisionExit2D");
				}
			}
			touching = now;
		}

		// Solid boxes that overlap are pushed apart along the smaller overlap, zeroing that velocity.
		private static bool Touch(BoxCollider2D a, BoxCollider2D b, bool was) {
			Vector2 d = (Vector2)b.transform.position + b.offset - (Vector2)a.transform.position - a.offset;
			Vector2 overlap = (a.size + b.size) / 2 - new Vector2(Math.Abs(d.x), Math.Abs(d.y));
			Rigidbody2D bodyA = a.rigidbody2D, bodyB = b.rigidbody2D;
			bool active = a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;
			if (bodyA == bodyB || !active || overlap.x <= 0 || overlap.y <= 0) {
				return false;
			}
			if (a.isTrigger || b.isTrigger) {
				Tell(a, b, was ? "OnTriggerStay2D" : "OnTriggerEnter2D");
				return true;
			}
			bool alongX = overlap.x < overlap.y;
			Vector2 push = alongX ? new Vector2(d.x < 0 ? -overlap.x : overlap.x, 0) : new Vector2(0, d.y < 0 ? -overlap.y : overlap.y);
			float share = bodyA != null && bodyB != null ? 0.5f : 1f;
			Push(bodyA, push * -share, alongX);
			Push(bodyB, push * share, alongX);
			// Staying contact gets no OnCollisionStay2D here, unlike Unity.
			if (!was) {
				Tell(a, b, "OnCollisionEnter2D");
			}
			return true;
		}

		private static void Push(Rigidbody2D body, Vector2 push, bool alongX) {
			if (body != null) {
				body.transform.position += (Vector3)push;
				body.velocity = alongX ? new Vector2(0, body.velocity.y) : new Vector2(body.velocity.x, 0);
			}
		}

		private static void Tell(BoxCollider2D a, BoxCollider2D b, string message) {
			bool trigger = message.StartsWith("OnTrigger");
			Engine.Send(a.gameObject, message, trigger ? b : new Collision2D());
			Engine.Send(b.gameObject, message, trigger ? a : new Collision2D());
		}
	}
}
