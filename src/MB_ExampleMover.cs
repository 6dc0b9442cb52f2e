/*
 * Swings one coordinate (axis 0–2) between -5 and 5 each frame while the other two stay at 5.
 */
using UnityEngine;

public class MB_ExampleMover : MonoBehaviour {

	public int axis;
	void Update () {
		 Vector3 newLocation = new Vector3(5,5,5);
		 newLocation[axis] *= Mathf.Sin(Time.time);
		 transform.position = newLocation;
	}
}
