/*
 * Missile that lives at most life seconds and, on its first collision with anything, spawns
 * MBExpPrefab at its own position and rotation and destroys itself.
 */
using UnityEngine;

public class PlayerProjectile : MonoBehaviour
{
    public GameObject MBExpPrefab;
    public float life = 10f;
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
