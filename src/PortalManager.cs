/*
 * Sets up a portal room on load. Start may show a short tutorial on low difficulty, resets the
 * room's kill count and some shared flags, and handles the end room's boss and path objects. It
 * then places the player at one of three entry points and rerolls five relic chests on every load.
 * Update watches the static EnemyCount and activates ArmorEnable once it equals this room's
 * TotalEnemyCount.
 */
using System.Collections;
using UnityEngine;

public class PortalManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public static bool InsidePortal;

    public static int PortalEnterLocation;
    public static int Location;

    public GameObject LookAtLocation;
    public Transform FromPortal;
    public Transform FromPortal1;
    public Transform FromPortal2;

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

    public bool EndPortalRoom;
    public GameObject BoneDragon;
    public GameObject DarkImmortal;
    public GameObject EndPathGroup;

    public static int EnemyCount;

    public int TotalEnemyCount = 1;

    public GameObject ArmorEnable;

    public bool DontDoTutorialHere;

    public static int DoTutorial;
    public GameObject TutorialPortal;


    void Start()
    {
        // DoTutorial is set to 1 as soon as the tutorial starts, so it runs at most once per
        // session. Rooms flagged DontDoTutorialHere and difficulty levels above 1 skip it without
        // using up that one showing.
        if (DontDoTutorialHere == false && DoTutorial == 0 && GlobalStats.DifficultyLvl <= 1)
        {
            StartCoroutine(PortalTutorialPlay());
            DoTutorial = 1;
        }

        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        // Zeroed on every load, so the count toward TotalEnemyCount starts fresh in each room.
        EnemyCount = 0;
        NecroInf2AI.IsAlert = false;
        MusicMenu.BeatEndDragon = 0;

        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        // In the end room, PortalEnterLocation is set to 10 and the boss objects follow global
        // progress: after DefeatedDI the Dark Immortal is hidden and the end path shown, and once
        // BoneDragonKill is set the dragon is hidden.
        if (EndPortalRoom == true)
        {
            PortalEnterLocation = 10;

            if (GlobalStats.DefeatedDI == true)
            {
                DarkImmortal.SetActive(false);
                EndPathGroup.SetActive(true);
            }
            if (BoneDragonAI.BoneDragonKill == true)
            {
                BoneDragon.SetActive(false);
            }
        }

        if (Location == 0)
        {
            ThePlayer.transform.position = FromPortal.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal.transform.eulerAngles;
            // LookAt runs after the Euler angles are copied, so for entry 0 the player ends up
            // facing LookAtLocation and the spawn rotation is overridden.
            ThePlayer.transform.LookAt(LookAtLocation.transform);
        }
        if (Location == 1)
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }
        if (Location == 2)
        {
            ThePlayer.transform.position = FromPortal2.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal2.transform.eulerAngles;
        }

        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // Unlike the mine, these rolls have no once-only guard, so chests are rerolled on every
        // load. Range(1, 3) returns 1 or 2, giving each chest a one-in-two chance.
        RelicChance1 = UnityEngine.Random.Range(1, 3);
        RelicChance2 = UnityEngine.Random.Range(1, 3);
        RelicChance3 = UnityEngine.Random.Range(1, 3);
        RelicChance4 = UnityEngine.Random.Range(1, 3);
        RelicChance5 = UnityEngine.Random.Range(1, 3);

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
    }

    void Update()
    {
        // Incrementing past TotalEnemyCount makes the equality fail on later frames, so
        // ArmorEnable is activated once, unless EnemyCount returns to that value. With the default
        // TotalEnemyCount of 1, it triggers when EnemyCount first reaches 1.
        if (this != null && EnemyCount == TotalEnemyCount)
        {
            //Event Activate
            ArmorEnable.SetActive(true);
            EnemyCount += 1;
        }
    }

    IEnumerator PortalTutorialPlay()
    {
        TutorialPortal.SetActive(true);
        // Keeps the tutorial prompt up for seven seconds of scaled game time before hiding it.
        yield return new WaitForSeconds(7.0f);
        TutorialPortal.SetActive(false);
    }
}
