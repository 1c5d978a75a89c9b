/*
 * Destroys its own GameObject life seconds after Awake, one by default.
 */
using UnityEngine;

public class ExplodeScript2 : MonoBehaviour
{

    public float life = 1f;
    void Awake()
    {
        Destroy(this.gameObject, life);
    }
}
