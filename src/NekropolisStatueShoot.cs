/*
 * While a collider tagged PlayerArea stays inside this trigger and the static
 * NekroInnerManager.NecroDeath is false, Update runs one InflictDamage coroutine at a time. Each
 * run waits 2 s, launches REDMagicPrefab along SkRngSpawnPoint's forward axis at SkRngSpeed, then
 * waits another 2 s before clearing isAttacking, so shots come about every 4 s. Update also turns
 * the spawn point toward TheDest every frame until NecroDeath becomes true, and that facing sets
 * each shot's direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NekropolisStatueShoot : MonoBehaviour
{
    public Transform TheDest;
    public GameObject REDMagicPrefab;
    public Transform SkRngSpawnPoint;

    public float SkRngSpeed = 5;

    private bool isAttacking;
    private bool inRange;

    void Update()
    {
        if (inRange == true && isAttacking == false && NekroInnerManager.NecroDeath == false)
        {
            StartCoroutine(InflictDamage());
            isAttacking = true;
        }
        if (NekroInnerManager.NecroDeath == false)
        {
            SkRngSpawnPoint.transform.LookAt(TheDest.transform);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            inRange = true;
        }    
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            inRange = false;
        }
    }
    IEnumerator InflictDamage()
    {
        yield return new WaitForSeconds(2);
        var go9 = Instantiate(REDMagicPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
        go9.GetComponent<Rigidbody>().velocity = SkRngSpawnPoint.forward * SkRngSpeed;
        yield return new WaitForSeconds(2);
        isAttacking = false;
    }
}
