// Stand-in for the Unity engine's 2D physics, plain: boxes, gravity and velocity, resting on a
// collider below, and the collision and trigger messages when two boxes start to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1, mass = 1;

		public void AddForce(Vector2 force) {
			velocity += force * (Engine.FrameTime / mass);
		}
	}

	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal float Top {
			get { return transform.position.y + size.y / 2; }
		}

		internal bool Contains(Vector2 point) {
			Vector3 center = transform.position;
			return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2;
		}

		internal bool Overlaps(Collider2D other) {
			Vector3 distance = transform.position - other.transform.position;
			// Boxes stay axis-aligned here and ignore the transform's rotation, unlike Unity's box
			// colliders, which turn with it.
			return Math.Abs(distance.x) < (size.x + other.size.x) / 2 && Math.Abs(distance.y) < (size.y + other.size.y) / 2;
		}
	}

	public class Collision2D {
		public Transform transform;
	}

	public struct RaycastHit2D {
		public Transform transform;
	}

	public static class Physics2D {
		private static readonly Vector2 gravity = new Vector2(0, -9.81f);
		private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// The ray looks into the screen, so it hits the collider under its origin.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			Collider2D hit = Engine.Components<Collider2D>().FirstOrDefault(c => c.Contains(origin));
			return new RaycastHit2D { transform = hit == null ? null : hit.transform };
		}

		internal static void Step(float deltaTime) {
			Dictionary<Rigidbody2D, float> bottomsBefore = new Dictionary<Rigidbody2D, float>();
			// Kinematic bodies are skipped here, so they never move by their velocity; Unity moves
			// kinematic bodies by their velocity.
			foreach (Rigidbody2D body in Engine.Components<Rigidbody2D>().Where(b => !b.isKinematic)) {
				Collider2D box = body.GetComponent<Collider2D>();
				bottomsBefore[body] = box == null ? float.MinValue : box.Top - box.size.y;
				body.velocity += gravity * (body.gravityScale * deltaTime);
				body.transform.position += (Vector3)(body.velocity * deltaTime);
			}
			List<Collider2D> colliders = Engine.Components<Collider2D>();
			HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (!a.Overlaps(b)) {
						continue;
					}
					overlapping.Add((a, b));
					if (!a.isTrigger && !b.isTrigger) {
						Rest(a, b, bottomsBefore);
						Rest(b, a, bottomsBefore);
					}
					// Only the enter messages are sent here; Unity also sends the stay and exit
					// messages.
					if (touching.Contains((a, b))) {
						continue;
					}
					if (a.isTrigger || b.isTrigger) {
						Send(a, "OnTriggerEnter2D", b);
						Send(b, "OnTriggerEnter2D", a);
					}
					else {
						Send(a, "OnCollisionEnter2D", new Collision2D { transform = b.transform });
						Send(b, "OnCollisionEnter2D", new Collision2D { transform = a.transform });
					}
				}
			}
			touching = overlapping;
		}

		/// <summary>
		/// A moving body that was above the other box before this step comes to rest on top of it.
		/// </summary>
		private static void Rest(Collider2D upper, Collider2D lower, Dictionary<Rigidbody2D, float> bottomsBefore) {
			Rigidbody2D body = upper.GetComponent<Rigidbody2D>();
			if (body == null || !bottomsBefore.TryGetValue(body, out float bottom) || bottom < lower.Top - 0.01f) {
				return;
			}
			Vector3 position = upper.transform.position;
			upper.transform.position = new Vector3(position.x, lower.Top + upper.size.y / 2, position.z);
			body.velocity.y = Math.Max(body.velocity.y, 0);
		}

		private static void Send(Collider2D target, string message, object argument) {
			foreach (MonoBehaviour script in target.gameObject.components.OfType<MonoBehaviour>()) {
				Engine.Call(script, message, argument);
			}
		}
	}
}
