/*
 * Fires a ring of six projectiles every ten seconds while enabled. Update starts MBTrigger
 * whenever the cooldown is clear. MBTrigger sets the cooldown, plays the cast sound and spawns one
 * PlayerGMPrefab copy at each of six spawn points, each moving along its point's forward axis. It
 * clears the cooldown after ten seconds.
 */
using System.Collections;
using UnityEngine;

public class EnemyMagicBurst : MonoBehaviour
{
    bool shootCooldown;
    public AudioSource MagicShoot;
    public Transform GMSpawnPoint;
    public Transform GMSpawnPoint2;
    public Transform GMSpawnPoint3; 
    public Transform GMSpawnPoint4; 
    public Transform GMSpawnPoint5; 
    public Transform GMSpawnPoint6; 
    /// <summary>
    /// Private, so the inspector cannot change it; every projectile leaves at 5 units per second.
    /// </summary>
    private float GMRngSpeed = 5.0f;
    public GameObject PlayerGMPrefab;
    // Update is called once per frame
    void Update()
    {
        if (shootCooldown == false)
        {
            StartCoroutine(MBTrigger());
        }
    }
    IEnumerator MBTrigger()
    {
        // Set before the first yield, which StartCoroutine reaches before returning, so no later
        // Update starts a second volley while this one waits.
        shootCooldown = true;
        // A random pitch between 0.9 and 1.1 keeps repeated volleys from sounding identical.
        MagicShoot.pitch = Random.Range(0.9f, 1.1f);
        MagicShoot.Play();

        GameObject BULLET1 = Instantiate(PlayerGMPrefab, GMSpawnPoint.position, GMSpawnPoint.rotation);
        BULLET1.GetComponent<Rigidbody>().velocity = GMSpawnPoint.forward * GMRngSpeed;

        GameObject BULLET2 = Instantiate(PlayerGMPrefab, GMSpawnPoint2.position, GMSpawnPoint2.rotation);
        BULLET2.GetComponent<Rigidbody>().velocity = GMSpawnPoint2.forward * GMRngSpeed;

        GameObject BULLET3 = Instantiate(PlayerGMPrefab, GMSpawnPoint3.position, GMSpawnPoint3.rotation);
        BULLET3.GetComponent<Rigidbody>().velocity = GMSpawnPoint3.forward * GMRngSpeed;

        GameObject BULLET4 = Instantiate(PlayerGMPrefab, GMSpawnPoint4.position, GMSpawnPoint4.rotation);
        BULLET4.GetComponent<Rigidbody>().velocity = GMSpawnPoint4.forward * GMRngSpeed;

        GameObject BULLET5 = Instantiate(PlayerGMPrefab, GMSpawnPoint5.position, GMSpawnPoint5.rotation);
        BULLET5.GetComponent<Rigidbody>().velocity = GMSpawnPoint5.forward * GMRngSpeed;

        GameObject BULLET6 = Instantiate(PlayerGMPrefab, GMSpawnPoint6.position, GMSpawnPoint6.rotation);
        BULLET6.GetComponent<Rigidbody>().velocity = GMSpawnPoint6.forward * GMRngSpeed;

        yield return new WaitForSeconds(10f);
        shootCooldown = false;
    }   
}
