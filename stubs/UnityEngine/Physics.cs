// Stand-in for the Unity engine (not the engine's code): physics without forces. Each active,
// enabled BoxCollider is an axis-aligned box; overlaps send the trigger and collision messages.
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal Vector3 Min {
			get { return transform.position + center - Vector3.Scale (size, transform.lossyScale) * 0.5f; }
		}

		internal Vector3 Max {
			get { return transform.position + center + Vector3.Scale (size, transform.lossyScale) * 0.5f; }
		}

		internal bool Live {
			get { return enabled && gameObject && gameObject.activeInHierarchy; }
		}

		// The object whose Rigidbody carries this collider, if any.
		internal Rigidbody Body {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody body = t.GetComponent<Rigidbody> ();
					if (body) {
						return body;
					}
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public bool isKinematic;
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();

		// The nearest box that the ray enters within the distance; a box it starts inside is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (BoxCollider box in Colliders ()) {
				float enter = 0, exit = float.MaxValue;
				Vector3 min = box.Min, max = box.Max;
				for (int i = 0; i < 3; i++) {
					if (direction[i] == 0) {
						if (origin[i] < min[i] || origin[i] > max[i]) {
							exit = -1;
						}
					} else {
						float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
						enter = System.Math.Max (enter, System.Math.Min (a, b));
						exit = System.Math.Min (exit, System.Math.Max (a, b));
					}
				}
				if (enter > 0 && enter <= exit && enter <= nearest) {
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider;
		}

		internal static void Reset () {
			touching.Clear ();
		}

		static List<BoxCollider> Colliders () {
			List<BoxCollider> all = new List<BoxCollider> ();
			foreach (GameObject go in Host.Scene ()) {
				BoxCollider box = go.GetComponent<BoxCollider> ();
				if (box && box.Live) {
					all.Add (box);
				}
			}
			return all;
		}

		// One step: pairs that start to overlap get OnTriggerEnter (either box a trigger) or
		// OnCollisionEnter; trigger pairs that stop overlapping get OnTriggerExit. As in the engine,
		// one of the pair must have a Rigidbody, and colliders of the same Rigidbody never meet.
		internal static void Step () {
			List<BoxCollider> all = Colliders ();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)> ();
			List<(BoxCollider, BoxCollider)> entered = new List<(BoxCollider, BoxCollider)> ();
			// Each box's body and corners, found once a step rather than once a pair.
			Rigidbody[] body = all.ConvertAll (box => box.Body).ToArray ();
			Vector3[] min = all.ConvertAll (box => box.Min).ToArray ();
			Vector3[] max = all.ConvertAll (box => box.Max).ToArray ();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					if ((body[i] || body[j]) && body[i] != body[j]
						&& min[i].x <= max[j].x && min[j].x <= max[i].x && min[i].y <= max[j].y && min[j].y <= max[i].y && min[i].z <= max[j].z && min[j].z <= max[i].z) {
						now.Add ((all[i], all[j]));
						if (!touching.Contains ((all[i], all[j]))) {
							entered.Add ((all[i], all[j]));
						}
					}
				}
			}
			foreach ((BoxCollider a, BoxCollider b) in touching) {
				if (!now.Contains ((a, b)) && a.Live && b.Live && (a.isTrigger || b.isTrigger)) {
					Host.SendAll (a.gameObject, "OnTriggerExit", b);
					Host.SendAll (b.gameObject, "OnTriggerExit", a);
				}
			}
			touching = now;
			foreach ((BoxCollider a, BoxCollider b) in entered) {
				// A message before this one may have switched either box off.
				if (a.Live && b.Live) {
					if (a.isTrigger || b.isTrigger) {
						Host.SendAll (a.gameObject, "OnTriggerEnter", b);
						Host.SendAll (b.gameObject, "OnTriggerEnter", a);
					} else {
						Host.SendAll (a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Host.SendAll (b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
		}
	}
}
