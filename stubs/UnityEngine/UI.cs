// Stand-in for the Unity engine's UI (not the engine's code): the widgets hold plain values.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public int fontSize = 14;
	}

	public class Slider : Behaviour {
		float current;
		public float minValue;
		public float maxValue = 1;

		public float value {
			get { return current; }
			set { current = System.Math.Clamp (value, minValue, maxValue); }
		}
	}

	public class Image : Behaviour {
		public Color color = Color.white;
	}
}

// Namespaces that the scripts name in a using and take nothing from.
namespace UnityEngine.SceneManagement {
}

namespace AOT {
}
