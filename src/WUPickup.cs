/*
 * Awards one weapon upgrade point when the player's trigger area enters. Before awarding it, it
 * marks each region flag set in the inspector as collected on that region's manager. It then plays
 * the pickup animation, sets the quest flag and adds the point. The object is destroyed 3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WUPickup : MonoBehaviour
{
    /// <summary>
    /// Guards against a second entry during the 3 s before destruction, which would award the point
    /// again.
    /// </summary>
    bool activated;

    /// <summary>
    /// Each flag selects which region manager field is set to 1. They are checked independently, so
    /// several can be set at once.
    /// </summary>
    public bool Ruins1;
    public bool NorthPlains1;
    public bool NorthRoad1;
    public bool NorthRoad2;
    public bool DarkForest1;
    public bool Ashlands1;
    public bool Ashlands2;
    public bool NekroInner1;
    public bool NekroInner2;
    public bool NekroInner3;
    public bool Moonshadow1;
    public bool Hinterlands1;
    public bool SkyCastle1;
    public bool Vagre1;
    public bool Stormhold1;

    public GameObject TheWUP;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && activated == false)
        {
            StartCoroutine(DoWeaponPoints());
            activated = true;
        }
    }


    /// <summary>
    /// The region fields are written before the point is added, and all of it happens on the
    /// coroutine's first step, before any wait.
    /// </summary>
    IEnumerator DoWeaponPoints()
    {
        if(Ruins1 == true)
        {
            RuinsManager.WUP1 = 1;
        }

        if (NorthPlains1 == true)
        {
            NorthPlainsManager.WUP1 = 1;
        }

        if (NorthRoad1 == true)
        {
            NorthRoadManager.WUP1 = 1;
        }

        if (NorthRoad2 == true)
        {
            NorthRoadManager.WUP2 = 1;
        }

        if (DarkForest1 == true)
        {
            ForestManager.WUP1 = 1;
        }

        if (Ashlands1 == true)
        {
            AshlandsManager.WUP1 = 1;
        }

        if (Ashlands2 == true)
        {
            AshlandsManager.WUP2 = 1;
        }

        if (NekroInner1 == true)
        {
            NekroInnerManager.WUP1 = 1;
        }

        if (NekroInner2 == true)
        {
            NekroInnerManager.WUP2 = 1;
        }

        if (NekroInner3 == true)
        {
            NekroInnerManager.WUP3 = 1;
        }

        if (Moonshadow1 == true)
        {
            MoonshadowManager.WUP1 = 1;
        }

        if (Hinterlands1 == true)
        {
            HinterlandsManager.WUP1 = 1;
        }

        if (SkyCastle1 == true)
        {
            SkyCastleManager.WUP1 = 1;
        }

        if (Vagre1 == true)
        {
            VagreLowerManager.WUP1 = 1;
        }

        if (Stormhold1 == true)
        {
            StormholdManager.WUP1 = 1;
        }

        // TheWUP must carry an Animation component with a clip named WUPointAnim.
        TheWUP.GetComponent<Animation>().Play("WUPointAnim");
        QuestManager.WUPoint = true;
        // The point is added once per pickup, however many region flags are set.
        GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints + 1;
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
}
