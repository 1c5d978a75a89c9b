/*
 * Sets up the snow spire area each time its scene starts, using static fields that keep their
 * values between loads. Start first rolls which of five relic chests exist, only on the first
 * load. It then moves the player to the arrival point picked by Location and re-enables movement
 * and mouse look. Next it activates enemy objects from the kill counts, and quest-gated objects
 * from QuestManager progress. Last, it hides memory shards already read. Other code is expected to
 * set Location, the counts and the read flags before the scene loads.
 */
using UnityEngine;

public class SnowSpireManager : MonoBehaviour
{

    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromHinterlands;
    public Transform FromPortal1;
    public Transform FromFrostCave;
    public Transform FromFrostCaveUL;
    public Transform FromCentralSpire1;
    public Transform FromCentralSpire2;
    public Transform FromTeleport;
    public Transform FromWestSpire;

    /// <summary>
    /// Static, so whatever value is written before this scene's Start runs decides the spawn point.
    /// Values 0 to 7 map to FromHinterlands through FromWestSpire in declaration order. Any other
    /// value matches no branch, and the player stays where the scene placed them.
    /// </summary>
    public static int Location = 0;

    /// <summary>
    /// Progress counters for the two enemy groups. Start activates every slot whose number is
    /// greater than the count. So a higher count leaves more of the low-numbered enemies untouched.
    /// </summary>
    public static int EnemyCount;
    public static int EnemyCountH;
    public static bool NecroDeath;

    /// <summary>
    /// Stays false until the first Start rolls the relic chances. After that it stays true, because
    /// nothing in this file resets it. Later loads therefore reuse the same roll.
    /// </summary>
    public static bool DoOnce;
    public static bool Vanquished;

    public GameObject TeleportPad;

    /// <summary>
    /// Each holds 1, 2 or 3 once rolled. Only the value 1 makes the matching RelicChest appear, so
    /// each chest shows in about one run in three.
    /// </summary>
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

    /// <summary>
    /// Enemy slots numbered 1 to 16. The number must match the threshold it is tested against in
    /// Start. Renumbering or reordering the slots in the inspector changes which enemies come back
    /// for a given count.
    /// </summary>
    public GameObject Enemy1;  public GameObject Enemy2;  public GameObject Enemy3;  public GameObject Enemy4;
    public GameObject Enemy5;  public GameObject Enemy6;  public GameObject Enemy7;  public GameObject Enemy8;
    public GameObject Enemy9;  public GameObject Enemy10;  public GameObject Enemy11;  public GameObject Enemy12;
    public GameObject Enemy13;  public GameObject Enemy14;  public GameObject Enemy15;  public GameObject Enemy16;

    /// <summary>
    /// The second enemy group, slots 1 to 46, driven by EnemyCountH in the same way as the first
    /// group.
    /// </summary>
    public GameObject EnemyH1;  public GameObject EnemyH2;  public GameObject EnemyH3;  public GameObject EnemyH4;
    public GameObject EnemyH5;  public GameObject EnemyH6;  public GameObject EnemyH7;  public GameObject EnemyH8;
    public GameObject EnemyH9;  public GameObject EnemyH10;  public GameObject EnemyH11;  public GameObject EnemyH12;
    public GameObject EnemyH13;  public GameObject EnemyH14;  public GameObject EnemyH15;  public GameObject EnemyH16;
    public GameObject EnemyH17;  public GameObject EnemyH18;  public GameObject EnemyH19;  public GameObject EnemyH20;
    public GameObject EnemyH21;  public GameObject EnemyH22;  public GameObject EnemyH23;  public GameObject EnemyH24;
    public GameObject EnemyH25;  public GameObject EnemyH26;  public GameObject EnemyH27;  public GameObject EnemyH28;
    public GameObject EnemyH29;  public GameObject EnemyH30;  public GameObject EnemyH31;  public GameObject EnemyH32;
    public GameObject EnemyH33;  public GameObject EnemyH34;  public GameObject EnemyH35;  public GameObject EnemyH36;
    public GameObject EnemyH37;  public GameObject EnemyH38;  public GameObject EnemyH39;  public GameObject EnemyH40;
    public GameObject EnemyH41;  public GameObject EnemyH42;  public GameObject EnemyH43;  public GameObject EnemyH44;
    public GameObject EnemyH45;  public GameObject EnemyH46;

    public GameObject IceStaffObj;

    public GameObject IceBridgeEast;
    public GameObject IceBridgeWest;


    /// <summary>
    /// A value of 1 marks a shard as read, and Start then hides its object. Any other value leaves
    /// the object in whatever state the scene gave it.
    /// </summary>
    public static int MemoryShard1Read = 0;
    public GameObject MemoryShard1;
    public static int MemoryShard2Read = 0;
    public GameObject MemoryShard2;
    public static int MemoryShard3Read = 0;
    public GameObject MemoryShard3;
    public static int MemoryShard4Read = 0;
    public GameObject MemoryShard4;

