/*
 * Removes this bone object one second after it starts, by scheduling its destruction from a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoneDropSk : MonoBehaviour
{

    float life = 1;

    void Start()
    {
        StartCoroutine(DestroyThisBone());
    }

    IEnumerator DestroyThisBone()
    {

        Destroy(this.gameObject, life);

        yield return null;
    }

}
