// Stand-in for the MotionBlur image effect of Unity's standard assets: nothing is rendered here,
// so it only holds its value.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {

	public class MotionBlur : MonoBehaviour {
		public float blurAmount;
	}
}
