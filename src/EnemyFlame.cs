/*
 * Flame that raises GlobalHealth.DoDamageEnemyFlame whenever it collides with the player.
 */
using UnityEngine;

public class EnemyFlame : MonoBehaviour
{
    public float life = 15f;
    public bool DragonFireball;
    public GameObject DBExpPrefab; 
    void Awake()
    {
        // Only the fireball variant gets a lifetime and is destroyed on impact; other flames stay
        // until something else removes them.
        if(DragonFireball == true)
        {
            Destroy(gameObject, life);
        }
    }
    

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "PlayerArea" || collision.gameObject.tag == "PlayerMaster")
        {
           GlobalHealth.DoDamageEnemyFlame = true;
        }
        if (DragonFireball == true)
        {
            Instantiate(DBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
