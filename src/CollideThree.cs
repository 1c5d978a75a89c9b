/*
 * Plays one of three impact sounds at random when a collision's relative speed exceeds 1.
 */
using UnityEngine;


public class CollideThree : MonoBehaviour
{
    public AudioSource ImpactFx1;
    public AudioSource ImpactFx2;
    public AudioSource ImpactFx3;

    public int SoundCk;

    void OnCollisionEnter(Collision collision)
    {


        if (collision.relativeVelocity.magnitude > 1)
        {

            // Integer Random.Range excludes its upper bound, so this yields 1, 2 or 3.
            SoundCk = Random.Range(1, 4);

            if (SoundCk == 1)
            {
                ImpactFx1.Play();
            }

            if (SoundCk == 2)
            {
                ImpactFx2.Play();
            }

            if (SoundCk == 3)
            {
                ImpactFx3.Play();
            }

        }

    }
}
