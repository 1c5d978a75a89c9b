/*
 * Ice missile that works like the plain one: any collision spawns MBExpPrefab where it is and
 * destroys it. Its 10 s life is private and so is not shown in the inspector.
 */
using UnityEngine;

public class PlayerProjectileIce : MonoBehaviour
{
    public GameObject MBExpPrefab;
    float life = 10f;
    void Awake()
    {
        Destroy(gameObject, life);
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy" && collision.gameObject.tag != "MagicSwordP" && collision.gameObject.tag != "MagicBallP")
        {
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
