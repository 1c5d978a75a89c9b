/*
 * Schedules its object's destruction two seconds after Awake.
 */
using UnityEngine;

public class DestroyOnTimer : MonoBehaviour
{

    float life = 2;

    void Awake()
    {
        Destroy(gameObject, life);
    }
}
