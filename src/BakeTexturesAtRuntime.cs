/*
 * Adds an on-screen button that builds texture atlases into a new results asset and a Diffuse
 * material, then rebuilds the combined mesh from those results. The atlases must be created before
 * the mesh baker is given the results.
 */
using DigitalOpus.MB.Core;
using UnityEngine;

public class BakeTexturesAtRuntime : MonoBehaviour
{
    public GameObject target;
    private float elapsedTime;

    private void OnGUI()
    {
        GUILayout.Label("Time to bake textures: " + elapsedTime);
        if (GUILayout.Button("Combine textures & build combined mesh"))
        {
            MB3_MeshBaker meshBaker = target.GetComponentInChildren<MB3_MeshBaker>();

            MB3_TextureBaker textureBaker = target.GetComponent<MB3_TextureBaker>();
            textureBaker.textureBakeResults = ScriptableObject.CreateInstance<MB2_TextureBakeResults>();
            textureBaker.resultMaterial = new Material(Shader.Find("Diffuse"));

            // realtimeSinceStartup ignores timeScale, and only CreateAtlases is timed, not the
            // mesh rebuild.
            float t1 = Time.realtimeSinceStartup;
            textureBaker.CreateAtlases();
            elapsedTime = Time.realtimeSinceStartup - t1;

            meshBaker.ClearMesh();
            meshBaker.textureBakeResults = textureBaker.textureBakeResults;
            meshBaker.AddDeleteGameObjects(textureBaker.GetObjectsToCombine().ToArray(), null, true);
            meshBaker.Apply(null);
        }
    }
}
