/*
 * Makes a breakable object: when hit by any of eleven tagged damage sources, it is replaced by
 * brokenVariant at the same position, rotation and scale, and the intact object is destroyed.
 * Physical collisions faster than 1 unit per second only play one of three impact sounds chosen at
 * random and do not break the object. BashEnemy and DamageEnemy do the same replacement as the
 * trigger path.
 */
using UnityEngine;

public class Destructible : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned in place of this object when it breaks; it must be assigned or Instantiate
    /// fails and the object is not destroyed.
    /// </summary>
    public GameObject brokenVariant;
    public AudioSource ImpactFx1;
    public AudioSource ImpactFx2;
    public AudioSource ImpactFx3;
    
    /// <summary>
    /// Holds the last random pick, 1 to 3, choosing which impact sound plays.
    /// </summary>
    private int SoundCk;

    /// <summary>
    /// Does the same replacement as a damaging trigger hit; KnockBackDamage does not change the
    /// result.
    /// </summary>
    private void BashEnemy(int KnockBackDamage)
    {
        var BrokeEnemy =
        Instantiate(brokenVariant, transform.position, transform.rotation); 
        // localScale is copied so a resized instance breaks into pieces of the same size; the
        // prefab's own scale is overwritten.
        BrokeEnemy.transform.localScale = gameObject.transform.localScale;
        Destroy(gameObject); 
    }

    private void OnCollisionEnter(Collision collision)
    {
        // relativeVelocity is the speed of the two bodies toward each other, so a soft touch below
        // 1 unit per second plays nothing.
        if (collision.relativeVelocity.magnitude > 1)
        {
            // The integer Random.Range excludes its upper bound, so (1,4) returns 1, 2 or 3, and
            // each of the three sounds has a one-in-three chance.
            SoundCk = Random.Range(1,4);
            if(SoundCk == 1)
            {
                ImpactFx1.Play(); 
            }

            if (SoundCk == 2)
            {
                ImpactFx2.Play(); 
            }

            if (SoundCk == 3)
            {
                ImpactFx3.Play(); 
            }
        }
    }

    /// <summary>
    /// Same replacement as BashEnemy; DamageAmount does not affect the outcome.
    /// </summary>
    private void DamageEnemy(int DamageAmount)
    {
        var BrokeEnemy =
        Instantiate(brokenVariant, transform.position, transform.rotation); 
        BrokeEnemy.transform.localScale = gameObject.transform.localScale;
        Destroy(gameObject); 
    }

    void OnTriggerEnter(Collider other)
    {
           
        // A GameObject has one tag, so at most one of these branches matches a given collider.
        // Destroy is deferred to the end of the frame, so this object still exists for the rest of
        // the method.
        if (other.gameObject.tag == "PlayerWeaponDamage") 
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        if (other.gameObject.tag == "MagicBall") 
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        if (other.gameObject.tag == "GhostMagicBall") 
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        if (other.gameObject.tag == "MagicBallP") 
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        if (other.gameObject.tag == "Explosion") 
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        if (other.gameObject.tag == "Fireball")
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        if (other.gameObject.tag == "Axe")
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        if (other.gameObject.tag == "IceMagic") 
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        if (other.gameObject.tag == "MagicSwordP") 
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        if (other.gameObject.tag == "BoltDamage") 
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }

        // Dash also breaks the object, so moving through it in a dash destroys it like a weapon
        // hit.
        if (other.gameObject.tag == "Dash") 
        {
            var BrokeEnemy =
            Instantiate(brokenVariant, transform.position, transform.rotation); 
            BrokeEnemy.transform.localScale = gameObject.transform.localScale;
            Destroy(gameObject); 
        }
    }
}
