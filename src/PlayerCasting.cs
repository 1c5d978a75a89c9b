/*
 * Casts a ray forward each frame and publishes the hit distance statically. After a miss, the last
 * hit distance remains.
 */
using UnityEngine;

public class PlayerCasting : MonoBehaviour
{
    public static float DistanceFromTarget;
    public float ToTarget;

    private void Awake()
    {
        // Keeps the caster alive across scene loads, so the static distance keeps updating.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if(Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            ToTarget = hit.distance;
            DistanceFromTarget = ToTarget;
        }
    }
}
