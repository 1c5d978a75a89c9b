/*
 * Each frame sets the first material's _SnowAmount to a sine of elapsed time, remapped from the -1
 * to 1 range into 0 to 1.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class U10PS_SnowOverTime : MonoBehaviour
{
    private MeshRenderer meshRenderer;
    private float totalTime;
    public float speed = 0.6f;

    void Start ()
    {
        meshRenderer = gameObject.GetComponent<MeshRenderer> ();
        // totalTime times speed starts at 4.71, where the sine is about -1, so the snow amount
        // starts near 0.
        totalTime = (1.0f / speed) * 4.71f;
    }

    void Update ()
    {
        var mat = meshRenderer.materials;

        mat [0].SetFloat ("_SnowAmount", (Mathf.Sin (totalTime * speed) + 1.0f) * 0.5f);
        totalTime += Time.deltaTime;

        meshRenderer.materials = mat;
    }
}
