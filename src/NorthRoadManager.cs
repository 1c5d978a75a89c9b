/*
 * Sets up the North Road scene each time it loads. Start moves the player to one of eight spawn
 * transforms chosen by the static NorthRoadLocation and turns movement and mouse look back on. It
 * then switches scene objects on or off from static counters and flags that outlive the scene.
 * Each enemy group is restored from its own defeat counter, so enemies already counted are not
 * reactivated, while quest progress, difficulty and the WUP values decide gates, extra enemies and
 * the lower Vagre entrance. Update watches four of the counters and raises Vanquished once those
 * groups are all cleared.
 */
using UnityEngine;

public class NorthRoadManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromNorthPlains;
    public Transform FromPortal1;
    public Transform FromHinterlands;
    public Transform FromStormHold;
    public Transform FromSandCave;
    public Transform FromStormHoldSewers;
    public Transform FromTeleport;
    public Transform FromVGates;

    /// <summary>
    /// Read once in Start, where 0 to 7 select the From transforms in the order they are declared
    /// above; any other value leaves the player wherever it already stands.
    /// </summary>
    public static int NorthRoadLocation;

    /// <summary>
    /// Per-group defeat counters, static so they keep their values across scene loads. A group's
    /// enemies are activated only for positions above the count, so EnemyCount1 = 5 means none of
    /// Enemy1 to Enemy5 is activated.
    /// </summary>
    public static int EnemyCount1;
    public static int EnemyCount2;
    public static int EnemyCount3;
    public static int EnemyCountP;
    public static int EnemyCountH1;

    public static int EnemyCountPost;

    /// <summary>
    /// One-way flag set by Update once the first four groups are cleared; nothing in this class
    /// sets it back to false.
    /// </summary>
    public static bool Vanquished;

    /// <summary>
    /// When true, Start deactivates PortalGate on every load.
    /// </summary>
    public static bool PortalGateEntered;
    public GameObject PortalGate;

    /// <summary>
    /// When true, Start swaps the back gate objects, turning the Off object on and the On object
    /// off.
    /// </summary>
    public static bool StormholdBackExit;
    public GameObject StormholdBackGateOn;
    public GameObject StormholdBackGateOff;

    /// <summary>
    /// These hard-enemy counters are only compared with 0, so any nonzero value keeps the matching
    /// enemy from being activated.
    /// </summary>
    public static int EnemyHardCt1;
    public GameObject EnemyHard1;

    public static int EnemyUHardCt1;
    public GameObject EnemyUHard1;

    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public GameObject Enemy5;

    public GameObject Enemy6;
    public GameObject Enemy7;
    public GameObject Enemy8;
    public GameObject Enemy9;
    public GameObject Enemy10;

    public GameObject Enemy11;
    public GameObject Enemy12;
    public GameObject Enemy13;
    public GameObject Enemy14;
    public GameObject Enemy15;
    public GameObject Enemy16;

    public GameObject Enemy17;
    public GameObject Enemy18;
    public GameObject Enemy19;
    public GameObject Enemy20;
    public GameObject Enemy21;
    public GameObject Enemy22;
    public GameObject Enemy23;
    public GameObject Enemy24;
    public GameObject Enemy25;
    public GameObject Enemy26;

    public GameObject EnemyH1;
    public GameObject EnemyH2;
    public GameObject EnemyH3;
    public GameObject EnemyH4;
    public GameObject EnemyH5;
    public GameObject EnemyH6;
    public GameObject EnemyH7;
    public GameObject EnemyH8;
    public GameObject EnemyH9;
    public GameObject EnemyH10;
    public GameObject EnemyH11;
    public GameObject EnemyH12;
    public GameObject EnemyH13;
    public GameObject EnemyH14;
    public GameObject EnemyH15;
    public GameObject EnemyH16;
    public GameObject EnemyH17;
    public GameObject EnemyH18;
    public GameObject EnemyH19;
    public GameObject EnemyH20;
    public GameObject EnemyH21;
    public GameObject EnemyH22;

    public GameObject EnemyP1;
    public GameObject EnemyP2;
    public GameObject EnemyP3;
    public GameObject EnemyP4;
    public GameObject ShipGroup;
    public GameObject PostEnemyGroup;

    /// <summary>
    /// Only the value 1 hides the matching object; 0 or any other value leaves it as the scene has
    /// it.
    /// </summary>
    public static int WUP1;
    public GameObject TheWUP1;
    public static int WUP2;
    public GameObject TheWUP2;

    public GameObject VagreGuardEnterBox;
    public GameObject EnterVagreLower;

    void Start()
    {
        // The player and camera rig are found by tag rather than kept from the Inspector, and both
        // must exist when Start runs, since the transform and GetComponent calls below use them
        // without a null check.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (PortalGateEntered == true)
        {
            PortalGate.SetActive(false);
        }
        if (StormholdBackExit == true)
        {
            StormholdBackGateOff.SetActive(true);
            StormholdBackGateOn.SetActive(false);
        }

        // These are separate ifs, but a single int can match only one of them; for example
        // NorthRoadLocation = 3 copies both position and Euler rotation from FromStormHold.
        if (NorthRoadLocation == 0)
        {
            ThePlayer.transform.position = FromNorthPlains.transform.position;
            ThePlayer.transform.eulerAngles = FromNorthPlains.transform.eulerAngles;
        }
        if (NorthRoadLocation == 1)
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }
        if (NorthRoadLocation == 2)
        {
            ThePlayer.transform.position = FromHinterlands.transform.position;
            ThePlayer.transform.eulerAngles = FromHinterlands.transform.eulerAngles;
        }
        if (NorthRoadLocation == 3)
        {
            ThePlayer.transform.position = FromStormHold.transform.position;
            ThePlayer.transform.eulerAngles = FromStormHold.transform.eulerAngles;
        }
        if (NorthRoadLocation == 4)
        {
            ThePlayer.transform.position = FromSandCave.transform.position;
            ThePlayer.transform.eulerAngles = FromSandCave.transform.eulerAngles;
        }
        if (NorthRoadLocation == 5)
        {
            ThePlayer.transform.position = FromStormHoldSewers.transform.position;
            ThePlayer.transform.eulerAngles = FromStormHoldSewers.transform.eulerAngles;
        }
        if (NorthRoadLocation == 6)
        {
            ThePlayer.transform.position = FromTeleport.transform.position;
            ThePlayer.transform.eulerAngles = FromTeleport.transform.eulerAngles;
        }
        if (NorthRoadLocation == 7)
        {
            ThePlayer.transform.position = FromVGates.transform.position;
            ThePlayer.transform.eulerAngles = FromVGates.transform.eulerAngles;
        }

        // Movement and look are switched on only after the spawn transform is applied, so control
        // resumes at the new spot.
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // Every group follows the same rule: its i-th enemy is activated while the counter is
        // below i. Example: EnemyCount1 = 2 fails the tests for Enemy1 and Enemy2 and passes for
        // Enemy3, Enemy4 and Enemy5, so three are activated; a negative count activates all five.
        if (EnemyCount1 < 1)
        {
            Enemy1.SetActive(true);
        }
        if (EnemyCount1 < 2)
        {
            Enemy2.SetActive(true);
        }
        if (EnemyCount1 < 3)
        {
            Enemy3.SetActive(true);
        }
        if (EnemyCount1 < 4)
        {
            Enemy4.SetActive(true);
        }
        if (EnemyCount1 < 5)
        {
            Enemy5.SetActive(true);
        }

        if (EnemyCount2 < 1)
        {
            Enemy6.SetActive(true);
        }
        if (EnemyCount2 < 2)
        {
            Enemy7.SetActive(true);
        }
        if (EnemyCount2 < 3)
        {
            Enemy8.SetActive(true);
        }
        if (EnemyCount2 < 4)
        {
            Enemy9.SetActive(true);
        }
        if (EnemyCount2 < 5)
        {
            Enemy10.SetActive(true);
        }

        if (EnemyCount3 < 1)
        {
            Enemy11.SetActive(true);
        }
        if (EnemyCount3 < 2)
        {
            Enemy12.SetActive(true);
        }
        if (EnemyCount3 < 3)
        {
            Enemy13.SetActive(true);
        }
        if (EnemyCount3 < 4)
        {
            Enemy14.SetActive(true);
        }
        if (EnemyCount3 < 5)
        {
            Enemy15.SetActive(true);
        }
        if (EnemyCount3 < 6)
        {
            Enemy16.SetActive(true);
        }

        // This group of ten uses thresholds 1 to 10, matching the EnemyCountP >= 10 test in
        // Update.
        if (EnemyCountP < 1)
        {
            Enemy17.SetActive(true);
        }
        if (EnemyCountP < 2)
        {
            Enemy18.SetActive(true);
        }
        if (EnemyCountP < 3)
        {
            Enemy19.SetActive(true);
        }
        if (EnemyCountP < 4)
        {
            Enemy20.SetActive(true);
        }
        if (EnemyCountP < 5)
        {
            Enemy21.SetActive(true);
        }
        if (EnemyCountP < 6)
        {
            Enemy22.SetActive(true);
        }
        if (EnemyCountP < 7)
        {
            Enemy23.SetActive(true);
        }
        if (EnemyCountP < 8)
        {
            Enemy24.SetActive(true);
        }
        if (EnemyCountP < 9)
        {
            Enemy25.SetActive(true);
        }
        if (EnemyCountP < 10)
        {
            Enemy26.SetActive(true);
        }

        // Twenty-two enemies on thresholds 1 to 22; EnemyCountH1 plays no part in the Vanquished
        // test in Update.
        if (EnemyCountH1 < 1)
        {
            EnemyH1.SetActive(true);
        }
        if (EnemyCountH1 < 2)
        {
            EnemyH2.SetActive(true);
        }
        if (EnemyCountH1 < 3)
        {
            EnemyH3.SetActive(true);
        }
        if (EnemyCountH1 < 4)
        {
            EnemyH4.SetActive(true);
        }
        if (EnemyCountH1 < 5)
        {
            EnemyH5.SetActive(true);
        }
        if (EnemyCountH1 < 6)
        {
            EnemyH6.SetActive(true);
        }
        if (EnemyCountH1 < 7)
        {
            EnemyH7.SetActive(true);
        }
        if (EnemyCountH1 < 8)
        {
            EnemyH8.SetActive(true);
        }
        if (EnemyCountH1 < 9)
        {
            EnemyH9.SetActive(true);
        }
        if (EnemyCountH1 < 10)
        {
            EnemyH10.SetActive(true);
        }
        if (EnemyCountH1 < 11)
        {
            EnemyH11.SetActive(true);
        }
        if (EnemyCountH1 < 12)
        {
            EnemyH12.SetActive(true);
        }
        if (EnemyCountH1 < 13)
        {
            EnemyH13.SetActive(true);
        }
        if (EnemyCountH1 < 14)
        {
            EnemyH14.SetActive(true);
        }
        if (EnemyCountH1 < 15)
        {
            EnemyH15.SetActive(true);
        }
        if (EnemyCountH1 < 16)
        {
            EnemyH16.SetActive(true);
        }
        if (EnemyCountH1 < 17)
        {
            EnemyH17.SetActive(true);
        }
        if (EnemyCountH1 < 18)
        {
            EnemyH18.SetActive(true);
        }
        if (EnemyCountH1 < 19)
        {
            EnemyH19.SetActive(true);
        }
        if (EnemyCountH1 < 20)
        {
            EnemyH20.SetActive(true);
        }
        if (EnemyCountH1 < 21)
        {
            EnemyH21.SetActive(true);
        }
        if (EnemyCountH1 < 22)
        {
            EnemyH22.SetActive(true);
        }

        // Four enemies on thresholds 1 to 4; like EnemyCountH1, EnemyCountPost does not feed
        // Vanquished.
        if (EnemyCountPost < 1)
        {
            EnemyP1.SetActive(true);
        }
        if (EnemyCountPost < 2)
        {
            EnemyP2.SetActive(true);
        }
        if (EnemyCountPost < 3)
        {
            EnemyP3.SetActive(true);
        }
        if (EnemyCountPost < 4)
        {
            EnemyP4.SetActive(true);
        }

        // The hard enemy appears only at difficulty 2 or above, the ultra-hard one only at 3, and
        // each only while its own counter is still 0.
        if (GlobalStats.DifficultyLvl >= 2)
        {
            if (EnemyHardCt1 == 0)
            {
                EnemyHard1.SetActive(true);
            }
            if (GlobalStats.DifficultyLvl >= 3 && EnemyUHardCt1 == 0){
                EnemyUHard1.SetActive(true);
            }

        }

        //Vagre Enter Unlocked
        if (QuestManager.MainQuest >= 40)
        {
            // At MainQuest 40 or more, the ship and post-enemy groups are shown and the guard
            // trigger is replaced by the lower Vagre entrance; below 40, Start leaves all four
            // objects as the scene has them.
            ShipGroup.SetActive(true);
            PostEnemyGroup.SetActive(true);
            VagreGuardEnterBox.SetActive(false);
            EnterVagreLower.SetActive(true);
        }

        if (WUP1 == 1){
            TheWUP1.SetActive(false);
        }
        if (WUP2 == 1){
            TheWUP2.SetActive(false);
        }


    }


    void Update()
    {
        // Polled every frame, this needs all four counted groups at full size (5, 5, 6 and 10, the
        // sizes of Enemy1 to Enemy26), so kills in the H1 or post groups alone never set the flag.
        // The Vanquished == false test makes the assignment happen only once.
        if (EnemyCount1 >= 5 && EnemyCount2 >= 5 && EnemyCount3 >= 6 
        && EnemyCountP >= 10 && Vanquished == false)
        {
            Vanquished = true;
        }
    }
}
