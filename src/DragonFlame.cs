/*
 * A flame projectile that removes itself after life seconds, spawns an explosion prefab on impact
 * and tells GlobalHealth or ShieldManager what it struck.
 */
using UnityEngine;

public class DragonFlame : MonoBehaviour
{
    public float life = 15f;
    public GameObject DBExpPrefab;
    void Awake()
    {
        Destroy(gameObject, life);
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "PlayerArea" || collision.gameObject.tag == "PlayerMaster")
        {
            GlobalHealth.DoDamageEnemyFlame = true;
            Instantiate(DBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject, life);
        }
        // Shield hits also set ShieldBlock; in both branches the flame is replaced by the
        // explosion and destroyed at once.
        if (collision.gameObject.tag == "Shield")
        {
            Instantiate(DBExpPrefab, transform.position, transform.rotation);
            ShieldManager.ShieldBlock = true;
            Destroy(gameObject);
        }
        else
        {
            Instantiate(DBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
