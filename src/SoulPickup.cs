/*
 * Awards souls once when the player's trigger area enters. It plays the collect animation, signals
 * the soul panel and plays a pitch-varied sound. The soul amount is scaled by difficulty before
 * being added to the inventory, then the soul is hidden and the object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoulPickup : MonoBehaviour
{
    public GameObject TheSoul;
    bool activated;

    public AudioSource SoulPickupSound;

    public int SoulNo;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && activated == false)
        {
            StartCoroutine(SoulCollected());
            activated = true;

        }
    }

    IEnumerator SoulCollected()
    {
        TheSoul.GetComponent<Animation>().Play("SoulCollectAnim");
        SoulPanel.Collected = true;
        SoulPickupSound.pitch = Random.Range(0.85f, 1.15f);
        SoulPickupSound.Play();
        // SoulNo is scaled in place, which is safe only because activated prevents a second run.
        // For example, 4 souls on difficulty 3 become 20.
        if (GlobalStats.DifficultyLvl == 2)
            SoulNo = SoulNo * 3;

        if (GlobalStats.DifficultyLvl == 3)
            SoulNo = SoulNo * 5;

        GlobalInventory.Souls = GlobalInventory.Souls + SoulNo;
        yield return new WaitForSeconds(0.5f);
        TheSoul.SetActive(false);
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
}
