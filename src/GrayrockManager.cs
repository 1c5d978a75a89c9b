/*
 * On scene start, this places the player, re-enables control, and reactivates relic chests and
 * enemies from static counters. It shows the fire crystal objects not yet collected and hides the
 * key once the glyph key is held. DoOnce is an int with three states: 0 means the relics are not
 * rolled, 1 means they are rolled, and 2 means the crystal quest has advanced. Update requires
 * state 1, all five FireCrystal values at 1 and DarkElfQuest1 at 10. It then moves the quest to
 * 20, raises QuestUpdate and sets state 2, so the advance happens once per session.
 */
using UnityEngine;

public class GrayrockManager : MonoBehaviour
{
    public GameObject ThePlayer, ThePlayerCam;
    public Transform FromX1, FromX2, FromX3;
    public static int Location;
    public static int DoOnce;
    public static int EnemyCount;
    /// <summary>
    /// A value of 0 makes Start activate the matching crystal object. Update counts the set as
    /// complete only when all five are 1.
    /// </summary>
    public static int FireCrystal1, FireCrystal2, FireCrystal3, FireCrystal4, FireCrystal5;
    public GameObject FireCrystalObj1, FireCrystalObj2, FireCrystalObj3, FireCrystalObj4, FireCrystalObj5;
    public static int RelicChance1, RelicChance2, RelicChance3, RelicChance4, RelicChance5;
    public GameObject RelicChest1, RelicChest2, RelicChest3, RelicChest4, RelicChest5;
    public GameObject Enemy1, Enemy2, Enemy3, Enemy4, Enemy5, Enemy6, Enemy7, Enemy8, Enemy9, Enemy10, Enemy11, Enemy12, Enemy13, Enemy14, Enemy15;
    public GameObject DarkElfKey, FireCrystalGroup;

    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (DoOnce == 0)
        {
            // Random.Range(1, 3) yields 1 or 2, so each chest has a 1 in 2 chance, rolled once per
            // session.
            RelicChance1 = Random.Range(1, 3);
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

        // 0 uses FromX1, 1 FromX2 and 2 FromX3. Other values keep the scene position.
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

        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // Enemy N is activated while EnemyCount is below N. A count of 5 brings back Enemy6 to
        // Enemy15, and 15 or more brings back none.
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

        // The group is shown only at quest step 10. The individual crystal objects below are
        // activated whatever the quest step.
        if (QuestManager.DarkElfQuest1 == 10)
        {
            FireCrystalGroup.SetActive(true);
        }

        if(FireCrystal1 == 0)
        {
            FireCrystalObj1.SetActive(true);
        }

        if (FireCrystal2 == 0)
        {
            FireCrystalObj2.SetActive(true);
        }

        if (FireCrystal3 == 0)
        {
            FireCrystalObj3.SetActive(true);
        }

        if (FireCrystal4 == 0)
        {
            FireCrystalObj4.SetActive(true);
        }

        if (FireCrystal5 == 0)
        {
            FireCrystalObj5.SetActive(true);
        }

        // A GlyphKey of 1 hides the key object so it cannot be picked up again.
        if (GlobalInventory.GlyphKey == 1)
        {
            DarkElfKey.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Requiring DoOnce to be 1 makes this wait until Start has rolled the relics. Moving
        // DoOnce to 2 blocks any repeat.
        if (FireCrystal1 == 1 && FireCrystal2 == 1 && FireCrystal3 == 1 && FireCrystal4 == 1 && FireCrystal5 == 1 && DoOnce == 1 && QuestManager.DarkElfQuest1 == 10)
        {
            QuestManager.QuestUpdate = true;
            QuestManager.DarkElfQuest1 = 20;
            DoOnce = 2;
        }
        
    }
}
