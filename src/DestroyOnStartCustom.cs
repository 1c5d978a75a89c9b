/*
 * Destroys its object life seconds after start, ten unless set otherwise.
 */
using UnityEngine;

public class DestroyOnStartCustom : MonoBehaviour
{
    public float life = 10;

    void Start()
    {
        Destroy(gameObject, life);
    }

}
