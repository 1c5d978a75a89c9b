/*
 * Prepares the Old Mine scene on load. Start rolls which of five relic chests exist, only once per
 * session, places the player at one of three entry points and reactivates the enemies not yet
 * counted as defeated. It then shows either the opened or the locked door, depending on whether
 * the glyph key is held. All the persistent choices live in static fields, so they carry over when
 * the scene is reloaded.
 */
using UnityEngine;

public class OldMineManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromGrayrock;
    public Transform FromX1;
    public Transform FromX2;

    public static int Location;

    public static int EnemyCount;

    /// <summary>
    /// Guard for the relic rolls: while it is nonzero, later loads reuse the stored RelicChance
    /// values, so the same chests reappear.
    /// </summary>
    public static int DoOnce;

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

    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public GameObject Enemy5;
    public GameObject Enemy6;

    public GameObject LockedDoor;
    public GameObject OpenedDoor;


    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;



        if (DoOnce == 0)
        {
            // Integer Random.Range excludes its upper bound, so each roll is 1, 2 or 3, and a
            // chest appears only on a 1, about one time in three.
            RelicChance1 = UnityEngine.Random.Range(1, 4);
            RelicChance2 = UnityEngine.Random.Range(1, 4);
            RelicChance3 = UnityEngine.Random.Range(1, 4);
            RelicChance4 = UnityEngine.Random.Range(1, 4);
            RelicChance5 = UnityEngine.Random.Range(1, 4);
            DoOnce = 1;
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

        // Location 0 to 2 chooses FromGrayrock, FromX1 or FromX2; any other value leaves the
        // player unmoved.
        if (Location == 0)
        {
            ThePlayer.transform.position = FromGrayrock.transform.position;
            ThePlayer.transform.eulerAngles = FromGrayrock.transform.eulerAngles;
        }
        if (Location == 1)
        {
            ThePlayer.transform.position = FromX1.transform.position;
            ThePlayer.transform.eulerAngles = FromX1.transform.eulerAngles;
        }
        if (Location == 2)
        {
            ThePlayer.transform.position = FromX2.transform.position;
            ThePlayer.transform.eulerAngles = FromX2.transform.eulerAngles;
        }

        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // The checks run from the highest threshold down, but each is independent. For example,
        // EnemyCount = 4 activates only Enemy5 and Enemy6, and 6 or more activates none.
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

        // Exactly one door object is activated: GlyphKey must equal 1 for the opened door, and any
        // other value shows the locked one.
        if (GlobalInventory.GlyphKey == 1)
        {
            OpenedDoor.SetActive(true);
        }
        else
        {
            LockedDoor.SetActive(true);
        }



    }

}
