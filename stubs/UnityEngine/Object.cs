// Stand-in for the Unity engine (not the engine's code): objects, components and behaviours,
// written from what the game's scripts call. Host.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		static int count;
		internal int id = ++count;
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in the engine, a destroyed object counts as null.
		public static implicit operator bool (Object o) {
			return !(o is null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			return (a || b) ? ReferenceEquals (a, b) : true;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object o) {
			return ReferenceEquals (this, o);
		}

		public override int GetHashCode () {
			return id;
		}

		/// <summary>
		/// Unity appends the type in parentheses after the name; this stub gives the bare name.
		/// </summary>
		public override string ToString () {
			return name;
		}

		internal Object Clone () {
			Object copy = (Object)MemberwiseClone ();
			copy.id = ++count;
			return copy;
		}

		public static void Destroy (Object o) {
			Host.Destroy (o);
		}

		public static void DontDestroyOnLoad (Object o) {
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			// Unity keeps only root objects and warns for others; this stub keeps the whole root
			// of whatever object it is given.
			go.transform.root.gameObject.kept = true;
		}

		// A copy of the object with copies of its components and children, active, in the scene.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = Host.Copy (original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// In Unity a copy keeps the original's active state; here a copy of an inactive object
			// comes out active.
			copy.activeSelf = true;
			Host.Activated (copy);
			return copy;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Host.Join (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (activeSelf != value) {
				activeSelf = value;
				if (value) {
					Host.Activated (this);
				}
			}
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			Host.Activated (this);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default;
		}

		public T GetComponentInChildren<T> () {
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all[0] : default;
		}

		// Searches this object and its active children, depth first.
		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T> ();
			foreach (GameObject go in Host.Hierarchy (this, true)) {
				foreach (Component c in go.components) {
					if (c is T t) {
						found.Add (t);
					}
				}
			}
			return found.ToArray ();
		}

		public static GameObject Find (string name) {
			return Host.Scene ().Find (go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// Unity throws for a tag that is not defined; this stub only compares strings and gives
		/// null when nothing matches.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return Host.Scene ().Find (go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () {
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) {
			Host.invokes.Add (new Host.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke (string methodName) {
			Host.invokes.RemoveAll (p => p.owner == (object)this && p.method == methodName);
		}

		// Runs to the first yield now; a WaitForSeconds resumes on scaled time, anything else next frame.
		public void StartCoroutine (IEnumerator routine) {
			Host.Resume (new Host.Pending { owner = this, routine = routine });
		}

		public void StopAllCoroutines () {
			foreach (Host.Pending p in Host.routines) {
				if (p.owner == (object)this) {
					p.routine = null;
				}
			}
		}

		public static void print (object message) {
			Host.Print (message == null ? "Null" : message.ToString ());
		}
	}
}
