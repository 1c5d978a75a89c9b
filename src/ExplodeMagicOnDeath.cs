/*
 * A short-lived object that throws four projectiles outward from north, south, west and east spawn
 * points, each along its point's forward axis at EnemySpinRngSpeed. With DoTwice set, a second
 * identical volley follows two seconds later. The object destroys itself after life seconds, which
 * also ends any pending second volley.
 */
using System.Collections;
using UnityEngine;

public class ExplodeMagicOnDeath : MonoBehaviour
{
    public float life = 5f;
    public Transform EnemyNSpawnPoint;
    public Transform EnemySSpawnPoint;
    public Transform EnemyWSpawnPoint;
    public Transform EnemyESpawnPoint;
    public float EnemySpinRngSpeed = 7f;
    public GameObject EnemyRngPrefab;
    bool shootingMagic;
    public bool DoTwice;
    void Awake()
    {
        // With the default life of 5 seconds the 2-second repeat fires in time; a life shorter
        // than 2 seconds removes the object before DoBlastAgain resumes.
        Destroy(gameObject, life);
    }
    void Start()
    {
        // Four projectiles per volley, or eight in total when DoTwice is set.
        GameObject EnemyRngN = Instantiate(EnemyRngPrefab, EnemyNSpawnPoint.position, EnemyNSpawnPoint.rotation);
        EnemyRngN.GetComponent<Rigidbody>().velocity = EnemyNSpawnPoint.forward * EnemySpinRngSpeed;

        GameObject EnemyRngS = Instantiate(EnemyRngPrefab, EnemySSpawnPoint.position, EnemySSpawnPoint.rotation);
        EnemyRngS.GetComponent<Rigidbody>().velocity = EnemySSpawnPoint.forward * EnemySpinRngSpeed;

        GameObject EnemyRngW = Instantiate(EnemyRngPrefab, EnemyWSpawnPoint.position, EnemyWSpawnPoint.rotation);
        EnemyRngW.GetComponent<Rigidbody>().velocity = EnemyWSpawnPoint.forward * EnemySpinRngSpeed;

        GameObject EnemyRngE = Instantiate(EnemyRngPrefab, EnemyESpawnPoint.position, EnemyESpawnPoint.rotation);
        EnemyRngE.GetComponent<Rigidbody>().velocity = EnemyESpawnPoint.forward * EnemySpinRngSpeed;

        if (DoTwice == true)
        {
            StartCoroutine(DoBlastAgain());
        }
    }
    IEnumerator DoBlastAgain()
    {
        // Spawn points are read after the wait, so the second volley leaves from wherever the
        // points are at that moment.
        yield return new WaitForSeconds(2f);
        GameObject EnemyRngN = Instantiate(EnemyRngPrefab, EnemyNSpawnPoint.position, EnemyNSpawnPoint.rotation);
        EnemyRngN.GetComponent<Rigidbody>().velocity = EnemyNSpawnPoint.forward * EnemySpinRngSpeed;

        GameObject EnemyRngS = Instantiate(EnemyRngPrefab, EnemySSpawnPoint.position, EnemySSpawnPoint.rotation);
        EnemyRngS.GetComponent<Rigidbody>().velocity = EnemySSpawnPoint.forward * EnemySpinRngSpeed;

        GameObject EnemyRngW = Instantiate(EnemyRngPrefab, EnemyWSpawnPoint.position, EnemyWSpawnPoint.rotation);
        EnemyRngW.GetComponent<Rigidbody>().velocity = EnemyWSpawnPoint.forward * EnemySpinRngSpeed;

        GameObject EnemyRngE = Instantiate(EnemyRngPrefab, EnemyESpawnPoint.position, EnemyESpawnPoint.rotation);
        EnemyRngE.GetComponent<Rigidbody>().velocity = EnemyESpawnPoint.forward * EnemySpinRngSpeed;
    }
}
