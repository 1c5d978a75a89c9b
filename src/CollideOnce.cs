/*
 * Plays the impact sound when a collision's relative speed exceeds 1.
 */
using UnityEngine;


public class CollideOnce : MonoBehaviour
{
    public AudioSource ImpactFx;

    void OnCollisionEnter(Collision collision)
    {


        if (collision.relativeVelocity.magnitude > 1)
        {
            ImpactFx.Play();
        }

    }
}
