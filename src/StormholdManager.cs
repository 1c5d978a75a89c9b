/*
 * Sets up the stormhold area when its scene starts, and tracks when all of its enemies are
 * cleared. Start rolls eight relic chances on the first load, one of them fixed, and shows the
 * chests that rolled 1. It then places the player by StormholdLocation, re-enables movement and
 * look, and opens or locks doors by the character in play. It also restores the two enemy groups
 * from their counts and hides one object once its flag is set. Update then watches both counters
 * and sets Vanquished the first time both reach their totals.
 */
using UnityEngine;

public class StormholdManager : MonoBehaviour
{

    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromNorthRoad;
    public Transform FromNorthRoadSewer;
    public Transform FromKeepTop;
    public Transform FromHiddenArea;

    /// <summary>
    /// Values 0 to 3 select FromNorthRoad, FromNorthRoadSewer, FromKeepTop and FromHiddenArea.
    /// Other values leave the player unmoved.
    /// </summary>
    public static int StormholdLocation = 0;

    /// <summary>
    /// EnemyCount covers the 40 main slots and EnemyCountSewer the 7 sewer slots. Update compares
    /// them against 40 and 7, so these totals must stay in step with the slot counts.
    /// </summary>
    public static int EnemyCount;
    public static int EnemyCountSewer;

    /// <summary>
    /// DoOnce guards the relic roll. Vanquished latches true once Update sees both counts complete,
    /// and nothing in this file clears it.
    /// </summary>
    public static bool DoOnce;
    public static bool Vanquished;

    /// <summary>
    /// Only one of these holders is activated per load, chosen by the character check in Start.
    /// </summary>
    public GameObject DoorsOpenHolder;
    public GameObject DoorsLockedHolder;

    public static int RelicChance1;
    public static int RelicChance2;
    public static int RelicChance3;
    public static int RelicChance4;
    public static int RelicChance5;
    public static int RelicChance6;
    public static int RelicChance7;
    public static int RelicChance8;
    public GameObject RelicChest1;
    public GameObject RelicChest2;
    public GameObject RelicChest3;
    public GameObject RelicChest4;
    public GameObject RelicChest5;
    public GameObject RelicChest6;
    public GameObject RelicChest7;
    public GameObject RelicChest8;

    public GameObject Enemy1;  public GameObject Enemy2;  public GameObject Enemy3;  public GameObject Enemy4;
    public GameObject Enemy5;  public GameObject Enemy6;  public GameObject Enemy7;  public GameObject Enemy8;
    public GameObject Enemy9;  public GameObject Enemy10;  public GameObject Enemy11;  public GameObject Enemy12;
    public GameObject Enemy13;  public GameObject Enemy14;  public GameObject Enemy15;  public GameObject Enemy16;
    public GameObject Enemy17;  public GameObject Enemy18;  public GameObject Enemy19;  public GameObject Enemy20;
    public GameObject Enemy21;  public GameObject Enemy22;  public GameObject Enemy23;  public GameObject Enemy24;
    public GameObject Enemy25;  public GameObject Enemy26;  public GameObject Enemy27;  public GameObject Enemy28;
    public GameObject Enemy29;  public GameObject Enemy30;  public GameObject Enemy31;  public GameObject Enemy32;
    public GameObject Enemy33;  public GameObject Enemy34;  public GameObject Enemy35;  public GameObject Enemy36;
    public GameObject Enemy37;  public GameObject Enemy38;  public GameObject Enemy39;  public GameObject Enemy40;

    public GameObject EnemySewer1; public GameObject EnemySewer2; public GameObject EnemySewer3; public GameObject EnemySewer4;
    public GameObject EnemySewer5; public GameObject EnemySewer6; public GameObject EnemySewer7;

    /// <summary>
    /// When set to 1, Start deactivates TheWUP1. Other values leave it in its scene state.
    /// </summary>
    public static int WUP1 = 0;
    public GameObject TheWUP1;

    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        GlobalHealth.PlayerActive = true;

        UpgradeMenu.SoulStoneActive = false;

        // Rolls once per run. Later loads reuse the stored values.
        if (DoOnce == false)
        {
            // Chance 1 is fixed at 1, so RelicChest1 is activated on every load.
            RelicChance1 = 1;
            // These draw 1, 2 or 3, giving chests 2 to 8 about a one-in-three chance each.
            RelicChance2 = Random.Range(1, 4);
            RelicChance3 = Random.Range(1, 4);
            RelicChance4 = Random.Range(1, 4);
            RelicChance5 = Random.Range(1, 4);
            RelicChance6 = Random.Range(1, 4);
            RelicChance7 = Random.Range(1, 4);
            RelicChance8 = Random.Range(1, 4);
            DoOnce = true;
        }

