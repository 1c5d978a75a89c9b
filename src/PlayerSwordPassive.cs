/*
 * Plays the slash sound at a random pitch between 0.95 and 1.1 when this object touches an
 * Enemy-tagged object.
 */
using UnityEngine;

public class PlayerSwordPassive : MonoBehaviour
{
    public AudioSource MagicSwordSlash;
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            MagicSwordSlash.pitch = Random.Range(0.95f, 1.1f);
            MagicSwordSlash.Play();
        }
    }
}
