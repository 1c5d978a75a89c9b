/*
 * On scene start, this places the player at one of five graveyard entry points and re-enables
 * control. It shows the tutorial on low difficulty while the dungeon Necro is alive. It then
 * either spawns the remaining enemies through EnemyGroup1 or, if the area is already cleared,
 * shows the open door and the cohort. Update watches for 19 kills together with NecroDeath1. At
 * that point it opens the door, advances DahkilQuest to 15 when it is at 10 or 12, and sets
 * Vanquished so the block runs only once. Static fields carry this progress across reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GraveyardManager : MonoBehaviour
{
    public GameObject ThePlayer, ThePlayerCam;

    public static int DoOnce;
    public Transform FromTown, FromNecroLair, FromCrypt, FromStonewood, FromStonewoodHill;
    /// <summary>
    /// Spawn selector: 0 town, 1 Necro lair, 2 crypt, 3 Stonewood, 4 Stonewood hill. Other values
    /// leave the player at the scene position.
    /// </summary>
    public static int GraveyardLocation;
    public static int EnemyCount;
    /// <summary>
    /// Static, so once Vanquished is set, every later load takes the cleared branch in Start and
    /// spawns no enemies.
    /// </summary>
    public static bool Vanquished, NecroDeath1;
    public GameObject TutorialManager, TutorialButton;
    int spawnGen;
    public GameObject Enemy1, Enemy2, Enemy3, Enemy4, Enemy5, Enemy6, Enemy7, Enemy8, Enemy9, Enemy10, Enemy11, Enemy12, Enemy13, Enemy14, Enemy15, Enemy16, Enemy17, Enemy18, Enemy19, Enemy20;
    public GameObject TheDoorClosed, TheDoorOpen, TheCohort, RopeItem;

    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (GraveyardLocation == 0)
        {
            ThePlayer.transform.position = FromTown.transform.position;
            ThePlayer.transform.eulerAngles = FromTown.transform.eulerAngles;
        }
        if (GraveyardLocation == 1)
        {
            ThePlayer.transform.position = FromNecroLair.transform.position;
            ThePlayer.transform.eulerAngles = FromNecroLair.transform.eulerAngles;
        }
        if (GraveyardLocation == 2)
        {
            ThePlayer.transform.position = FromCrypt.transform.position;
            ThePlayer.transform.eulerAngles = FromCrypt.transform.eulerAngles;
        }
        if (GraveyardLocation == 3)
        {
            ThePlayer.transform.position = FromStonewood.transform.position;
            ThePlayer.transform.eulerAngles = FromStonewood.transform.eulerAngles;
        }
        if (GraveyardLocation == 4)
        {
            ThePlayer.transform.position = FromStonewoodHill.transform.position;
            ThePlayer.transform.eulerAngles = FromStonewoodHill.transform.eulerAngles;
        }

        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // Reads the static NecroDeath flag of GYDungeonManager, so the tutorial stops appearing
        // once that Necro has died, even though this is a different scene.
        if (GYDungeonManager.NecroDeath == false && GlobalStats.DifficultyLvl <= 1)
        {
            TutorialManager.SetActive(true);
            TutorialButton.SetActive(true);
        }

        if (Vanquished == false)
        {
            StartCoroutine(EnemyGroup1());
        }

        else
        {
            // These are the same three changes Update makes on clearing, reapplied on each load
            // because the objects reset with the scene.
            TheDoorClosed.SetActive(false);
            TheDoorOpen.SetActive(true);
            TheCohort.SetActive(true);
        }

        // A Rope value of 1 hides the pickup so it cannot be collected twice.
        if (GlobalInventory.Rope == 1)
        {
            RopeItem.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The threshold of 19 matches Enemy1 to Enemy19, which are gated by EnemyCount. Enemy20 is
        // gated by NecroDeath1 instead.
        if (EnemyCount >= 19 && NecroDeath1 == true && Vanquished == false)
        {
            TheDoorClosed.SetActive(false);
            TheDoorOpen.SetActive(true);
            TheCohort.SetActive(true);

            // The quest advances only from step 10 or 12. Any other step is left untouched, but
            // the door still opens.
            if (QuestManager.DahkilQuest == 10 || QuestManager.DahkilQuest == 12)
            {
                QuestManager.DahkilQuest = 15;
                QuestManager.QuestUpdate = true;
            }

            // This is set last, so the door and quest changes happen in the same frame and never
            // repeat.
            Vanquished = true;
        }
    }

    /// <summary>
    /// StartCoroutine runs the body up to its first yield immediately. Every activation therefore
    /// happens during Start, and the single yield just ends the coroutine one frame later.
    /// </summary>
    IEnumerator EnemyGroup1()
    {
        // The test order does not matter, because Enemy N appears whenever EnemyCount is below N.
        // For example, at a count of 10, Enemy11 to Enemy19 are activated.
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

        if (EnemyCount < 16)
        {
            Enemy16.SetActive(true);
        }

        if (EnemyCount < 17)
        {
            Enemy17.SetActive(true);
        }

        if (EnemyCount < 18)
        {
            Enemy18.SetActive(true);
        }

        if (EnemyCount < 19)
        {
            Enemy19.SetActive(true);
        }

        {
            // The last enemy ignores EnemyCount and appears only while NecroDeath1 is false.
            if (NecroDeath1 == false)
                Enemy20.SetActive(true);
        }
        yield return null;
    }
}
