/*
 * Adds ten throwing axes when the player's trigger area enters. It then plays a sound, hides the
 * model after 0.1 s and destroys the object 3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AxePickup : MonoBehaviour
{
    bool activated;
    public GameObject TheItem;

    public AudioSource ItemPickupSound;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && activated == false)
        {
            // When the axe count is at the cap, nothing happens and activated stays false, so the
            // pickup can still be taken on a later entry.
            if (ThrowAxe.AxeCount < ThrowAxe.MaxAxeCount)
            {
                StartCoroutine(ItemCollected());
                activated = true;
            }
        }
    }


    IEnumerator ItemCollected()
    {
        ItemPickupSound.Play();
        ThrowAxe.AxeCount += 10;
        yield return new WaitForSeconds(0.1f);
        TheItem.SetActive(false);
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }

}