    /// <summary>
    /// Runs once per scene load. The relic roll happens before the chests are shown, and the player
    /// is placed before movement and look are turned back on.
    /// </summary>
    void Start()
    {
        // Both objects are looked up by tag on every load, which overwrites any inspector value.
        // If either tag is missing, the later transform and GetComponent calls fail.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        GlobalHealth.PlayerActive = true;

        UpgradeMenu.SoulStoneActive = false;

        // The roll happens only on the first load, so chests do not reshuffle when the player
        // leaves and returns.
        if (DoOnce == false)
        {
            // The integer overload of Random.Range excludes its upper bound, so (1, 4) yields 1, 2
            // or 3.
            RelicChance1 = Random.Range(1, 4);
            RelicChance2 = Random.Range(1, 4);
            RelicChance3 = Random.Range(1, 4);
            RelicChance4 = Random.Range(1, 4);
            RelicChance5 = Random.Range(1, 4);
            DoOnce = true;
        }

        // This block is re-applied on every load from the stored rolls. It only ever activates
        // chests and never hides one.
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


        // The player takes both position and rotation from the chosen marker, so the marker's
        // facing is the direction the player looks on arrival.
        if (Location == 0)
        {
            ThePlayer.transform.position = FromHinterlands.transform.position;
            ThePlayer.transform.eulerAngles = FromHinterlands.transform.eulerAngles;
        }
        if (Location == 1)
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }

        if (Location == 2)
        {
            ThePlayer.transform.position = FromFrostCave.transform.position;
            ThePlayer.transform.eulerAngles = FromFrostCave.transform.eulerAngles;
        }
        if (Location == 3)
        {
            ThePlayer.transform.position = FromFrostCaveUL.transform.position;
            ThePlayer.transform.eulerAngles = FromFrostCaveUL.transform.eulerAngles;
        }

        if (Location == 4)
        {
            ThePlayer.transform.position = FromCentralSpire1.transform.position;
            ThePlayer.transform.eulerAngles = FromCentralSpire1.transform.eulerAngles;
        }
        if (Location == 5)
        {
            ThePlayer.transform.position = FromCentralSpire2.transform.position;
            ThePlayer.transform.eulerAngles = FromCentralSpire2.transform.eulerAngles;
        }

        if (Location == 6)
        {
            ThePlayer.transform.position = FromTeleport.transform.position;
            ThePlayer.transform.eulerAngles = FromTeleport.transform.eulerAngles;
        }
        if (Location == 7)
        {
            ThePlayer.transform.position = FromWestSpire.transform.position;
            ThePlayer.transform.eulerAngles = FromWestSpire.transform.eulerAngles;
        }


