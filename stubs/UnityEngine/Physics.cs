/*
 * Stand-in for the Unity engine (not the engine itself): colliders are axis-aligned boxes made from
 * the transform's position and scale. A character controller moves axis by axis and stops at solid
 * boxes; rays report the boxes they enter. There is no physics engine beyond that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {

	public class Collider : Component {

		public bool isTrigger;

		internal virtual Vector3 halfSize { get { return new Vector3(0.5f, 0.5f, 0.5f); } }
		internal virtual Vector3 offset { get { return Vector3.zero; } }

		/// <summary>
		/// Rotation and the parents' scale are ignored here: the box stays axis-aligned and is
		/// scaled by localScale only, whereas Unity's collider follows the full transform.
		/// </summary>
		internal void Bounds(out N.Vector3 min, out N.Vector3 max) {
			N.Vector3 scale = transform.localScale.numerics;
			N.Vector3 center = transform.position.numerics + offset.numerics * scale;
			N.Vector3 half = N.Vector3.Abs(halfSize.numerics * scale);
			min = center - half;
			max = center + half;
		}

		internal bool Overlaps(Collider other) {
			N.Vector3 min, max, otherMin, otherMax;
			Bounds(out min, out max);
			other.Bounds(out otherMin, out otherMax);
			for (int axis = 0; axis < 3; axis++) {
				if (!Physics.Overlap(min, max, otherMin, otherMax, axis)) {
					return false;
				}
			}
			return true;
		}
	}

	public class BoxCollider : Collider {

		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 halfSize { get { return size * 0.5f; } }
		internal override Vector3 offset { get { return center; } }
	}

	public class CharacterController : Collider {

		public bool isGrounded { get; private set; }

		// Unity's default controller: radius 0.5, height 2.
		internal override Vector3 halfSize { get { return new Vector3(0.5f, 1, 0.5f); } }

		public void Move(Vector3 motion) {
			Collider[] triggersBefore = Triggers();
			float[] steps = { motion.x, motion.y, motion.z };
			isGrounded = false;
			for (int axis = 0; axis < 3; axis++) {
				float step = steps[axis];
				N.Vector3 min, max, otherMin, otherMax;
				Bounds(out min, out max);
				foreach (Collider other in Physics.Colliders()) {
					if (other.isTrigger || Owns(other) || Physics.Ignores(gameObject.layer, other.gameObject.layer)) {
						continue;
					}
					other.Bounds(out otherMin, out otherMax);
					if (Physics.Overlap(min, max, otherMin, otherMax, (axis + 1) % 3) && Physics.Overlap(min, max, otherMin, otherMax, (axis + 2) % 3)) {
						if (step > 0 && max[axis] <= otherMin[axis] + Physics.skin) {
							step = Math.Min(step, otherMin[axis] - max[axis]);
						}
						if (step < 0 && min[axis] >= otherMax[axis] - Physics.skin) {
							step = Math.Max(step, otherMax[axis] - min[axis]);
						}
					}
				}
				if (axis == 1 && motion.y < 0 && step != motion.y) {
					isGrounded = true;
				}
				N.Vector3 delta = N.Vector3.Zero;
				delta[axis] = step;
				transform.position = transform.position + new Vector3(delta);
			}
			foreach (Collider trigger in Triggers().Except(triggersBefore)) {
				foreach (MonoBehaviour behaviour in trigger.gameObject.components.OfType<MonoBehaviour>().ToArray()) {
					// Only a parameterless OnTriggerEnter on the trigger's object is called. Unity
					// passes the other Collider and also sends the message to the moving object.
					behaviour.Send("OnTriggerEnter");
				}
			}
		}

		private Collider[] Triggers() {
			return Physics.Colliders().Where(other => other.isTrigger && !Owns(other) && Overlaps(other)).ToArray();
		}

		// Its own object or one of its children.
		private bool Owns(Collider other) {
			for (Transform t = other.transform; t != null; t = t.parent) {
				if (t == transform) {
					return true;
				}
			}
			return false;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public class Physics {

		// Boxes closer than this count as touching, so rounding doesn't let a body sink into one.
		internal const float skin = 0.0001f;
		private static readonly HashSet<int> ignoredPairs = new HashSet<int>();

		/// <summary>
		/// The pair is always ignored. Unity's optional third argument, which turns collision back
		/// on, is not taken here.
		/// </summary>
		public static void IgnoreLayerCollision(int layer1, int layer2) {
			ignoredPairs.Add(layer1 * 32 + layer2);
			ignoredPairs.Add(layer2 * 32 + layer1);
		}

		// A hit for each box that the ray enters within distance, nearest first. Like Unity, a ray
		// that starts inside a box doesn't hit it, and the default mask leaves out layer 2.
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask = ~4) {
			N.Vector3 start = origin.numerics;
			N.Vector3 way = N.Vector3.Normalize(direction.numerics);
			List<KeyValuePair<float, RaycastHit>> hits = new List<KeyValuePair<float, RaycastHit>>();
			foreach (Collider collider in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
				N.Vector3 min, max;
				collider.Bounds(out min, out max);
				float enter = float.NegativeInfinity;
				float exit = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++) {
					if (way[axis] == 0) {
						if (start[axis] <= min[axis] || start[axis] >= max[axis]) {
							exit = float.NegativeInfinity;
						}
						continue;
					}
					float t1 = (min[axis] - start[axis]) / way[axis];
					float t2 = (max[axis] - start[axis]) / way[axis];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter > 0 && enter <= exit && enter <= distance) {
					RaycastHit hit = new RaycastHit();
					hit.collider = collider;
					hit.point = new Vector3(start + way * enter);
					hits.Add(new KeyValuePair<float, RaycastHit>(enter, hit));
				}
			}
			// Hits are sorted nearest first here, while Unity's RaycastAll gives no guaranteed
			// order.
			return hits.OrderBy(h => h.Key).Select(h => h.Value).ToArray();
		}

		internal static IEnumerable<Collider> Colliders() {
			return Object.live.OfType<Collider>().Where(c => c.gameObject.activeInHierarchy).ToArray();
		}

		internal static bool Ignores(int layer1, int layer2) {
			return ignoredPairs.Contains(layer1 * 32 + layer2);
		}

		internal static bool Overlap(N.Vector3 min, N.Vector3 max, N.Vector3 otherMin, N.Vector3 otherMax, int axis) {
			return min[axis] < otherMax[axis] - skin && max[axis] > otherMin[axis] + skin;
		}
	}
}
