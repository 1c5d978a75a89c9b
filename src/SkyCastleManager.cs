/*
 * Sets up the sky castle each time its scene starts, and marks it cleared. Start finds the player
 * and camera by tag and rolls the relic chests once per run. It moves the player to the North
 * Plains entrance when SkyCastleLocation is 0 and turns player control back on. It then activates
 * the enemies and necromancer that the static counter and flag say remain. Depending on the
 * character, quest and WUP1 state, it also shows the Tobias sword group or hides TheWUP1. Static
 * fields persist across scene loads, so each visit resumes from the same progress.
 */
using UnityEngine;

public class SkyCastleManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromNorthPlains;
    public Transform FromPortal1;
    /// <summary>
    /// 0 means the player arrived from the North Plains. Any other value skips repositioning.
    /// </summary>
    public static int SkyCastleLocation;
    /// <summary>
    /// Defeat count, checked against the 40 numbered enemies in both Start and Update.
    /// </summary>
    public static int EnemyCount;
    public static bool NecroDeath;
    /// <summary>
    /// A static one-time guard for the chest roll, so later visits in the same run keep the same
    /// chests.
    /// </summary>
    public static bool DoOnce;
    public static bool Vanquished;
    public static int RelicChance1, RelicChance2, RelicChance3, RelicChance4, RelicChance5;
    public GameObject RelicChest1, RelicChest2, RelicChest3, RelicChest4, RelicChest5;
    public GameObject Enemy1, Enemy2, Enemy3, Enemy4, Enemy5, Enemy6, Enemy7, Enemy8, Enemy9, Enemy10, Enemy11, Enemy12, Enemy13, Enemy14, Enemy15, Enemy16, Enemy17, Enemy18, Enemy19, Enemy20, Enemy21, Enemy22, Enemy23, Enemy24, Enemy25, Enemy26, Enemy27, Enemy28, Enemy29, Enemy30, Enemy31, Enemy32, Enemy33, Enemy34, Enemy35, Enemy36, Enemy37, Enemy38, Enemy39, Enemy40;
    public GameObject TheNecro;
    public GameObject TobiasSwordGroup;
    public static int WUP1;
    public GameObject TheWUP1;

    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        // Rolls only on the first load in a run.
        if (!DoOnce == true)
        {
            // Integer Random.Range(1, 4) yields 1 to 3. A chest appears only on 1, so each appears
            // in about one run in three.
            RelicChance1 = Random.Range(1, 4);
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
        if (SkyCastleLocation == 0)
        {
            ThePlayer.transform.position = FromNorthPlains.transform.position;
            ThePlayer.transform.eulerAngles = FromNorthPlains.transform.eulerAngles;
        }
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        // Enemies count down from 40. With EnemyCount 37, Enemy38 to Enemy40 are turned on.
        // Objects that are not activated keep their scene state rather than being switched off.
        if (EnemyCount < 40)
        {
            Enemy40.SetActive(true);
        }
        if (EnemyCount < 39)
        {
            Enemy39.SetActive(true);
        }
        if (EnemyCount < 38)
        {
            Enemy38.SetActive(true);
        }
        if (EnemyCount < 37)
        {
            Enemy37.SetActive(true);
        }
        if (EnemyCount < 36)
        {
            Enemy36.SetActive(true);
        }
        if (EnemyCount < 35)
        {
            Enemy35.SetActive(true);
        }
        if (EnemyCount < 34)
        {
            Enemy34.SetActive(true);
        }
        if (EnemyCount < 33)
        {
            Enemy33.SetActive(true);
        }
        if (EnemyCount < 32)
        {
            Enemy32.SetActive(true);
        }
        if (EnemyCount < 31)
        {
            Enemy31.SetActive(true);
        }
        if (EnemyCount < 30)
        {
            Enemy30.SetActive(true);
        }
        if (EnemyCount < 29)
        {
            Enemy29.SetActive(true);
        }
        if (EnemyCount < 28)
        {
            Enemy28.SetActive(true);
        }
        if (EnemyCount < 27)
        {
            Enemy27.SetActive(true);
        }
        if (EnemyCount < 26)
        {
            Enemy26.SetActive(true);
        }
        if (EnemyCount < 25)
        {
            Enemy25.SetActive(true);
        }
        if (EnemyCount < 24)
        {
            Enemy24.SetActive(true);
        }
        if (EnemyCount < 23)
        {
            Enemy23.SetActive(true);
        }
        if (EnemyCount < 22)
        {
            Enemy22.SetActive(true);
        }
        if (EnemyCount < 21)
        {
            Enemy21.SetActive(true);
        }
        if (EnemyCount < 20)
        {
            Enemy20.SetActive(true);
        }
        if (EnemyCount < 19)
        {
            Enemy19.SetActive(true);
        }
        if (EnemyCount < 18)
        {
            Enemy18.SetActive(true);
        }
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
        // NecroDeath is static, so a defeated necromancer stays absent on later visits.
        if (!NecroDeath)
        {
            TheNecro.SetActive(true);
        }
        // Both conditions must hold: CharacterInPlay is anything other than 9, and TobiasQuest is
        // below 10. If either fails, the group is left as the scene set it.
        if (CharacterConfig.CharacterInPlay != 9 && QuestManager.TobiasQuest < 10)
        {
            TobiasSwordGroup.SetActive(true);
        }
        // When WUP1 is 1, TheWUP1 is hidden. Other values leave it as the scene set it.
        if (WUP1 == 1)
        {
            TheWUP1.SetActive(false);
        }
    }

    void Update()
    {
        // Requires all 40 enemies counted and the necromancer dead. Vanquished is set once and
        // never cleared in this class.
        if (EnemyCount >= 40 && NecroDeath == true && Vanquished == false)
        {
            Vanquished = true;
        }
    }
}
