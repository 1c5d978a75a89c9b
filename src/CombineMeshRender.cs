/*
 * Merges the meshes of this object and its active children into one new mesh at start, hides the
 * source objects, and gives the result to this object's MeshFilter and to its MeshCollider, which
 * must be present.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class CombineMeshRender : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        CombineMeshes();
    }


    void CombineMeshes()
    {
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];

        int i = 0;
        while (i < meshFilters.Length)
        {
            combine[i].mesh = meshFilters[i].sharedMesh;
            combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
            meshFilters[i].gameObject.SetActive(false);

            i++;
        }

        MeshFilter mf = transform.GetComponent<MeshFilter>();

        mf.mesh = new Mesh();
        mf.mesh.CombineMeshes(combine);

        GetComponent<MeshCollider>().sharedMesh = mf.mesh;
        // GetComponentsInChildren also returns this object's own MeshFilter, so the loop
        // deactivated this object too; this turns it back on.
        transform.gameObject.SetActive(true);

        // Vertices were baked into world space by localToWorldMatrix, so the transform is reset to
        // identity to avoid moving the merged mesh a second time.
        transform.localScale = new Vector3(1, 1, 1);
        transform.rotation = Quaternion.identity;
        transform.position = Vector3.zero;
    }

}
