/*
 * Sets up the ruins each time the scene starts, and reacts to curse and clear events. Start finds
 * the player and camera by tag and rolls the relic chests once per run. It moves the player to the
 * forest entrance when RuinsLocation is 0 and turns player control back on. It hides any circle
 * group or TheWUP1 already flagged, then activates the white mummies, black mummies and skeletons
 * that each static counter says remain, plus the necromancer if it is alive. Update applies a
 * pending curse when DoCurse is set. It raises Vanquished once all three counters reach their
 * totals and the necromancer is dead.
 */
using UnityEngine;
using TMPro;

public class RuinsManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromForest;
    public Transform FromPortal1;
    /// <summary>
    /// 0 means the player arrived from the forest. Any other value skips repositioning.
    /// </summary>
    public static int RuinsLocation;
    /// <summary>
    /// Defeat counters, one per enemy type. Start compares each with its group's numbering: white
    /// mummies up to 22, black mummies up to 2, skeletons up to 13.
    /// </summary>
    public static int EnemyCountMummyW;
    public static int EnemyCountMummyB;
    public static int EnemyCountSkeleton;
    public static bool NecroDeath;
    /// <summary>
    /// Once a circle flag is true, Start hides the matching circle group on every later load.
    /// </summary>
    public static bool Circle1;
    public static bool Circle2;
    /// <summary>
    /// Static, so the chest roll happens once per run and later visits reuse it.
    /// </summary>
    public static bool DoOnce;
    public static bool Vanquished;
    /// <summary>
    /// A one-shot request. Update plays the curse once and clears the flag, so each time the flag
    /// is set triggers exactly one curse.
    /// </summary>
    public static bool DoCurse;
    public GameObject CurseMessage4;
    public AudioSource CurseFx;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    public AudioSource DarkImmortalLine1;
    public static int RelicChance1, RelicChance2, RelicChance3, RelicChance4, RelicChance5;
    public GameObject RelicChest1, RelicChest2, RelicChest3, RelicChest4, RelicChest5;
    public GameObject CircleGroup1, CircleGroup2;
    public GameObject EnemyMummyW1, EnemyMummyW2, EnemyMummyW3, EnemyMummyW4, EnemyMummyW5, EnemyMummyW6, EnemyMummyW7, EnemyMummyW8, EnemyMummyW9, EnemyMummyW10, EnemyMummyW11, EnemyMummyW12, EnemyMummyW13, EnemyMummyW14, EnemyMummyW15, EnemyMummyW16, EnemyMummyW17, EnemyMummyW18, EnemyMummyW19, EnemyMummyW20, EnemyMummyW21, EnemyMummyW22;
    public GameObject EnemyMummyB1, EnemyMummyB2;
    public GameObject EnemySkele1, EnemySkele2, EnemySkele3, EnemySkele4, EnemySkele5, EnemySkele6, EnemySkele7, EnemySkele8, EnemySkele9, EnemySkele10, EnemySkele11, EnemySkele12, EnemySkele13;
    public GameObject TheNecro;
    public static int WUP1;
    public GameObject TheWUP1;

    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        // Runs only on the first load in a run. Later loads skip straight to showing the stored
        // results.
        if (!DoOnce == true)
        {
            // Each roll is 1, 2 or 3, because integer Random.Range excludes its maximum. A chest
            // shows only on 1, so every chest here, including the first, appears in about one run
            // in three.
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
        if (RuinsLocation == 0)
        {
            ThePlayer.transform.position = FromForest.transform.position;
            ThePlayer.transform.eulerAngles = FromForest.transform.eulerAngles;
        }
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        // The circle flags only ever hide groups. A false flag leaves the group in whatever state
        // the scene saved it.
        if (Circle1 == true)
        {
            CircleGroup1.SetActive(false);
        }
        if (Circle2 == true)
        {
            CircleGroup2.SetActive(false);
        }
        // White mummies count down from 22. With EnemyCountMummyW at 20, only EnemyMummyW21 and
        // EnemyMummyW22 are turned on, and the rest keep their scene state.
        if (EnemyCountMummyW < 22)
        {
            EnemyMummyW22.SetActive(true);
        }
        if (EnemyCountMummyW < 21)
        {
            EnemyMummyW21.SetActive(true);
        }
        if (EnemyCountMummyW < 20)
        {
            EnemyMummyW20.SetActive(true);
        }
        if (EnemyCountMummyW < 19)
        {
            EnemyMummyW19.SetActive(true);
        }
        if (EnemyCountMummyW < 18)
        {
            EnemyMummyW18.SetActive(true);
        }
        if (EnemyCountMummyW < 17)
        {
            EnemyMummyW17.SetActive(true);
        }
        if (EnemyCountMummyW < 16)
        {
            EnemyMummyW16.SetActive(true);
        }
        if (EnemyCountMummyW < 15)
        {
            EnemyMummyW15.SetActive(true);
        }
        if (EnemyCountMummyW < 14)
        {
            EnemyMummyW14.SetActive(true);
        }
        if (EnemyCountMummyW < 13)
        {
            EnemyMummyW13.SetActive(true);
        }
        if (EnemyCountMummyW < 12)
        {
            EnemyMummyW12.SetActive(true);
        }
        if (EnemyCountMummyW < 11)
        {
            EnemyMummyW11.SetActive(true);
        }
        if (EnemyCountMummyW < 10)
        {
            EnemyMummyW10.SetActive(true);
        }
        if (EnemyCountMummyW < 9)
        {
            EnemyMummyW9.SetActive(true);
        }
        if (EnemyCountMummyW < 8)
        {
            EnemyMummyW8.SetActive(true);
        }
        if (EnemyCountMummyW < 7)
        {
            EnemyMummyW7.SetActive(true);
        }
        if (EnemyCountMummyW < 6)
        {
            EnemyMummyW6.SetActive(true);
        }
        if (EnemyCountMummyW < 5)
        {
            EnemyMummyW5.SetActive(true);
        }
        if (EnemyCountMummyW < 4)
        {
            EnemyMummyW4.SetActive(true);
        }
        if (EnemyCountMummyW < 3)
        {
            EnemyMummyW3.SetActive(true);
        }
        if (EnemyCountMummyW < 2)
        {
            EnemyMummyW2.SetActive(true);
        }
        if (EnemyCountMummyW < 1)
        {
            EnemyMummyW1.SetActive(true);
        }
        // The two black mummies follow the same rule: a count of 1 turns on only EnemyMummyB2.
        if (EnemyCountMummyB < 2)
        {
            EnemyMummyB2.SetActive(true);
        }
        if (EnemyCountMummyB < 1)
        {
            EnemyMummyB1.SetActive(true);
        }
        // Skeletons follow the same rule up to 13. A counter at or above its group's size turns on
        // none of that group.
        if (EnemyCountSkeleton < 13)
        {
            EnemySkele13.SetActive(true);
        }
        if (EnemyCountSkeleton < 12)
        {
            EnemySkele12.SetActive(true);
        }
        if (EnemyCountSkeleton < 11)
        {
            EnemySkele11.SetActive(true);
        }
        if (EnemyCountSkeleton < 10)
        {
            EnemySkele10.SetActive(true);
        }
        if (EnemyCountSkeleton < 9)
        {
            EnemySkele9.SetActive(true);
        }
        if (EnemyCountSkeleton < 8)
        {
            EnemySkele8.SetActive(true);
        }
        if (EnemyCountSkeleton < 7)
        {
            EnemySkele7.SetActive(true);
        }
        if (EnemyCountSkeleton < 6)
        {
            EnemySkele6.SetActive(true);
        }
        if (EnemyCountSkeleton < 5)
        {
            EnemySkele5.SetActive(true);
        }
        if (EnemyCountSkeleton < 4)
        {
            EnemySkele4.SetActive(true);
        }
        if (EnemyCountSkeleton < 3)
        {
            EnemySkele3.SetActive(true);
        }
        if (EnemyCountSkeleton < 2)
        {
            EnemySkele2.SetActive(true);
        }
        if (EnemyCountSkeleton < 1)
        {
            EnemySkele1.SetActive(true);
        }
        if (!NecroDeath)
        {
            TheNecro.SetActive(true);
        }
        // When WUP1 is 1, TheWUP1 is hidden. Other values leave it as the scene set it.
        if (WUP1 == 1)
        {
            TheWUP1.SetActive(false);
        }
    }

    void Update()
    {
        // Checked every frame, so a curse requested from anywhere takes effect on the next Update
        // while this scene is loaded.
        if (DoCurse == true)
        {
            CurseFx.Play();
            GlobalStats.TheCurse = 4;
            CurseMessage4.SetActive(true);
            // The flag is cleared last so this block does not replay the sound and message every
            // frame.
            DoCurse = false;
        }
        // All four conditions must hold at once. Vanquished is never reset in this class, so the
        // check succeeds at most once per run.
        if (EnemyCountMummyW >= 22 && EnemyCountMummyB >= 2 && EnemyCountSkeleton >= 13 && NecroDeath == true && Vanquished == false)
        {
            Vanquished = true;
        }
    }
}
