/*
 * Adds one life potion to the global inventory when the player's trigger area enters. It then
 * plays a sound, hides the potion after 0.1 s and destroys the object 2 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LifePotionPickup : MonoBehaviour
{
    bool activated;
    public GameObject ThePotion;

    public AudioSource PotionPickupSound;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && activated == false)
        {
            if (GlobalInventory.LifePotion < GlobalInventory.MaxLifePotion)
            {
                StartCoroutine(ItemCollected());
                // The coroutine runs up to its first wait before this flag is set, so the potion
                // is already counted once the flag blocks further entries.
                activated = true;
            }
        }
    }

    IEnumerator ItemCollected()
    {
        PotionPickupSound.Play();
        GlobalInventory.LifePotion += 1;
        yield return new WaitForSeconds(0.1f);
        ThePotion.SetActive(false);
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
