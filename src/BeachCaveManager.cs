/*
 * Sets up the beach cave scene on each load from static state kept across loads. It places the
 * player, enables movement and look, shows relic chests and activates up to three enemies. On the
 * first load it also rolls three chests, each shown on a roll of 1 out of 1 to 3, and unlocks a
 * Steam achievement.
 */
using UnityEngine;

public class BeachCaveManager : MonoBehaviour
{

    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromNorthRoad;
    public Transform FromPortal1;


    public static int BeachCaveLocation;
    public static int EnemyCount;
    public static bool DoOnce;

    public static int RelicChance1;
    public static int RelicChance2;
    public static int RelicChance3;
    public GameObject RelicChest1;
    public GameObject RelicChest2;
    public GameObject RelicChest3;

    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;

    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (DoOnce == false)
        {

            // The achievement is attempted only inside the DoOnce block. If Steam is not
            // initialized on that load, DoOnce still becomes true, and later loads do not try
            // again while it stays true.
            if (SteamManager.Initialized)
            {
                Steamworks.SteamUserStats.SetAchievement("NECROSLAYER_BEACHCAVE");
                Steamworks.SteamUserStats.StoreStats();

            }
            RelicChance1 = Random.Range(1, 4);
            RelicChance2 = Random.Range(1, 4);
            RelicChance3 = Random.Range(1, 4);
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

        // Only BeachCaveLocation 0 moves the player; any other value leaves the player where it
        // was.
        if (BeachCaveLocation == 0)
        {
            ThePlayer.transform.position = FromNorthRoad.transform.position;
            ThePlayer.transform.eulerAngles = FromNorthRoad.transform.eulerAngles;
        }


        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // A count of N does not activate Enemy1 to EnemyN. For example, a count of 1 activates
        // Enemy3 and Enemy2 only.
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

    }

}
