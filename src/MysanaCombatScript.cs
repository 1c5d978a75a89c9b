/*
 * Keeps a mage facing TheDest and casting magic balls while the player stands in front of it.
 * Update starts ShootMagicBall only when no cast is running, PlayerOnEnable.InfrontOfCharacter is
 * 1 and GlobalHealth.CurrentHealth is above 0. Once SHKeepManager.NecroDeath is seen, StatusCheck
 * becomes 9 and the mage stops for good.
 */
using Pathfinding.RVO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MysanaCombatScript : MonoBehaviour
{

    public GameObject TheDest;
    public GameObject TheMage;

    private int StatusCheck;
    private bool shootingMagic;
    public GameObject GhiltMBPrefab;
    public float MBRngSpeed = 10;
    public AudioSource ShootMagicFx;
    public Transform MBSpawnPoint;

    // Update is called once per frame
    void Update()
    {

        if (StatusCheck == 0)
        {
            transform.LookAt(TheDest.transform);
        }

        if (SHKeepManager.NecroDeath == true)
        {
            if (StatusCheck == 0)
            {
                StatusCheck = 9;
            }
        }
        if (StatusCheck == 0)
        {
            if (shootingMagic == false)
            {
                if (PlayerOnEnable.InfrontOfCharacter == 1)
                {
                    if (GlobalHealth.CurrentHealth > 0)
                    {
                        StartCoroutine(ShootMagicBall());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each cast plays Greet1, waits 1 s, plays the sound and sends the projectile at MBRngSpeed
    /// along the spawn point's forward axis. It then waits 3.1 s until idle and 3 s more, so casts
    /// start at most every 7.1 s.
    /// </summary>
    private IEnumerator ShootMagicBall()
    {
        shootingMagic = true;
        TheMage.GetComponent<Animator>().SetTrigger("Greet1");
        yield return new WaitForSeconds(1f);
        ShootMagicFx.Play();
        GameObject TheMagic = Instantiate(GhiltMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
        TheMagic.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed;
        yield return new WaitForSeconds(3.1f);
        TheMage.GetComponent<Animator>().SetTrigger("BackToIdle");
        transform.LookAt(TheDest.transform);
        yield return new WaitForSeconds(3);
        shootingMagic = false;
    }
}