        // Re-applied on every load from the stored values. It only activates chests.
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
        if (RelicChance6 == 1)
        {
            RelicChest6.SetActive(true);
        }
        if (RelicChance7 == 1)
        {
            RelicChest7.SetActive(true);
        }
        if (RelicChance8 == 1)
        {
            RelicChest8.SetActive(true);
        }

        if (StormholdLocation == 0)
        {
            ThePlayer.transform.position = FromNorthRoad.transform.position;
            ThePlayer.transform.eulerAngles = FromNorthRoad.transform.eulerAngles;
        }
        if (StormholdLocation == 1)
        {
            ThePlayer.transform.position = FromNorthRoadSewer.transform.position;
            ThePlayer.transform.eulerAngles = FromNorthRoadSewer.transform.eulerAngles;
        }

        if (StormholdLocation == 2)
        {
            ThePlayer.transform.position = FromKeepTop.transform.position;
            ThePlayer.transform.eulerAngles = FromKeepTop.transform.eulerAngles;
        }
        if (StormholdLocation == 3)
        {
            ThePlayer.transform.position = FromHiddenArea.transform.position;
            ThePlayer.transform.eulerAngles = FromHiddenArea.transform.eulerAngles;
        }


        // Control returns only after the player has been positioned.
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // Only CharacterInPlay value 4 gets the open doors. Every other value, including unset
        // ones, gets the locked set.
        if (CharacterConfig.CharacterInPlay == 4)
        {
            DoorsOpenHolder.SetActive(true);
            
        }
        else
        {
            DoorsLockedHolder.SetActive(true);
        }

        // Main slot k is activated while EnemyCount is below k. For example, EnemyCount = 12
        // brings back Enemy13 to Enemy40, and 40 or more brings back none.
        if (EnemyCount < 40) { Enemy40.SetActive(true);}
        if (EnemyCount < 39) { Enemy39.SetActive(true); }
        if (EnemyCount < 38) { Enemy38.SetActive(true); }
        if (EnemyCount < 37) { Enemy37.SetActive(true); }
        if (EnemyCount < 36) { Enemy36.SetActive(true); }
        if (EnemyCount < 35) { Enemy35.SetActive(true); }
        if (EnemyCount < 34) { Enemy34.SetActive(true); }
        if (EnemyCount < 33) { Enemy33.SetActive(true); }
        if (EnemyCount < 32) { Enemy32.SetActive(true); }
        if (EnemyCount < 31) { Enemy31.SetActive(true); }
        if (EnemyCount < 30) { Enemy30.SetActive(true); }
        if (EnemyCount < 29) { Enemy29.SetActive(true); }
        if (EnemyCount < 28) { Enemy28.SetActive(true); }
        if (EnemyCount < 27) { Enemy27.SetActive(true); }
        if (EnemyCount < 26) { Enemy26.SetActive(true); }
        if (EnemyCount < 25) { Enemy25.SetActive(true); }
        if (EnemyCount < 24) { Enemy24.SetActive(true); }
        if (EnemyCount < 23) { Enemy23.SetActive(true); }
        if (EnemyCount < 22) { Enemy22.SetActive(true); }
        if (EnemyCount < 21) { Enemy21.SetActive(true); }
        if (EnemyCount < 20) { Enemy20.SetActive(true); }
        if (EnemyCount < 19) { Enemy19.SetActive(true); }
        if (EnemyCount < 18) { Enemy18.SetActive(true); }
        if (EnemyCount < 17) { Enemy17.SetActive(true); }
        if (EnemyCount < 16) { Enemy16.SetActive(true); }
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

        // Same rule for the sewer group: EnemyCountSewer = 2 activates EnemySewer3 to EnemySewer7.
        if (EnemyCountSewer < 7) { EnemySewer7.SetActive(true);}
        if (EnemyCountSewer < 6) { EnemySewer6.SetActive(true); }
        if (EnemyCountSewer < 5) { EnemySewer5.SetActive(true); }
        if (EnemyCountSewer < 4) { EnemySewer4.SetActive(true); }
        if (EnemyCountSewer < 3) { EnemySewer3.SetActive(true); }
        if (EnemyCountSewer < 2) { EnemySewer2.SetActive(true); }
        if (EnemyCountSewer < 1) { EnemySewer1.SetActive(true); }

        if (WUP1 == 1)
        {
            TheWUP1.SetActive(false);
        }

    }

    /// <summary>
    /// Polls every frame. The Vanquished check stops the latch from being set again once it is
    /// true.
    /// </summary>
    void Update()
    {
        // Uses greater-or-equal, so counts above the totals still satisfy the condition. Both
        // groups must be complete at the same time.
        if (EnemyCount >= 40 && EnemyCountSewer >= 7 && Vanquished == false)
        {
            Vanquished = true;
            return;

        }
    }
}
