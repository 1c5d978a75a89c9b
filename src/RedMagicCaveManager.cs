/*
 * Sets up the red magic cave each time its scene starts, and marks it cleared. Start finds the
 * player and camera by tag and shows the relic chests that were rolled. It moves the player to the
 * forest entrance when Location is 0 and turns player control back on. It then activates only the
 * enemies and the necromancer that the static counters say are still alive. Static fields outlast
 * the scene, so progress and chest rolls carry over between visits in one run.
 */
using UnityEngine;

public class RedMagicCaveManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromForest;
    public static int Location;
    /// <summary>
    /// Number of enemies defeated so far. Start turns on only the EnemyN objects whose N is above
    /// this value.
    /// </summary>
    public static int EnemyCount;
    public static bool NecroDeath;
    public static bool DoOnce;
    public static bool Vanquished;
    public static int RelicChance1, RelicChance2, RelicChance3, RelicChance4, RelicChance5;
    public GameObject RelicChest1, RelicChest2, RelicChest3, RelicChest4, RelicChest5;
    public GameObject Enemy1, Enemy2, Enemy3, Enemy4, Enemy5, Enemy6, Enemy7, Enemy8, Enemy9, Enemy10, Enemy11, Enemy12, Enemy13, Enemy14, Enemy15, Enemy16, Enemy17;
    public GameObject TheNecro;
    public GameObject RedMagicGather;

    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        // This runs only on the first Start in a run. DoOnce is static, so later visits reuse the
        // same chest rolls instead of rolling again.
        if (!DoOnce == true)
        {
            // Fixed at 1, so chest 1 always appears.
            RelicChance1 = 1;
            // Integer Random.Range excludes its upper bound, so the result is 1, 2 or 3. Each of
            // chests 2 to 5 therefore appears in about one run in three.
            RelicChance2 = Random.Range(1, 4);
            RelicChance3 = Random.Range(1, 4);
            RelicChance4 = Random.Range(1, 4);
            RelicChance5 = Random.Range(1, 4);
            DoOnce = true;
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
        // Location 0 means the player arrived from the forest. Any other value leaves the player
        // where they already are.
        if (Location == 0)
        {
            ThePlayer.transform.position = FromForest.transform.position;
            ThePlayer.transform.eulerAngles = FromForest.transform.eulerAngles;
        }
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        // Enemies count down from 17. With EnemyCount 5, Enemy6 to Enemy17 are turned on and
        // Enemy1 to Enemy5 keep their scene state. A count of 17 or more turns on none of them.
        if (EnemyCount < 17)
        {
            Enemy17.SetActive(true);
        }
        if (EnemyCount < 16)
        {
            Enemy16.SetActive(true);
        }
        if (EnemyCount < 15)
        {
            Enemy15.SetActive(true);
        }
        if (EnemyCount < 14)
        {
            Enemy14.SetActive(true);
        }
        if (EnemyCount < 13)
        {
            Enemy13.SetActive(true);
        }
        if (EnemyCount < 12)
        {
            Enemy12.SetActive(true);
        }
        if (EnemyCount < 11)
        {
            Enemy11.SetActive(true);
        }
        if (EnemyCount < 10)
        {
            Enemy10.SetActive(true);
        }
        if (EnemyCount < 9)
        {
            Enemy9.SetActive(true);
        }
        if (EnemyCount < 8)
        {
            Enemy8.SetActive(true);
        }
        if (EnemyCount < 7)
        {
            Enemy7.SetActive(true);
        }
        if (EnemyCount < 6)
        {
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
        if (!NecroDeath)
        {
            TheNecro.SetActive(true);
        }
        // The red magic gathering object is shown only while this quest is at stage 10.
        if (QuestManager.FayMeadowsRedMagicQuest == 10)
        {
            RedMagicGather.SetActive(true);
        }
    }

    void Update()
    {
        // Vanquished is only ever set to true here, and nothing in this class clears it.
        if (EnemyCount >= 17 && NecroDeath == true && Vanquished == false)
        {
            Vanquished = true;
        }
    }
}
