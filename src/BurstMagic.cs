/*
 * Fires a timed stream of projectiles from one spawn point each time the object is enabled.
 * OnEnable starts MagicSpinShoot, which increases magicCount after 0.1 seconds. Update sees the
 * new count and starts the next run, so the chain continues until the count reaches 34. Runs
 * started at counts 0 and 1 only wait, so 32 projectiles leave over about 3.4 seconds.
 */
using UnityEngine;
using System.Collections;

public class BurstMagic : MonoBehaviour
{
    public bool BurstAnim1;
    public bool BurstAnim2;
    public Transform EnemyNSpawnPoint;
    public float EnemySpinRngSpeed = 1f;
    public GameObject EnemyRngPrefab;
    public GameObject RedMagicEnemyRngPrefab;
    /// <summary>
    /// Counts the runs that have finished waiting; magicLast holds the count that Update has
    /// already reacted to.
    /// </summary>
    int magicCount = 0;
    int magicLast;
    public bool RedMagic;

    void OnEnable()
    {
        StopAllCoroutines();
        magicLast = 0;
        magicCount = 0;
        StartCoroutine(MagicSpinShoot());
    }
    void OnDisable()
    {
        magicLast = 0;
        magicCount = 0;
    }
    void Update()
    {
        if (magicCount > magicLast)
        {
            if (magicCount < 34)
            {
                StartCoroutine(MagicSpinShoot());
            }
            magicLast = magicCount;
        }
    }
    IEnumerator MagicSpinShoot()
    {
        if(magicCount > 1)
        {
            if(RedMagic == false)
            {
                GameObject EnemyRng = Instantiate(EnemyRngPrefab, EnemyNSpawnPoint.position, EnemyNSpawnPoint.rotation);
                EnemyRng.GetComponent<Rigidbody>().velocity = EnemyNSpawnPoint.forward * EnemySpinRngSpeed;
            }
            else
            {
                GameObject EnemyRng = Instantiate(RedMagicEnemyRngPrefab, EnemyNSpawnPoint.position, EnemyNSpawnPoint.rotation);
                EnemyRng.GetComponent<Rigidbody>().velocity = EnemyNSpawnPoint.forward * EnemySpinRngSpeed;
            }
        }
        yield return new WaitForSeconds(.1f);
        magicCount++;
    }
}
