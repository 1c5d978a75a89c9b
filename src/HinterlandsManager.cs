/*
 * On scene start, this hides the portal gate once it has been entered, places the player, and
 * re-enables control. It reactivates five groups of five enemies, each group tracked by its own
 * static counter. Higher difficulty adds a hard enemy and three harder ones. The WUP object is
 * hidden once WUP1 is 1. During the alchemy quest step 10, one of five flowers is picked at
 * random. Update sets Vanquished once every group counter reaches 5.
 */
using UnityEngine;

public class HinterlandsManager : MonoBehaviour
{
    public GameObject ThePlayer, ThePlayerCam;
    public Transform FromNorthRoads, FromPortal1, FromX;

    /// <summary>
    /// HinterlandsLocation chooses the spawn: 0 north roads, 1 portal, 2 FromX. EnemyCount1 to
    /// EnemyCount5 each belong to one group of five.
    /// </summary>
    public static int HinterlandsLocation, EnemyCount1, EnemyCount2, EnemyCount3, EnemyCount4, EnemyCount5;
    public static bool Vanquished;

    /// <summary>
    /// When true, Start hides the gate on every later load.
    /// </summary>
    public static bool PortalGateEntered;
    public GameObject PortalGate;

    
    public GameObject Enemy1, Enemy2, Enemy3, Enemy4, Enemy5, Enemy6, Enemy7, Enemy8, Enemy9, Enemy10, Enemy11, Enemy12,
        Enemy13, Enemy14, Enemy15, Enemy16, Enemy17, Enemy18, Enemy19, Enemy20, Enemy21, Enemy22, Enemy23, Enemy24, Enemy25;

    /// <summary>
    /// Only a value of exactly 0 activates the single hard enemy.
    /// </summary>
    public static int EnemyHardCt1;
    public GameObject EnemyHard1;

    /// <summary>
    /// The three harder enemies are numbered against this counter. For example, a value of 1 leaves
    /// EnemyUHard1 off and activates EnemyUHard2 and EnemyUHard3.
    /// </summary>
    public static int EnemyUHardCt1;
    public GameObject EnemyUHard1, EnemyUHard2, EnemyUHard3;

    public static int WUP1;
    public GameObject TheWUP1;

    /// <summary>
    /// This is a local field, not static, so the chosen flower is rolled again on every load.
    /// </summary>
    int genFlower;
    public GameObject Flower1, Flower2, Flower3, Flower4, Flower5;

    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (PortalGateEntered == true)
        {
            PortalGate.SetActive(false);
        }

        if (HinterlandsLocation == 0)
        {
            ThePlayer.transform.position = FromNorthRoads.transform.position;
            ThePlayer.transform.eulerAngles = FromNorthRoads.transform.eulerAngles;
        }

        if (HinterlandsLocation == 1)
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }

        if (HinterlandsLocation == 2)
        {
            ThePlayer.transform.position = FromX.transform.position;
            ThePlayer.transform.eulerAngles = FromX.transform.eulerAngles;
        }
        

        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // Within a group, the k-th enemy appears while the group counter is below k. With
        // EnemyCount1 at 2, Enemy1 and Enemy2 stay off and Enemy3 to Enemy5 are activated.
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

        //GROUP 2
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

        //GROUP 3
        if (EnemyCount3< 1)
        {
            Enemy11.SetActive(true);
        }

        if (EnemyCount3< 2)
        {
            Enemy12.SetActive(true);
        }

        if (EnemyCount3< 3)
        {
            Enemy13.SetActive(true);
        }

        if (EnemyCount3< 4)
        {
            Enemy14.SetActive(true);
        }

        if (EnemyCount3< 5)
        {
            Enemy15.SetActive(true);
        }

        //GROUP 4
        if (EnemyCount4 < 1)
        {
            Enemy16.SetActive(true);
        }

        if (EnemyCount4 < 2)
        {
            Enemy17.SetActive(true);
        }

        if (EnemyCount4 < 3)
        {
            Enemy18.SetActive(true);
        }

        if (EnemyCount4 < 4)
        {
            Enemy19.SetActive(true);
        }

        if (EnemyCount4 < 5)
        {
            Enemy20.SetActive(true);
        }

        //GROUP 5
        if (EnemyCount5 < 1)
        {
            Enemy21.SetActive(true);
        }

        if (EnemyCount5 < 2)
        {
            Enemy22.SetActive(true);
        }

        if (EnemyCount5 < 3)
        {
            Enemy23.SetActive(true);
        }

        if (EnemyCount5 < 4)
        {
            Enemy24.SetActive(true);
        }

        if (EnemyCount5 < 5)
        {
            Enemy25.SetActive(true);
        }

        // Difficulty 2 and above adds the hard enemy, 3 the three harder ones. The single hard
        // enemy is tied to a count of 0, and the three harder ones follow the same "below N" rule.
        if (GlobalStats.DifficultyLvl >= 2 && EnemyHardCt1 == 0)
        {
            EnemyHard1.SetActive(true);
        }

        if (GlobalStats.DifficultyLvl >= 3 && EnemyUHardCt1 < 1)
        {
            EnemyUHard1.SetActive(true);
        }

        if (GlobalStats.DifficultyLvl >= 3 && EnemyUHardCt1 < 2)
        {
            EnemyUHard2.SetActive(true);
        }

        if (GlobalStats.DifficultyLvl >= 3 && EnemyUHardCt1 < 3)
        {
            EnemyUHard3.SetActive(true);
        }

        if (WUP1 == 1)
        {
            TheWUP1.SetActive(false);
        }

        if (QuestManager.AlchQuest3 == 10)
        {
            // Random.Range(1, 6) yields 1 to 5, so exactly one of the five flowers is activated.
            genFlower = Random.Range(1, 6);

            if (genFlower == 1)
            {
                Flower1.SetActive(true);
            }

            if (genFlower == 2)
            {
                Flower2.SetActive(true);
            }

            if (genFlower == 3)
            {
                Flower3.SetActive(true);
            }

            if (genFlower == 4)
            {
                Flower4.SetActive(true);
            }

            if (genFlower == 5)
            {
                Flower5.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Every group counter must reach 5. The hard and harder enemies do not count toward this.
        // Vanquished is never cleared here, so it is set once.
        if (EnemyCount1 >= 5 && EnemyCount2 >= 5 &&
           EnemyCount3 >= 5 && EnemyCount4 >= 5 &&
           EnemyCount5 >= 5 && Vanquished == false)
        {
            Vanquished = true;
        }

    }
}
