/*
 * Sets up the tower scene on each load from static state that persists between loads. It places
 * the player by Location and enables movement and look. It activates the necro monster holder, the
 * difficulty-based enemies and three enemies counted by EnemyCountD. When LeverPulled is set it
 * activates the dungeon group and plays the door and lever animations. Finally it hides the relic
 * chest if its flag is 1.
 */
using UnityEngine;

public class DITowerManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromX1;
    public Transform FromX2;

    public static int Location;

    public static bool NecroMonster;
    public GameObject NecroMonsterHolder;

    public static int DITowerRelicChest;
    public GameObject RelicChest1;

    public static int EnemyHardCt1;
    public GameObject EnemyHard1;

    public static int EnemyUHardCt1;
    public GameObject EnemyUHard1;
    public GameObject EnemyUHard2;
    public GameObject EnemyUHard3;

    public static int EnemyCountD;
    public GameObject DungeonGroup;
    public GameObject EnemyD1;
    public GameObject EnemyD2;
    public GameObject EnemyD3;

    public GameObject TheDoor;
    public GameObject TheLever;
    public static int LeverPulled;



    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (Location == 0)
        {
            ThePlayer.transform.position = FromX1.transform.position;
            ThePlayer.transform.eulerAngles = FromX1.transform.eulerAngles;
        }

        if (Location == 1)
        {
            ThePlayer.transform.position = FromX2.transform.position;
            ThePlayer.transform.eulerAngles = FromX2.transform.eulerAngles;
        }


        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;



        // The holder is activated while NecroMonster is false. Once NecroMonster is true, the
        // holder keeps its scene state.
        if (NecroMonster == false)
        {
            NecroMonsterHolder.SetActive(true);
        }

        if (GlobalStats.DifficultyLvl >= 2)
        {
            if (EnemyHardCt1 == 0)
            {
                EnemyHard1.SetActive(true);
            }

        }

        // DifficultyLvl 3 or above adds up to three EnemyUHard objects. For example, EnemyUHardCt1
        // = 1 skips EnemyUHard1 and activates the other two.
        if (GlobalStats.DifficultyLvl >= 3)
        {
            if (EnemyUHardCt1 < 1)
            {
                EnemyUHard1.SetActive(true);
            }
        }

        if (GlobalStats.DifficultyLvl >= 3)
        {
            if (EnemyUHardCt1 < 2)
            {
                EnemyUHard2.SetActive(true);
            }
        }

        if (GlobalStats.DifficultyLvl >= 3)
        {
            if (EnemyUHardCt1 < 3)
            {
                EnemyUHard3.SetActive(true);
            }
        }



        // Thresholds ascend here. A count of N skips EnemyD1 to EnemyDN, so a count of 2 activates
        // only EnemyD3. These checks run whether or not the lever was pulled.
        if (EnemyCountD < 1)
        {
            EnemyD1.SetActive(true);
        }

        if (EnemyCountD < 2)
        {
            EnemyD2.SetActive(true);
        }

        if (EnemyCountD < 3)
        {
            EnemyD3.SetActive(true);
        }

        if (LeverPulled >= 1)
        {
            DungeonGroup.SetActive(true);
            // Animation.Play looks clips up by name. The Animation components on TheDoor and
            // TheLever must hold clips named LeverDoorAnim and LeverAnim for anything to play.
            TheDoor.GetComponent<Animation>().Play("LeverDoorAnim");
            TheLever.GetComponent<Animation>().Play("LeverAnim");
        }

        // A flag of 1 hides the chest; other values leave it as placed.
        if (DITowerRelicChest == 1)
        {
            RelicChest1.SetActive(false);
        }

    }

}
