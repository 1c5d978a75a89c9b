/*
 * Grants test resources the first time the player's trigger area enters. Each enabled flag starts
 * its own coroutine, which applies its grant immediately and destroys the object after one frame.
 * The flags are independent, so one pickup can apply several grants.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestPickup : MonoBehaviour
{
    bool activated;

    public bool CheatWeapons;
    public bool CheatSouls;
    public bool CheatExp;
    public bool CheatWP;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && activated == false)
        {
            if (CheatWeapons == true)
            {
                // StartCoroutine runs each coroutine up to its first yield straight away, so every
                // selected grant is applied before any of them destroys the object.
                StartCoroutine(DoCheatWeapons());
            }
            if (CheatExp == true)
            {
                StartCoroutine(DoCheatExp());
            }
            if (CheatWP == true)
            {
                StartCoroutine(DoCheatWPs());
            }
            if (CheatSouls == true)
            {
                StartCoroutine(DoCheatSouls());
            }
            // Set after all coroutines start; later entries are ignored even if no flag was
            // enabled, and the object is then never destroyed.
            activated = true;
        }
    }


    /// <summary>
    /// Unlocks every weapon flag listed and adds 100 bolts and 100 axes.
    /// </summary>
    IEnumerator DoCheatWeapons()
    {
        GlobalInventory.Crossbow = true;
        GlobalInventory.GreatSword = true;
        GlobalInventory.MagicStaff = true;
        GlobalInventory.ThrowAxe = true;
        GlobalInventory.PoleArm = true;
        GlobalInventory.GhostSwords = true;
        GlobalInventory.GhostDagger = true;
        GlobalInventory.MagicBurst = true;
        GlobalInventory.GhostFlame = true;
        GlobalInventory.GhostSpirit = true;
        FireCrossbow.BoltCount += 100;
        ThrowAxe.AxeCount += 100;
        // Waiting one frame lets the other started coroutines finish their grants before the
        // object is removed.
        yield return null;
        Destroy(gameObject);
    }

    IEnumerator DoCheatSouls()
    {
        GlobalInventory.Souls += 2500;
        yield return null;
        Destroy(gameObject);
    }

    IEnumerator DoCheatWPs()
    {
        GlobalStats.WeaponUpgradePoints += 10;
        yield return null;
        Destroy(gameObject);
    }

    IEnumerator DoCheatExp()
    {
        GlobalStats.Experience += 1000;
        yield return null;
        Destroy(gameObject);
    }

}
