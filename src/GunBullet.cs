/*
 * Crossbow bolt that removes itself after life seconds. When it hits anything not tagged
 * MagicSwordP, it spawns an explosion chosen by crossbow level and destroys itself.
 */
using UnityEngine;

public class GunBullet : MonoBehaviour
{
public float life = 2;

    //objects
    public GameObject BoltExplodePrefab;
    public GameObject BoltExplode2Prefab;
    public GameObject CBExpPrefab;

    void Awake()
    {
        // Uses the inspector value of life, so a bolt that hits nothing is still removed.
        Destroy(gameObject, life);
    }


    void OnCollisionEnter (Collision collision)
    {
        if(collision.gameObject.tag != "MagicSwordP")
        {
        //change for different levels
        if (FireCrossbow.CrossbowLevel > 1)
        {
            if (FireCrossbow.CrossbowLevel == 2)
            {
            FireCrossbow.ExplodeTrig = true;
            //explode
            Instantiate(BoltExplodePrefab, transform.position, transform.rotation);
            Destroy(gameObject);
            }
            if (FireCrossbow.CrossbowLevel >= 3)
            {
            FireCrossbow.ExplodeTrig = true;
            //explode 2
            Instantiate(BoltExplode2Prefab, transform.position, transform.rotation);
            Destroy(gameObject);
            }
        }
        else
        {
            //basic version
            Instantiate(CBExpPrefab, transform.position, transform.rotation);
            Destroy(gameObject);
        }

    }

    }
}
