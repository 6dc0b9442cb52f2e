// Stand-in for the Unity engine (not the engine's code): the transform and its parent chain.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Transform root {
			get { return parent == null ? this : parent.root; }
		}

		internal Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale (parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Vector3.Scale (Quaternion.Inverse (parent.rotation) * (value - parent.position), Vector3.Inverse (parent.lossyScale)); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			// Unity's localEulerAngles can also be read; this stub has only the setter.
			set { localRotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		// Moves in the object's own space.
		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		// Turns about the object's own axes.
		public void Rotate (Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}

		// Points forward (+z) at the target, keeping up as near +y as it can.
		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			float length = Vector3.Distance (worldPosition, position);
			if (length > 0) {
				float pitch = -System.MathF.Asin (d.y / length) * Mathf.Rad2Deg;
				float yaw = System.MathF.Atan2 (d.x, d.z) * Mathf.Rad2Deg;
				rotation = Quaternion.Euler (pitch, yaw, 0);
			}
		}
	}
}
