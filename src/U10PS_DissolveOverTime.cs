/*
 * Each frame sets the first material's _Cutoff float to the sine of elapsed time times speed, then
 * assigns the materials array back to the renderer.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class U10PS_DissolveOverTime : MonoBehaviour
{
    private MeshRenderer meshRenderer;
    private float t = 0;

    public float speed = 0.5f;

    // Use this for initialization
    void Start ()
    {
        meshRenderer = GetComponent<MeshRenderer> ();
    }

    // Update is called once per frame
    void Update ()
    {
        var mat = meshRenderer.materials;

        // t starts at 0, so the cutoff starts at 0, rises toward 1 and then swings negative for
        // half of each cycle.
        mat [0].SetFloat ("_Cutoff", Mathf.Sin (t * speed));
        t += Time.deltaTime;

        meshRenderer.materials = mat;
    }
}
