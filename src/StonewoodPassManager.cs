/*
 * Sets up the stonewood pass area when its scene starts, using static fields that keep their
 * values between loads. On the first load, Start rolls five relic chances and shows a chest for
 * each roll of 1. It then places the player at one of four arrival markers chosen by Location and
 * re-enables movement and look. Last, it activates the enemies whose slot number is above
 * EnemyCount.
 */
using UnityEngine;

public class StonewoodPassManager : MonoBehaviour
{

    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromX1;
    public Transform FromX2;
    public Transform FromX3;
    public Transform FromX4;

    /// <summary>
    /// Values 0 to 3 select FromX1 to FromX4. Any other value leaves the player where the scene put
    /// them.
    /// </summary>
    public static int Location = 0;

    /// <summary>
    /// An int used as a flag: 0 means the relics are not yet rolled, and 1 means they are. Nothing
    /// in this file sets it back to 0.
    /// </summary>
    public static int DoOnce;

    public static int EnemyCount;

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

    public GameObject Enemy1; public GameObject Enemy2; public GameObject Enemy3; public GameObject Enemy4;
    public GameObject Enemy5; public GameObject Enemy6; public GameObject Enemy7; public GameObject Enemy8;
    public GameObject Enemy9; public GameObject Enemy10; public GameObject Enemy11; public GameObject Enemy12;
    public GameObject Enemy13; public GameObject Enemy14; public GameObject Enemy15;

    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        GlobalHealth.PlayerActive = true;

        UpgradeMenu.SoulStoneActive = false;

        if (DoOnce == 0)
        {
            // Random.Range(1, 3) yields only 1 or 2, so each chest here appears in about half of
            // runs, unlike the one-in-three rolls elsewhere.
            RelicChance1 = Random.Range(1, 3);
            RelicChance2 = Random.Range(1, 3);
            RelicChance3 = Random.Range(1, 3);
            RelicChance4 = Random.Range(1, 3);
            RelicChance5 = Random.Range(1, 3);
            DoOnce = 1;
        }

        // Applied on every load from the stored rolls. It only activates chests.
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

        if (Location == 2)
        {
            ThePlayer.transform.position = FromX3.transform.position;
            ThePlayer.transform.eulerAngles = FromX3.transform.eulerAngles;
        }
        if (Location == 3)
        {
            ThePlayer.transform.position = FromX4.transform.position;
            ThePlayer.transform.eulerAngles = FromX4.transform.eulerAngles;
        }

        // Movement and look are re-enabled after the placement above.
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // Slot k comes back while EnemyCount is below k. For example, EnemyCount = 5 activates
        // Enemy6 to Enemy15, and a count of 15 or more activates none.
        if (EnemyCount < 15) { Enemy15.SetActive(true);}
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

    }


}