        // Movement and look are switched on only after the player has been placed.
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // Each slot k is activated when EnemyCountH is below k. For example, EnemyCountH = 10
        // activates EnemyH11 to EnemyH46 and leaves EnemyH1 to EnemyH10 as the scene has them. A
        // count of 46 or more activates none, and a negative count activates all.
        if (EnemyCountH < 46) { EnemyH46.SetActive(true);}
        if (EnemyCountH < 45) { EnemyH45.SetActive(true); }
        if (EnemyCountH < 44) { EnemyH44.SetActive(true); }
        if (EnemyCountH < 43) { EnemyH43.SetActive(true); }
        if (EnemyCountH < 42) { EnemyH42.SetActive(true); }
        if (EnemyCountH < 41) { EnemyH41.SetActive(true); }
        if (EnemyCountH < 40) { EnemyH40.SetActive(true); }
        if (EnemyCountH < 39) { EnemyH39.SetActive(true); }
        if (EnemyCountH < 38) { EnemyH38.SetActive(true); }
        if (EnemyCountH < 37) { EnemyH37.SetActive(true); }
        if (EnemyCountH < 36) { EnemyH36.SetActive(true); }
        if (EnemyCountH < 35) { EnemyH35.SetActive(true); }
        if (EnemyCountH < 34) { EnemyH34.SetActive(true); }
        if (EnemyCountH < 33) { EnemyH33.SetActive(true); }
        if (EnemyCountH < 32) { EnemyH32.SetActive(true); }
        if (EnemyCountH < 31) { EnemyH31.SetActive(true); }
        if (EnemyCountH < 30) { EnemyH30.SetActive(true); }
        if (EnemyCountH < 29) { EnemyH29.SetActive(true); }
        if (EnemyCountH < 28) { EnemyH28.SetActive(true); }
        if (EnemyCountH < 27) { EnemyH27.SetActive(true); }
        if (EnemyCountH < 26) { EnemyH26.SetActive(true); }
        if (EnemyCountH < 25) { EnemyH25.SetActive(true); }
        if (EnemyCountH < 24) { EnemyH24.SetActive(true); }
        if (EnemyCountH < 23) { EnemyH23.SetActive(true); }
        if (EnemyCountH < 22) { EnemyH22.SetActive(true); }
        if (EnemyCountH < 21) { EnemyH21.SetActive(true); }
        if (EnemyCountH < 20) { EnemyH20.SetActive(true); }
        if (EnemyCountH < 19) { EnemyH19.SetActive(true); }
        if (EnemyCountH < 18) { EnemyH18.SetActive(true); }
        if (EnemyCountH < 17) { EnemyH17.SetActive(true); }
        if (EnemyCountH < 16) { EnemyH16.SetActive(true); }
        if (EnemyCountH < 15) { EnemyH15.SetActive(true); }
        if (EnemyCountH < 14) { EnemyH14.SetActive(true); }
        if (EnemyCountH < 13) { EnemyH13.SetActive(true); }
        if (EnemyCountH < 12) { EnemyH12.SetActive(true); }
        if (EnemyCountH < 11) { EnemyH11.SetActive(true); }
        if (EnemyCountH < 10) { EnemyH10.SetActive(true); }
        if (EnemyCountH < 9) { EnemyH9.SetActive(true); }
        if (EnemyCountH < 8) { EnemyH8.SetActive(true); }
        if (EnemyCountH < 7) { EnemyH7.SetActive(true); }
        if (EnemyCountH < 6) { EnemyH6.SetActive(true); }
        if (EnemyCountH < 5) { EnemyH5.SetActive(true); }
        if (EnemyCountH < 4) { EnemyH4.SetActive(true); }
        if (EnemyCountH < 3) { EnemyH3.SetActive(true); }
        if (EnemyCountH < 2) { EnemyH2.SetActive(true); }
        if (EnemyCountH < 1) { EnemyH1.SetActive(true); }

        // Same rule for the first group: EnemyCount = 3 activates Enemy4 to Enemy16, while a count
        // of 0 activates all sixteen.
        if (EnemyCount < 16) { Enemy16.SetActive(true);}
        if (EnemyCount < 15) { Enemy15.SetActive(true); }
        if (EnemyCount < 14) { Enemy14.SetActive(true); }
        if (EnemyCount < 13) { Enemy13.SetActive(true); }
        if (EnemyCount < 12) { Enemy12.SetActive(true); }
        if (EnemyCount < 11) { Enemy11.SetActive(true); }
        if (EnemyCount < 10) { Enemy10.SetActive(true); }
        if (EnemyCount < 9) { Enemy9.SetActive(true); }
        if (EnemyCount < 8) { Enemy8.SetActive(true); }
        if (EnemyCount < 7) { Enemy7.SetActive(true); }
        if (EnemyCount < 6) { Enemy6.SetActive(true); }
        if (EnemyCount < 5) { Enemy5.SetActive(true); }
        if (EnemyCount < 4) { Enemy4.SetActive(true); }
        if (EnemyCount < 3) { Enemy3.SetActive(true); }
        if (EnemyCount < 2) { Enemy2.SetActive(true); }
        if (EnemyCount < 1) { Enemy1.SetActive(true); }

        // The staff is shown only while SSQuest is below 20. At 20 or above it stays in its scene
        // state.
        if (QuestManager.SSQuest < 20)
        {
            IceStaffObj.SetActive(true);
        }

        // The east bridge appears once SSQuest reaches 30. An SSQuest of 20 to 29 therefore shows
        // neither the staff nor the bridge.
        if (QuestManager.SSQuest >= 30)
        {
            IceBridgeEast.SetActive(true);
        }

        // SSCQuest at 10 or more enables the teleport pad, and at 30 or more also the west bridge.
        // The two checks are independent, so both objects can be on together.
        if (QuestManager.SSCQuest >= 10)
        {
            TeleportPad.SetActive(true);
        }

        if (QuestManager.SSCQuest >= 30)
        {
            IceBridgeWest.SetActive(true);
        }

        // Each shard whose read flag is 1 is deactivated. These checks only hide objects and never
        // re-show one.
        if (MemoryShard1Read == 1)
        {
            MemoryShard1.SetActive(false);
        }
        if (MemoryShard2Read == 1)
        {
            MemoryShard2.SetActive(false);
        }
        if (MemoryShard3Read == 1)
        {
            MemoryShard3.SetActive(false);
        }
        if (MemoryShard4Read == 1)
        {
            MemoryShard4.SetActive(false);
        }


    }


}
