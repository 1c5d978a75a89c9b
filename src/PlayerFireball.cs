/*
 * Fireball projectile with a life timer set in Awake. Any collision, whatever the other object's
 * tag, plays the burst particle, hides the fireball and sphere, plays a hit sound and destroys the
 * object 3 s later, unless the life timer ends it first.
 */
using UnityEngine;
using System.Collections;

public class PlayerFireball : MonoBehaviour
{
    [SerializeField] ParticleSystem FireParticle;
    public AudioSource FireDamage;
    public GameObject TheFireball;
    public GameObject TheSphere;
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
        FireParticle.Play();
        TheFireball.SetActive(false);
        TheSphere.SetActive(false);
        FireDamage.pitch = Random.Range(0.95f, 1.00f);
        FireDamage.Play();
        yield return new WaitForSeconds(3f);
        Destroy(gameObject);
    }
}
