using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Works like the plain soul pickup, except the current level is added to the soul amount before
/// the difficulty multiplier is applied.
/// </summary>
public class SoulPickupBonus : MonoBehaviour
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
        // Level is added before scaling. For example, SoulNo 5 at level 3 on difficulty 2 gives (5
        // + 3) × 3 = 24 souls.
        SoulNo = SoulNo + GlobalStats.Level;
        if(GlobalStats.DifficultyLvl == 2)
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
