/*
 * Fires bursts of four magic projectiles, one from each spawn point, until the object destroys
 * itself after `life` seconds. Update starts MagicSpinShoot only while shootingMagic is false, and
 * the coroutine clears the flag after its delay, so bursts repeat back to back. RedMagic chooses
 * which prefab is spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpinMagicShoot : MonoBehaviour
{
    public float EnemySpinRngSpeed = 1f;
    public float life = 5;
    public bool LargeDelay;
    public Transform EnemyNSpawnPoint;
    public Transform EnemySSpawnPoint;
    public Transform EnemyWSpawnPoint;
    public Transform EnemyESpawnPoint;
    public GameObject EnemyRngPrefab;
    public GameObject RedMagicEnemyRngPrefab;
    /// <summary>
    /// Guards against starting a second burst coroutine while one is still waiting out its delay.
    /// </summary>
    bool shootingMagic;
    public bool RedMagic;

    void Awake()
    {
        Destroy(gameObject, life);
    }
    void Start()
    {
    }
    void Update()
    {
        if (shootingMagic == false)
        {
            StartCoroutine(MagicSpinShoot());
            // The coroutine has already spawned its burst and reached its first yield, so this
            // flag keeps Update from starting another until the delay ends.
            shootingMagic = true;
        }
    }
    IEnumerator MagicSpinShoot()
    {
        if (RedMagic == false)
        {
            GameObject newrng = Instantiate(EnemyRngPrefab, EnemyNSpawnPoint.position, EnemyNSpawnPoint.rotation);
            // Each projectile is launched along its spawn point's forward axis at
            // EnemySpinRngSpeed units per second, so the prefab must carry a Rigidbody.
            newrng.GetComponent<Rigidbody>().velocity = EnemyNSpawnPoint.forward * EnemySpinRngSpeed;

            GameObject newrng1 = Instantiate(EnemyRngPrefab, EnemySSpawnPoint.position, EnemySSpawnPoint.rotation);
            newrng1.GetComponent<Rigidbody>().velocity = EnemySSpawnPoint.forward * EnemySpinRngSpeed;

            GameObject newrng2 = Instantiate(EnemyRngPrefab, EnemyWSpawnPoint.position, EnemyWSpawnPoint.rotation);
            newrng2.GetComponent<Rigidbody>().velocity = EnemyWSpawnPoint.forward * EnemySpinRngSpeed;

            GameObject newrng3 = Instantiate(EnemyRngPrefab, EnemyESpawnPoint.position, EnemyESpawnPoint.rotation);
            newrng3.GetComponent<Rigidbody>().velocity = EnemyESpawnPoint.forward * EnemySpinRngSpeed;
        }
        else
        {
            GameObject newrng = Instantiate(RedMagicEnemyRngPrefab, EnemyNSpawnPoint.position, EnemyNSpawnPoint.rotation);
            newrng.GetComponent<Rigidbody>().velocity = EnemyNSpawnPoint.forward * EnemySpinRngSpeed;

            GameObject newrng1 = Instantiate(RedMagicEnemyRngPrefab, EnemySSpawnPoint.position, EnemySSpawnPoint.rotation);
            newrng1.GetComponent<Rigidbody>().velocity = EnemySSpawnPoint.forward * EnemySpinRngSpeed;

            GameObject newrng2 = Instantiate(RedMagicEnemyRngPrefab, EnemyWSpawnPoint.position, EnemyWSpawnPoint.rotation);
            newrng2.GetComponent<Rigidbody>().velocity = EnemyWSpawnPoint.forward * EnemySpinRngSpeed;

            GameObject newrng3 = Instantiate(RedMagicEnemyRngPrefab, EnemyESpawnPoint.position, EnemyESpawnPoint.rotation);
            newrng3.GetComponent<Rigidbody>().velocity = EnemyESpawnPoint.forward * EnemySpinRngSpeed;
        }
        // The gap between bursts is 0.25 s, or 1.5 s with LargeDelay. With life 5, that is about
        // twenty bursts against four, plus a little frame slack.
        yield return new WaitForSeconds(0.25f);
        if (LargeDelay == true)
        {
            yield return new WaitForSeconds(1.25f);
        }
        shootingMagic = false;
    }
}
