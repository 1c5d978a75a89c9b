/*
 * Enemy magic projectile that plays a normal or red launch sound unless muted and expires after
 * life seconds. On impact it spawns an explosion prefab and destroys itself.
 */
using UnityEngine;

public class EnemyProjectile : MonoBehaviour
{
    public float life = 10f;
    public AudioSource MBShoot;
    public AudioSource RedMBShoot;
    public GameObject MBExpPrefab;
    public bool RedMagic;
    public bool TurnOffSound;
    void Awake()
    {
        Destroy(gameObject, life);
    }
    void Start() 
    {
        if (TurnOffSound == false)
        {
            // Only the source that matches RedMagic is played, so the other one is not touched.
            if (RedMagic == true)
            {
                RedMBShoot.Play();
            }
            else
            {
                MBShoot.Play();
            }
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            Instantiate(MBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        // Shield contact raises ShieldManager.ShieldBlock before the projectile is removed.
        if (collision.gameObject.tag == "Shield")
        {
            Instantiate(MBExpPrefab, transform.position, transform.rotation);
            ShieldManager.ShieldBlock = true;
            Destroy(gameObject);

        }
        if (collision.gameObject.tag == "PlayerArea" || collision.gameObject.tag == "PlayerMaster")
        {
            // RedMagic picks which GlobalHealth flag is raised, so the red variant is reported
            // separately from ordinary magic.
            if (RedMagic == true)
            {
                GlobalHealth.DoDamageREDMagicBall = true;
            }
            else
            {
                GlobalHealth.DoDamageMagicBall = true;
            }
            Instantiate(MBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        else
        {
            Instantiate(MBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
