/*
 * On scene start, this places the player at an entry point, turns movement and mouse look back on,
 * and reactivates relic chests, enemies and the Necro according to static state that survives
 * scene reloads. The relic rolls happen only once per session, guarded by DoOnce, so the same
 * chests reappear on every visit. EnemyCount is only read here, and it decides which of the 21
 * enemies come back. Start only ever activates objects, so it relies on the scene holding them
 * inactive by default. Update sets Vanquished once the kill count and NecroDeath are both reached.
 */
using UnityEngine;

public class GYDungeonManager : MonoBehaviour
{
    public GameObject ThePlayer, ThePlayerCam;
    public Transform FromChurch, FromCrypt, FromWest;
    /// <summary>
    /// Spawn selector: 0 uses FromChurch, 1 FromCrypt and 2 FromWest. Any other value leaves the
    /// player where the scene placed it.
    /// </summary>
    public static int Location;
    /// <summary>
    /// Static, so the value carries over between loads of this scene. Enemy N is reactivated only
    /// while this is below N.
    /// </summary>
    public static int EnemyCount;

    /// <summary>
    /// Once set, later loads reuse the stored RelicChance values instead of rolling again.
    /// </summary>
    public static bool DoOnce;
    public static bool NecroDeath, Vanquished;

    public static int RelicChance1, RelicChance2, RelicChance3, RelicChance4, RelicChance5;
    public GameObject RelicChest1, RelicChest2, RelicChest3, RelicChest4, RelicChest5;
    public GameObject Enemy1, Enemy2, Enemy3, Enemy4, Enemy5, Enemy6, Enemy7, Enemy8, Enemy9, Enemy10, Enemy11, Enemy12, Enemy13, Enemy14,
        Enemy15, Enemy16, Enemy17, Enemy18, Enemy19, Enemy20, Enemy21, TheNecro;

    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (DoOnce == false)
        {
            // Random.Range with int arguments excludes the maximum, so each roll is 1 to 4. Only a
            // 1 shows a chest, which gives each chest a 1 in 4 chance.
            RelicChance1 = Random.Range(1, 5);
            RelicChance2 = Random.Range(1, 5);
            RelicChance3 = Random.Range(1, 5);
            RelicChance4 = Random.Range(1, 5);
            RelicChance5 = Random.Range(1, 5);
            DoOnce = true;
        }

        // Chests are only switched on, never off, so a chest that rolled anything other than 1
        // keeps its scene default.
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

        // These are separate ifs with no else. The player is moved before movement and look are
        // re-enabled.
        if (Location == 0)
        {
            ThePlayer.transform.position = FromChurch.transform.position;
            ThePlayer.transform.eulerAngles = FromChurch.transform.eulerAngles;
        }

        if (Location == 1)
        {
            ThePlayer.transform.position = FromCrypt.transform.position;
            ThePlayer.transform.eulerAngles = FromCrypt.transform.eulerAngles;
        }

        if (Location == 2)
        {
            ThePlayer.transform.position = FromWest.transform.position;
            ThePlayer.transform.eulerAngles = FromWest.transform.eulerAngles;
        }

        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;


        // With EnemyCount at 3, the tests for 21 down to 4 pass, so Enemy4 to Enemy21 are
        // activated and Enemy1 to Enemy3 stay off. At 21 or more, none are activated.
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

        // The Necro depends only on NecroDeath, not on EnemyCount.
        if (NecroDeath == false)
        {
            TheNecro.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // All 21 counted enemies plus the Necro are required. Vanquished is never cleared here, so
        // this runs once per session.
        if (EnemyCount >= 21 && NecroDeath == true && Vanquished == false)
        {
            Vanquished = true;
        }

    }
}
