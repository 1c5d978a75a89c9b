/*
 * Silent variant of the enemy magic projectile. It expires after life seconds. On impact it spawns
 * an explosion prefab, destroys itself, and raises a GlobalHealth damage flag for the player or
 * ShieldBlock for a shield.
 */
using UnityEngine;

public class EnemyProjectileSpam : MonoBehaviour
{
    public float life = 10f;
    public GameObject MBExpPrefab;
    public bool RedMagic;
    void Awake()
    {
        // The lifetime timer starts in Awake, so a projectile that never hits anything still
        // disappears.
        Destroy(gameObject, life);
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
            Instantiate(MBExpPrefab, transform.position, transform.rotation);
            // RedMagic selects the red damage flag; otherwise the ordinary magic ball flag is
            // raised.
            if (RedMagic == true)
            {
                GlobalHealth.DoDamageREDMagicBall = true;
            }
            else
            {
                GlobalHealth.DoDamageMagicBall = true;
            }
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
