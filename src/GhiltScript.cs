/*
 * Keeps a wizard facing TheDest and firing magic balls at it until the shared
 * SHKeepManager.NecroDeath flag is seen. Update starts ShootMagicBall whenever none is running.
 * Each shot triggers Shoot1, spawns the prefab after 0.75 s moving at MBRngSpeed along the spawn
 * point's forward axis, and returns to idle 1.35 s later, so a new shot begins about every 2.1 s.
 */
using Pathfinding.RVO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class GhiltScript : MonoBehaviour
{

    public GameObject TheDest;
    public GameObject TheWizard;

    private int StatusCheck;
    private bool shootingMagic;
    public GameObject GhiltMBPrefab;
    public float MBRngSpeed = 10;
    public AudioSource ShootMagicFx;
    public Transform MBSpawnPoint;

    // Start is called before the first frame update
    void Start()
    {
        
    }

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
                 // Nothing here resets StatusCheck from 9, so once NecroDeath is seen the wizard
                 // stops turning and shooting for good.
                 StatusCheck = 9;
             }
          }
        if (StatusCheck == 0)
        {
            if (shootingMagic == false)
            {
                if (SHKeepManager.NecroDeath != true)
                {
                   StartCoroutine(ShootMagicBall());
                }
            }
        }

    }

    IEnumerator ShootMagicBall()
    {
        // shootingMagic stays set for the whole cycle, so Update cannot start a second shot on top
        // of this one.
        shootingMagic = true;
        TheWizard.GetComponent<Animator>().SetTrigger("Shoot1");
        yield return new WaitForSeconds(0.75f);
        GameObject TheMagic = Instantiate(GhiltMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
        TheMagic.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed;
        yield return new WaitForSeconds(1.35f);
        TheWizard.GetComponent<Animator>().SetTrigger("BackToIdle");
        shootingMagic = false;
    }
}
