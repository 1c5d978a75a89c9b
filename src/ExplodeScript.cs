/*
 * Destroys its own GameObject life seconds after Awake, two by default.
 */
using UnityEngine;


public class ExplodeScript : MonoBehaviour
{

    public float life = 2f;


    void Awake()
    {
        Destroy(this.gameObject, life);

    }
}
