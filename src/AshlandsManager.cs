/*
 * Rebuilds the Ashlands scene on each load from static fields that outlive the scene, so progress
 * is remembered between visits. Start places the player at the spawn point chosen by Location. It
 * rolls the two relic chests once and reuses the result on later loads. It then switches on enemy
 * objects group by group, comparing each static counter with a fixed threshold per object.
 * Difficulty adds extra enemies, and the portal gate and the two WUP objects are hidden once their
 * flags are set. Start only reads the counters and flags; it writes only DoOnce and the relic
 * rolls.
 */
using UnityEngine;

/// <summary>
/// Instance fields are scene references, either assigned in the Inspector or, for the player and
/// camera, looked up in Start. Static fields belong to the class rather than to a scene object, so
/// their values survive when the scene is unloaded and loaded again.
/// </summary>
public class AshlandsManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    /// <summary>
    /// Spawn markers in the order of the Location values they serve, 0 for FromCanyon through 4 for
    /// FromAbandonedCity.
    /// </summary>
    public Transform FromCanyon;
    public Transform FromPortal1;
    public Transform FromNekro;
    public Transform FromOutpost;
    public Transform FromAbandonedCity;


    /// <summary>
    /// Selects the spawn marker in Start. Any value outside 0 to 4 matches no branch, so the player
    /// keeps the position it had when the scene started. Start never resets it, so the last value
    /// stays in effect for the next load.
    /// </summary>
    public static int Location;
    /// <summary>
    /// Per-group counters tested against thresholds in Start. A counter of N skips the N
    /// lowest-numbered objects of its group and activates the rest. Group sizes are 6 creeps, 10
    /// zombies, 5 melee and 5 magic skeletons, and 80 H objects. A counter at or above the group
    /// size activates none of its group, and a negative one activates all of it.
    /// </summary>
    public static int EnemyCountZombie;
    public static int EnemyCountCreep;
    public static int EnemyCountSkeleMelee;
    public static int EnemyCountSkeleMagic;
    public static int EnemyCountH;
    /// <summary>
    /// Set on the first Start so the relic rolls happen once. While it stays true, later loads skip
    /// the roll and reuse RelicChance1 and RelicChance2, so chest visibility stays the same across
    /// visits.
    /// </summary>
    public static bool DoOnce;
    /// <summary>
    /// When true, Start hides PortalGate; Start never sets it.
    /// </summary>
    public static bool PortalGateEntered = false;
    public GameObject PortalGate;
    /// <summary>
    /// Each holds 1, 2 or 3 after the roll. Only 1 shows the matching chest, so each chest
    /// independently has a one-in-three chance.
    /// </summary>
    public static int RelicChance1;
    public static int RelicChance2;
    public GameObject RelicChest1;
    public GameObject RelicChest2;

    /// <summary>
    /// Enemy1 to Enemy6 follow EnemyCountCreep, Enemy7 to Enemy16 EnemyCountZombie, Enemy17 to
    /// Enemy21 EnemyCountSkeleMelee, and Enemy22 to Enemy26 EnemyCountSkeleMagic.
    /// </summary>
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

    /// <summary>
    /// EnemyHard1 is activated only when the difficulty check passes and this counter is exactly 0.
    /// </summary>
    public static int EnemyHardCt1;
    public GameObject EnemyHard1;

    /// <summary>
    /// Shared by all three EnemyUHard objects, which need values below 1, 2 and 3 respectively. A
    /// value of 1 therefore leaves EnemyUHard1 off but still activates EnemyUHard2 and EnemyUHard3.
    /// </summary>
    public static int EnemyUHardCt1;
    public GameObject EnemyUHard1;
    public GameObject EnemyUHard2;
    public GameObject EnemyUHard3;

    /// <summary>
    /// EnemyHn is activated when EnemyCountH is below n.
    /// </summary>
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
    public GameObject EnemyH23;
    public GameObject EnemyH24;
    public GameObject EnemyH25;
    public GameObject EnemyH26;
    public GameObject EnemyH27;
    public GameObject EnemyH28;
    public GameObject EnemyH29;
    public GameObject EnemyH30;
    public GameObject EnemyH31;
    public GameObject EnemyH32;
    public GameObject EnemyH33;
    public GameObject EnemyH34;
    public GameObject EnemyH35;
    public GameObject EnemyH36;
    public GameObject EnemyH37;
    public GameObject EnemyH38;
    public GameObject EnemyH39;
    public GameObject EnemyH40;
    public GameObject EnemyH41;
    public GameObject EnemyH42;
    public GameObject EnemyH43;
    public GameObject EnemyH44;
    public GameObject EnemyH45;
    public GameObject EnemyH46;
    public GameObject EnemyH47;
    public GameObject EnemyH48;
    public GameObject EnemyH49;
    public GameObject EnemyH50;
    public GameObject EnemyH51;
    public GameObject EnemyH52;
    public GameObject EnemyH53;
    public GameObject EnemyH54;
    public GameObject EnemyH55;
    public GameObject EnemyH56;
    public GameObject EnemyH57;
    public GameObject EnemyH58;
    public GameObject EnemyH59;
    public GameObject EnemyH60;
    public GameObject EnemyH61;
    public GameObject EnemyH62;
    public GameObject EnemyH63;
    public GameObject EnemyH64;
    public GameObject EnemyH65;
    public GameObject EnemyH66;
    public GameObject EnemyH67;
    public GameObject EnemyH68;
    public GameObject EnemyH69;
    public GameObject EnemyH70;
    public GameObject EnemyH71;
    public GameObject EnemyH72;
    public GameObject EnemyH73;
    public GameObject EnemyH74;
    public GameObject EnemyH75;
    public GameObject EnemyH76;
    public GameObject EnemyH77;
    public GameObject EnemyH78;
    public GameObject EnemyH79;
    public GameObject EnemyH80;

    /// <summary>
    /// A value of exactly 1 hides TheWUP1, and any other value leaves it as placed. WUP2 does the
    /// same for TheWUP2.
    /// </summary>
    public static int WUP1;
    public GameObject TheWUP1;
    public static int WUP2;
    public GameObject TheWUP2;


    // Start is called before the first frame update
    void Start()
    {
        // Both lookups run by tag on every load and overwrite any Inspector value. If no object
        // carries the tag, the result is null and the later transform and GetComponent calls
        // throw.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        // Shared static flags are reset on entry whatever the previous scene left in them: the
        // player is marked active and SoulStoneActive is cleared.
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (PortalGateEntered == true)
        {
            PortalGate.SetActive(false);
        }

        if (DoOnce == false)
        {
            // Random.Range with int arguments excludes the upper bound, so each roll yields 1, 2
            // or 3.
            RelicChance1 = Random.Range(1, 4);
            RelicChance2 = Random.Range(1, 4);
            DoOnce = true;
        }

        // Chests are only switched on here, never off, so a chest whose roll is not 1 keeps its
        // scene state.
        if (RelicChance1 == 1)
        {
            RelicChest1.SetActive(true);
        }

        if (RelicChance2 == 1)
        {
            RelicChest2.SetActive(true);
        }

        // These are independent ifs, but at most one can match because each tests a different
        // value of the same field.
        if (Location == 0)
        {
            // Rotation is copied along with position, so the player faces the way the marker
            // faces.
            ThePlayer.transform.position = FromCanyon.transform.position;
            ThePlayer.transform.eulerAngles = FromCanyon.transform.eulerAngles;
        }


        if (Location == 1)
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }

        if (Location == 2)
        {
            ThePlayer.transform.position = FromNekro.transform.position;
            ThePlayer.transform.eulerAngles = FromNekro.transform.eulerAngles;
        }


        if (Location == 3)
        {
            ThePlayer.transform.position = FromOutpost.transform.position;
            ThePlayer.transform.eulerAngles = FromOutpost.transform.eulerAngles;
        }


        if (Location == 4)
        {
            ThePlayer.transform.position = FromAbandonedCity.transform.position;
            ThePlayer.transform.eulerAngles = FromAbandonedCity.transform.eulerAngles;
        }

        // Start only enables these two components; nothing in this class disables them.
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;


        // Skeleton mage group, for example with EnemyCountSkeleMagic = 2. The checks against 5, 4
        // and 3 pass, activating Enemy26, Enemy25 and Enemy24. The checks against 2 and 1 fail, so
        // Enemy23 and Enemy22 keep their scene state.
        if (EnemyCountSkeleMagic < 5)
        {
            Enemy26.SetActive(true);
        }
        if (EnemyCountSkeleMagic < 4)
        {
            Enemy25.SetActive(true);
        }
        if (EnemyCountSkeleMagic < 3)
        {
            Enemy24.SetActive(true);
        }
        if (EnemyCountSkeleMagic < 2)
        {
            Enemy23.SetActive(true);
        }
        if (EnemyCountSkeleMagic < 1)
        {
            Enemy22.SetActive(true);
        }


        // Same pattern for melee skeletons: a count of 4 activates only Enemy21.
        if (EnemyCountSkeleMelee < 5)
        {
            Enemy21.SetActive(true);
        }
        if (EnemyCountSkeleMelee < 4)
        {
            Enemy20.SetActive(true);
        }
        if (EnemyCountSkeleMelee < 3)
        {
            Enemy19.SetActive(true);
        }
        if (EnemyCountSkeleMelee < 2)
        {
            Enemy18.SetActive(true);
        }
        if (EnemyCountSkeleMelee < 1)
        {
            Enemy17.SetActive(true);
        }


        // Zombie thresholds run from 10 down to 1. A count of 7 activates Enemy16, Enemy15 and
        // Enemy14 only.
        if (EnemyCountZombie < 10)
        {
            Enemy16.SetActive(true);
        }
        if (EnemyCountZombie < 9)
        {
            Enemy15.SetActive(true);
        }
        if (EnemyCountZombie < 8)
        {
            Enemy14.SetActive(true);
        }
        if (EnemyCountZombie < 7)
        {
            Enemy13.SetActive(true);
        }
        if (EnemyCountZombie < 6)
        {
            Enemy12.SetActive(true);
        }
        if (EnemyCountZombie < 5)
        {
            Enemy11.SetActive(true);
        }
        if (EnemyCountZombie < 4)
        {
            Enemy10.SetActive(true);
        }
        if (EnemyCountZombie < 3)
        {
            Enemy9.SetActive(true);
        }
        if (EnemyCountZombie < 2)
        {
            Enemy8.SetActive(true);
        }
        if (EnemyCountZombie < 1)
        {
            Enemy7.SetActive(true);
        }


        // Creep thresholds run from 6 on Enemy6 down to 1 on Enemy1, so a count of 6 or more
        // activates none of them.
        if (EnemyCountCreep < 6)
        {
            Enemy6.SetActive(true);
        }
        if (EnemyCountCreep < 5)
        {
            Enemy5.SetActive(true);
        }
        if (EnemyCountCreep < 4)
        {
            Enemy4.SetActive(true);
        }
        if (EnemyCountCreep < 3)
        {
            Enemy3.SetActive(true);
        }
        if (EnemyCountCreep < 2)
        {
            Enemy2.SetActive(true);
        }
        if (EnemyCountCreep < 1)
        {
            Enemy1.SetActive(true);
        }







        // Eighty checks in descending order. A count of 78 activates only EnemyH80 and EnemyH79,
        // and a count of 0 activates all 80.
        if (EnemyCountH < 80)
        {
            EnemyH80.SetActive(true);
        }
        if (EnemyCountH < 79)
        {
            EnemyH79.SetActive(true);
        }
        if (EnemyCountH < 78)
        {
            EnemyH78.SetActive(true);
        }
        if (EnemyCountH < 77)
        {
            EnemyH77.SetActive(true);
        }
        if (EnemyCountH < 76)
        {
            EnemyH76.SetActive(true);
        }
        if (EnemyCountH < 75)
        {
            EnemyH75.SetActive(true);
        }
        if (EnemyCountH < 74)
        {
            EnemyH74.SetActive(true);
        }
        if (EnemyCountH < 73)
        {
            EnemyH73.SetActive(true);
        }
        if (EnemyCountH < 72)
        {
            EnemyH72.SetActive(true);
        }
        if (EnemyCountH < 71)
        {
            EnemyH71.SetActive(true);
        }
        if (EnemyCountH < 70)
        {
            EnemyH70.SetActive(true);
        }
        if (EnemyCountH < 69)
        {
            EnemyH69.SetActive(true);
        }
        if (EnemyCountH < 68)
        {
            EnemyH68.SetActive(true);
        }
        if (EnemyCountH < 67)
        {
            EnemyH67.SetActive(true);
        }
        if (EnemyCountH < 66)
        {
            EnemyH66.SetActive(true);
        }
        if (EnemyCountH < 65)
        {
            EnemyH65.SetActive(true);
        }
        if (EnemyCountH < 64)
        {
            EnemyH64.SetActive(true);
        }
        if (EnemyCountH < 63)
        {
            EnemyH63.SetActive(true);
        }
        if (EnemyCountH < 62)
        {
            EnemyH62.SetActive(true);
        }
        if (EnemyCountH < 61)
        {
            EnemyH61.SetActive(true);
        }
        if (EnemyCountH < 60)
        {
            EnemyH60.SetActive(true);
        }
        if (EnemyCountH < 59)
        {
            EnemyH59.SetActive(true);
        }
        if (EnemyCountH < 58)
        {
            EnemyH58.SetActive(true);
        }
        if (EnemyCountH < 57)
        {
            EnemyH57.SetActive(true);
        }
        if (EnemyCountH < 56)
        {
            EnemyH56.SetActive(true);
        }
        if (EnemyCountH < 55)
        {
            EnemyH55.SetActive(true);
        }
        if (EnemyCountH < 54)
        {
            EnemyH54.SetActive(true);
        }
        if (EnemyCountH < 53)
        {
            EnemyH53.SetActive(true);
        }
        if (EnemyCountH < 52)
        {
            EnemyH52.SetActive(true);
        }
        if (EnemyCountH < 51)
        {
            EnemyH51.SetActive(true);
        }
        if (EnemyCountH < 50)
        {
            EnemyH50.SetActive(true);
        }
        if (EnemyCountH < 49)
        {
            EnemyH49.SetActive(true);
        }
        if (EnemyCountH < 48)
        {
            EnemyH48.SetActive(true);
        }
        if (EnemyCountH < 47)
        {
            EnemyH47.SetActive(true);
        }
        if (EnemyCountH < 46)
        {
            EnemyH46.SetActive(true);
        }
        if (EnemyCountH < 45)
        {
            EnemyH45.SetActive(true);
        }
        if (EnemyCountH < 44)
        {
            EnemyH44.SetActive(true);
        }
        if (EnemyCountH < 43)
        {
            EnemyH43.SetActive(true);
        }
        if (EnemyCountH < 42)
        {
            EnemyH42.SetActive(true);
        }
        if (EnemyCountH < 41)
        {
            EnemyH41.SetActive(true);
        }
        if (EnemyCountH < 40)
        {
            EnemyH40.SetActive(true);
        }
        if (EnemyCountH < 39)
        {
            EnemyH39.SetActive(true);
        }
        if (EnemyCountH < 38)
        {
            EnemyH38.SetActive(true);
        }
        if (EnemyCountH < 37)
        {
            EnemyH37.SetActive(true);
        }
        if (EnemyCountH < 36)
        {
            EnemyH36.SetActive(true);
        }
        if (EnemyCountH < 35)
        {
            EnemyH35.SetActive(true);
        }
        if (EnemyCountH < 34)
        {
            EnemyH34.SetActive(true);
        }
        if (EnemyCountH < 33)
        {
            EnemyH33.SetActive(true);
        }
        if (EnemyCountH < 32)
        {
            EnemyH32.SetActive(true);
        }
        if (EnemyCountH < 31)
        {
            EnemyH31.SetActive(true);
        }
        if (EnemyCountH < 30)
        {
            EnemyH30.SetActive(true);
        }
        if (EnemyCountH < 29)
        {
            EnemyH29.SetActive(true);
        }
        if (EnemyCountH < 28)
        {
            EnemyH28.SetActive(true);
        }
        if (EnemyCountH < 27)
        {
            EnemyH27.SetActive(true);
        }
        if (EnemyCountH < 26)
        {
            EnemyH26.SetActive(true);
        }
        if (EnemyCountH < 25)
        {
            EnemyH25.SetActive(true);
        }
        if (EnemyCountH < 24)
        {
            EnemyH24.SetActive(true);
        }
        if (EnemyCountH < 23)
        {
            EnemyH23.SetActive(true);
        }
        if (EnemyCountH < 22)
        {
            EnemyH22.SetActive(true);
        }
        if (EnemyCountH < 21)
        {
            EnemyH21.SetActive(true);
        }
        if (EnemyCountH < 20)
        {
            EnemyH20.SetActive(true);
        }
        if (EnemyCountH < 19)
        {
            EnemyH19.SetActive(true);
        }
        if (EnemyCountH < 18)
        {
            EnemyH18.SetActive(true);
        }
        if (EnemyCountH < 17)
        {
            EnemyH17.SetActive(true);
        }
        if (EnemyCountH < 16)
        {
            EnemyH16.SetActive(true);
        }
        if (EnemyCountH < 15)
        {
            EnemyH15.SetActive(true);
        }
        if (EnemyCountH < 14)
        {
            EnemyH14.SetActive(true);
        }
        if (EnemyCountH < 13)
        {
            EnemyH13.SetActive(true);
        }
        if (EnemyCountH < 12)
        {
            EnemyH12.SetActive(true);
        }
        if (EnemyCountH < 11)
        {
            EnemyH11.SetActive(true);
        }
        if (EnemyCountH < 10)
        {
            EnemyH10.SetActive(true);
        }
        if (EnemyCountH < 9)
        {
            EnemyH9.SetActive(true);
        }
        if (EnemyCountH < 8)
        {
            EnemyH8.SetActive(true);
        }
        if (EnemyCountH < 7)
        {
            EnemyH7.SetActive(true);
        }
        if (EnemyCountH < 6)
        {
            EnemyH6.SetActive(true);
        }
        if (EnemyCountH < 5)
        {
            EnemyH5.SetActive(true);
        }
        if (EnemyCountH < 4)
        {
            EnemyH4.SetActive(true);
        }
        if (EnemyCountH < 3)
        {
            EnemyH3.SetActive(true);
        }
        if (EnemyCountH < 2)
        {
            EnemyH2.SetActive(true);
        }
        if (EnemyCountH < 1)
        {
            EnemyH1.SetActive(true);
        }

        //DIFFICULTY//

        if (GlobalStats.DifficultyLvl >= 2)
        {
            // This runs only when DifficultyLvl is at least 2. A nonzero EnemyHardCt1 keeps
            // EnemyHard1 off at any difficulty.
            if (EnemyHardCt1 == 0)
            {
                EnemyHard1.SetActive(true);
            }

        }

        // Each EnemyUHard check repeats the DifficultyLvl > 2 test and compares the shared
        // EnemyUHardCt1 against 1, 2 and 3 in turn.
        if (GlobalStats.DifficultyLvl > 2)
        {
            if (EnemyUHardCt1 < 1)
            {
                EnemyUHard1.SetActive(true);
            }
        }

        if (GlobalStats.DifficultyLvl > 2)
        {
            if (EnemyUHardCt1 < 2)
            {
                EnemyUHard2.SetActive(true);
            }
        }

        if (GlobalStats.DifficultyLvl > 2)
        {
            if (EnemyUHardCt1 < 3)
            {
                EnemyUHard3.SetActive(true);
            }
        }

        //WORLD//

        if (WUP1 == 1)
        {
            // These checks only hide objects. A WUP value other than 1 never switches its object
            // on.
            TheWUP1.SetActive(false);
        }

        if (WUP2 == 1)
        {
            TheWUP2.SetActive(false);
        }



    }

}
