/*
 * Adds twenty crossbow bolts when the player's trigger area enters. It then plays a sound, hides
 * the model after 0.1 s and destroys the object 3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoltsPickup : MonoBehaviour
{
    bool activated;
    public GameObject TheItem;

    public AudioSource ItemPickupSound;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && activated == false)
        {
            // When the bolt count is at the cap, the pickup is left untouched and unflagged, so
            // touching it again later can still collect it.
            if (FireCrossbow.BoltCount < FireCrossbow.MaxBoltCount)
            {
                StartCoroutine(ItemCollected());
                activated = true;
            }
        }
    }


    IEnumerator ItemCollected()
    {
        ItemPickupSound.Play();
        FireCrossbow.BoltCount += 20;
        yield return new WaitForSeconds(0.1f);
        TheItem.SetActive(false);
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
}
