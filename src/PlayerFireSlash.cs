/*
 * Fire slash projectile that on any contact hides its visual, plays a hit sound at a random pitch
 * and removes itself 3 s later. It is also removed life seconds after Awake, whichever comes
 * first.
 */
using UnityEngine;
using System.Collections;

public class PlayerFireSlash : MonoBehaviour
{
    public AudioSource FireDamage;
    public GameObject TheFireball;
    public float life = 10f;
    void Awake()
    {
        Destroy(gameObject, life);
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy" && collision.gameObject.tag != "MagicSwordP")
        {
            StartCoroutine(PlayFireSound());
        }
        else
        {
            StartCoroutine(PlayFireSound());
        }
    }
    IEnumerator PlayFireSound()
    {
        TheFireball.SetActive(false);
        FireDamage.pitch = Random.Range(0.95f, 1.00f);
        FireDamage.Play();
        yield return new WaitForSeconds(3f);
        Destroy(gameObject);
    }
}
