/*
 * Sets up the under-town scene on load. It finds the player and camera by tag, restores the
 * control flags, and places the player at the tavern, FromX or well spawn chosen by the static
 * Location. Relic chests are rolled once per session behind the static DoOnce, so revisits keep
 * the same chests. Enemies, the skeleton, the rope and the well entry are switched on from static
 * counters and the inventory. Nothing here is switched off, so each object otherwise keeps its
 * state saved in the scene.
 */
using UnityEngine;
using TMPro;

public class UnderTownManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromTavern;
    public Transform FromX;
    public Transform FromWell;

    public static int Location;

    public static int EnemyCount;

    public static int DoOnce;
    public static int RelicChance1;
    public static int RelicChance2;
    public static int RelicChance3;
    public static int RelicChance4;
    public static int RelicChance5;

    public GameObject RelicChest1;
    public GameObject RelicChest2;
    public GameObject RelicChest3;
    public GameObject RelicChest4;
    public GameObject RelicChest5;

    public GameObject SkeletonEnemy;
    public static int SkeletonKilled;

    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public GameObject Enemy5;
    public GameObject Enemy6;

    public GameObject TheRope;
    public GameObject WellEntry;

    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");

        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (DoOnce == 0)
        {
            // Range(1, 4) gives 1, 2 or 3, and only 1 shows a chest, so each of the five chests
            // has a one in three chance. DoOnce keeps the result for the whole session.
            RelicChance1 = Random.Range(1, 4);
            RelicChance2 = Random.Range(1, 4);
            RelicChance3 = Random.Range(1, 4);
            RelicChance4 = Random.Range(1, 4);
            RelicChance5 = Random.Range(1, 4);

            DoOnce = 1;
        }

        if (RelicChance1 == 1)
        {
            RelicChest1.SetActive(true);
        }
        if (RelicChance2 == 1)
        {
            RelicChest2.SetActive(true);
        }
        if (RelicChance3 == 1)
        {
            RelicChest3.SetActive(true);
        }
        if (RelicChance4 == 1)
        {
            RelicChest4.SetActive(true);
        }
        if (RelicChance5 == 1)
        {
            RelicChest5.SetActive(true);
        }


        // 0, 1 and 2 pick the tavern, FromX and well spawns; other values leave the player in
        // place.
        if (Location == 0)
        {
            ThePlayer.transform.position = FromTavern.transform.position;
            ThePlayer.transform.eulerAngles = FromTavern.transform.eulerAngles;
        }
        if (Location == 1)
        {
            ThePlayer.transform.position = FromX.transform.position;
            ThePlayer.transform.eulerAngles = FromX.transform.eulerAngles;
        }
        if (Location == 2)
        {
            ThePlayer.transform.position = FromWell.transform.position;
            ThePlayer.transform.eulerAngles = FromWell.transform.eulerAngles;
        }

        //unfreezes player and camera
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        //enemy check
        if (EnemyCount < 6)
        {
            // Enemy k is switched on when EnemyCount < k. Example: EnemyCount = 4 activates only
            // Enemy5 and Enemy6, and 6 or more activates none.
            Enemy6.SetActive(true);
        }

        if (EnemyCount < 5)
        {
            Enemy5.SetActive(true);
        }

        if (EnemyCount < 4)
        {
            Enemy4.SetActive(true);
        }

        if (EnemyCount < 3)
        {
            Enemy3.SetActive(true);
        }

        if (EnemyCount < 2)
        {
            Enemy2.SetActive(true);
        }

        if (EnemyCount < 1)
        {
            Enemy1.SetActive(true);
        }

        if (GlobalInventory.Rope == 1)
        {
            // Holding the rope (GlobalInventory.Rope == 1) shows both the rope and the well entry;
            // TownManager opens its well entry on the same condition.
            TheRope.SetActive(true);
            WellEntry.SetActive(true);
        }

        // The skeleton appears only while SkeletonKilled is below 1.
        if (SkeletonKilled < 1)
        {
            SkeletonEnemy.SetActive(true);
        }


    }
}
