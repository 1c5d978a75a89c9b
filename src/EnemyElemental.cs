/*
 * Magic projectile that plays its launch sound on spawn unless muted and expires after life
 * seconds. On impact it spawns an explosion and destroys itself. Hitting the player raises the
 * magic ball damage flag in GlobalHealth, and hitting a shield raises ShieldManager.ShieldBlock.
 */
using UnityEngine;

public class EnemyElemental : MonoBehaviour
{
    public float life = 10f;
    public AudioSource MBShoot;
    public GameObject MBExpPrefab;
    public bool IceMagic;
    public bool FireMagic;
    public bool TurnOffSound;
    void Awake()
    {
        // The timer is read in Awake, so changing life on this instance afterwards does not change
        // when it disappears.
        Destroy(gameObject, life);
    }
    void Start() 
    {
        if (TurnOffSound == false)
        {
            MBShoot.Play();
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            Instantiate(MBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "PlayerArea" || collision.gameObject.tag == "PlayerMaster")
        {
            // Ice and fire variants raise the same flag; if neither is set, a player hit deals no
            // damage here.
            if (IceMagic == true)
            {
                GlobalHealth.DoDamageMagicBall = true;
            }
            if (FireMagic == true)
            {
                GlobalHealth.DoDamageMagicBall = true;
            }
            Instantiate(MBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "Shield")
        {
            Instantiate(MBExpPrefab, transform.position, transform.rotation);
            ShieldManager.ShieldBlock = true;
            Destroy(gameObject);
        }
        else
        {
            Instantiate(MBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
