/*
 * Sets up the Sundered scene each time it loads. It finds the player rig and camera by tag, places
 * the player at one of three spawn transforms chosen by the static Location, and re-enables the
 * movement and look that the travel scripts switch off before a load. It then switches on relic
 * chests, enemies, a quest door and a quest mushroom from static counters and flags that outlive
 * scene loads. Relic rolls run once per session behind DoOnce, so revisits show the same chests,
 * while the mushroom is rerolled on every load. Apart from the fire dragon, objects are only
 * switched on here, so each otherwise keeps its state saved in the scene.
 */
using UnityEngine;
using TMPro;

public class SunderedManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromX1;
    public Transform FromX2;
    public Transform FromX3;

    /// <summary>
    /// Spawn selector read in Start: 0, 1 and 2 pick FromX1, FromX2 and FromX3, and TravelIntoZone
    /// writes it from SunderedLocation before loading. Any other value leaves the player where the
    /// scene placed them.
    /// </summary>
    public static int Location;

    /// <summary>
    /// Static, so once the relic rolls have run it stays 1 across scene loads and the chest layout
    /// stays fixed for the rest of the session.
    /// </summary>
    public static int DoOnce;

    /// <summary>
    /// Thresholds for the easy, medium and hard enemy groups: the higher a count, the fewer of that
    /// group Start switches on. Being static, they keep their values between loads.
    /// </summary>
    public static int EnemyCount;
    public static int EnemyCountM;
    public static int EnemyCountH;

    /// <summary>
    /// Relic rolls; only the value 1 shows the matching chest.
    /// </summary>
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

    //Easy and medium enemies

    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public GameObject Enemy5;
    public GameObject Enemy6;
    public GameObject Enemy7;
    public GameObject Enemy8;
    public GameObject Enemy9;
    public GameObject Enemy10;
    public GameObject Enemy11;
    public GameObject Enemy12;
    public GameObject Enemy13;
    public GameObject Enemy14;
    public GameObject Enemy15;

    //Hard enemies

    public GameObject EnemyH1;
    public GameObject EnemyH2;
    public GameObject EnemyH3;
    public GameObject EnemyH4;
    public GameObject EnemyH5;
    public GameObject EnemyH6;
    public GameObject EnemyH7;
    public GameObject EnemyH8;
    public GameObject EnemyH9;
    public GameObject EnemyH10;
    public GameObject EnemyH11;
    public GameObject EnemyH12;
    public GameObject EnemyH13;
    public GameObject EnemyH14;
    public GameObject EnemyH15;
    public GameObject EnemyH16;

    /// <summary>
    /// A value of 1 hides FireDragon when the scene starts.
    /// </summary>
    public static int FireDragonDefeated;
    public GameObject FireDragon;

    public GameObject LockedDoor;
    public GameObject MoonshadowEntrance;

    /// <summary>
    /// An instance field, so unlike the static relic rolls it is rerolled on every Start.
    /// </summary>
    private int genMushroom;
    public GameObject Mushroom1;
    public GameObject Mushroom2;
    public GameObject Mushroom3;
    public GameObject Mushroom4;
    public GameObject Mushroom5;



    void Start()
    {
        // The public fields are overwritten here, so whatever the inspector held is replaced by
        // the tagged objects.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");

        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        //overall flags
        GlobalHealth.PlayerActive = true;
        // Together with PlayerActive, this reverses what the travel scripts set before a load
        // (PlayerActive false, SoulStoneActive true).
        UpgradeMenu.SoulStoneActive = false;
        MusicMenu.DoMusicTrigger = 0;
        EleDragonAI.IsAlert = false;
        EleDragonRelayAI.HealthRelay = 0;

        //Randomizes relics
        if (DoOnce == 0)
        {
            // Chest 1 is fixed to 1, so it always appears. Integer Random.Range excludes its upper
            // bound, so Range(1, 3) yields 1 or 2 and each other chest has an even chance.
            RelicChance1 = 1;
            RelicChance2 = Random.Range(1, 3);
            RelicChance3 = Random.Range(1, 3);
            RelicChance4 = Random.Range(1, 3);
            RelicChance5 = Random.Range(1, 3);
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

        //Player location

        if (Location == 0)
        {
            // Rotation is copied as Euler angles along with position, so the player faces the way
            // the spawn transform faces.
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

        //unfreezes player and camera
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        // The travel scripts disable SmoothLook before loading; without this line the view would
        // stay frozen after arrival.
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        //enemy check
        //hard enemies

        if (EnemyCountH < 16)
        {
            // Each hard enemy k is switched on when EnemyCountH < k, so a count of n leaves
            // EnemyH1 to EnemyHn untouched and activates the rest. Example: EnemyCountH = 3
            // activates EnemyH4 to EnemyH16, while 16 or more activates none.
            EnemyH16.SetActive(true);
        }

        if (EnemyCountH < 15)
        {
            EnemyH15.SetActive(true);
        }

        if (EnemyCountH < 14)
        {
            EnemyH14.SetActive(true);
        }

        if (EnemyCountH < 13)
        {
            EnemyH13.SetActive(true);
        }

        if (EnemyCountH < 12)
        {
            EnemyH12.SetActive(true);
        }

        if (EnemyCountH < 11)
        {
            EnemyH11.SetActive(true);
        }

        if (EnemyCountH < 10)
        {
            EnemyH10.SetActive(true);
        }

        if (EnemyCountH < 9)
        {
            EnemyH9.SetActive(true);
        }

        if (EnemyCountH < 8)
        {
            EnemyH8.SetActive(true);
        }

        if (EnemyCountH < 7)
        {
            EnemyH7.SetActive(true);
        }

        if (EnemyCountH < 6)
        {
            EnemyH6.SetActive(true);
        }

        if (EnemyCountH < 5)
        {
            EnemyH5.SetActive(true);
        }

        if (EnemyCountH < 4)
        {
            EnemyH4.SetActive(true);
        }

        if (EnemyCountH < 3)
        {
            EnemyH3.SetActive(true);
        }

        if (EnemyCountH < 2)
        {
            EnemyH2.SetActive(true);
        }

        if (EnemyCountH < 1)
        {
            EnemyH1.SetActive(true);
        }

        //Medium enemies

        if (EnemyCountM < 7)
        {
            // Medium enemies are Enemy9 to Enemy15, with thresholds 1 to 7 in the same pattern.
            // Example: EnemyCountM = 2 activates Enemy11 to Enemy15 and leaves Enemy9 and Enemy10
            // as they were.
            Enemy15.SetActive(true);
        }

        if (EnemyCountM < 6)
        {
            Enemy14.SetActive(true);
        }

        if (EnemyCountM < 5)
        {
            Enemy13.SetActive(true);
        }

        if (EnemyCountM < 4)
        {
            Enemy12.SetActive(true);
        }

        if (EnemyCountM < 3)
        {
            Enemy11.SetActive(true);
        }

        if (EnemyCountM < 2)
        {
            Enemy10.SetActive(true);
        }

        if (EnemyCountM < 1)
        {
            Enemy9.SetActive(true);
        }

        //Easy enemies

        if (EnemyCount < 8)
        {
            // Easy enemies Enemy1 to Enemy8 use thresholds 1 to 8, so an EnemyCount of 8 or more
            // activates none of them.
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

        //Quest flags
        if (GlobalInventory.GlyphKey == 1)
        {
            // Exactly one of the two is switched on: the open entrance when GlyphKey is 1, and the
            // locked door for any other value.
            MoonshadowEntrance.SetActive(true);

        }
        else
        {
            LockedDoor.SetActive(true);
        }


        if (FireDragonDefeated == 1)
        {
            FireDragon.SetActive(false);
        }



        if (QuestManager.AlchQuest1 == 10)
        {
            // Range(1, 6) gives 1 to 5, so one of five mushroom spots is picked with equal chance.
            // This happens only while QuestManager.AlchQuest1 equals 10.
            genMushroom = Random.Range(1, 6);
            if (genMushroom == 1)
            {
                Mushroom1.SetActive(true);
            }
            if (genMushroom == 2)
            {
                Mushroom2.SetActive(true);
            }
            if (genMushroom == 3)
            {
                Mushroom3.SetActive(true);
            }
            if (genMushroom == 4)
            {
                Mushroom4.SetActive(true);
            }
            if (genMushroom == 5)
            {
                Mushroom5.SetActive(true);
            }
        }


    }
}
