// Stand-in for the Unity engine (not the engine's code): sound, renderers and assets hold plain
// values; sounds are printed instead of played.
namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip) {
			Host.Print ("[sound] " + name + " plays " + (clip ? clip.name : "nothing"));
		}

		public void Play () {
			PlayOneShot (clip);
		}

		public void Stop () {
			Host.Print ("[sound] " + name + " stops");
		}
	}

	public class MeshRenderer : Behaviour {
	}

	public class Shader : Object {
		public static Shader Find (string name) {
			return new Shader { name = name };
		}
	}

	public class Material : Object {
		public Shader shader;

		public Material (Shader shader) {
			this.shader = shader;
			name = shader ? shader.name : "";
		}
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T> () where T : ScriptableObject, new () {
			return new T { name = typeof (T).Name };
		}
	}
}
