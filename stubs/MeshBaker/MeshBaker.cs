// Stand-in for the Mesh Baker plug-in (DigitalOpus.MB.Core). Nothing is rendered here, so no
// texture or mesh is built: the texture baker puts its result material and its objects into its
// results, and the mesh baker keeps the objects that it combines.
using System.Collections.Generic;
using UnityEngine;

namespace DigitalOpus.MB.Core {

	public class MB2_TextureBakeResults : ScriptableObject {
		public Material resultMaterial;
		public List<GameObject> objectsInCombinedMesh = new List<GameObject> ();
	}

	public class MB3_TextureBaker : MonoBehaviour {
		public MB2_TextureBakeResults textureBakeResults;
		public Material resultMaterial;
		public List<GameObject> objectsToCombine = new List<GameObject> ();

		public List<GameObject> GetObjectsToCombine () {
			return objectsToCombine;
		}

		public void CreateAtlases () {
			textureBakeResults.resultMaterial = resultMaterial;
			textureBakeResults.objectsInCombinedMesh = new List<GameObject> (objectsToCombine);
			Host.Print ("[mesh baker] atlas baked for " + objectsToCombine.Count + " objects into " + resultMaterial.name);
		}
	}

	public class MB3_MeshBaker : MonoBehaviour {
		public MB2_TextureBakeResults textureBakeResults;
		readonly List<GameObject> combined = new List<GameObject> ();

		public void ClearMesh () {
			combined.Clear ();
		}

		public bool AddDeleteGameObjects (GameObject[] gos, GameObject[] deleteGOs, bool disableRendererInSource) {
			foreach (GameObject go in deleteGOs ?? new GameObject[0]) {
				combined.Remove (go);
			}
			foreach (GameObject go in gos ?? new GameObject[0]) {
				combined.Add (go);
				if (disableRendererInSource && go.GetComponent<MeshRenderer> ()) {
					go.GetComponent<MeshRenderer> ().enabled = false;
				}
			}
			return true;
		}

		public void Apply (object uv2GenerationMethod) {
			Host.Print ("[mesh baker] combined mesh holds " + combined.Count + " objects");
		}
	}
}
