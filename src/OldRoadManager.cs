/*
 * Restores the Old Road scene on load. Start places the player at one of six entry transforms and
 * hides the portal gate once it has been entered. It then either reactivates the enemies not yet
 * killed or, when GlobalStats.DefeatedDI is true, shows the Crookstaff NPC instead. Update turns a
 * full count of seventeen into the Vanquished flag, advancing BalthorQuest from 10 to 20 and
 * showing the merchant group, and Start repeats the merchant check so the group returns on later
 * visits.
 */
using UnityEngine;

public class OldRoadManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromTown;
    public Transform FromPortal1;
    public Transform FromRuins;
    public Transform FromNorthPlains;
    public Transform FromForest;
    public Transform FromTeleport;


    /// <summary>
    /// Entry index: 0 to 5 select FromTown, FromPortal1, FromRuins, FromNorthPlains, FromForest and
    /// FromTeleport; other values leave the player unmoved.
    /// </summary>
    public static int OldRoadLocation;

    /// <summary>
    /// Static kill count for this road. Enemies 1 to 17 are reactivated only for positions above
    /// it, and a count of 17 or more counts as cleared in Update.
    /// </summary>
    public static int EnemyCount;

    public static bool Vanquished;

    public static bool PortalGateEntered;
    public GameObject PortalGate;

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

    public GameObject Enemy16;
    public GameObject Enemy17;

    public GameObject MerchantGroup;

    public GameObject CrookstaffNPC;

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

        if (OldRoadLocation == 0)
        {
            ThePlayer.transform.position = FromTown.transform.position;
            ThePlayer.transform.eulerAngles = FromTown.transform.eulerAngles;
        }
        if (OldRoadLocation == 1)
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }
        if (OldRoadLocation == 2)
        {
            ThePlayer.transform.position = FromRuins.transform.position;
            ThePlayer.transform.eulerAngles = FromRuins.transform.eulerAngles;
        }
        if (OldRoadLocation == 3)
        {
            ThePlayer.transform.position = FromNorthPlains.transform.position;
            ThePlayer.transform.eulerAngles = FromNorthPlains.transform.eulerAngles;
        }
        if (OldRoadLocation == 4)
        {
            ThePlayer.transform.position = FromForest.transform.position;
            ThePlayer.transform.eulerAngles = FromForest.transform.eulerAngles;
        }
        if (OldRoadLocation == 5)
        {
            ThePlayer.transform.position = FromTeleport.transform.position;
            ThePlayer.transform.eulerAngles = FromTeleport.transform.eulerAngles;
        }

        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // When DefeatedDI is true, none of the seventeen enemies is activated here and the NPC is
        // shown instead; otherwise the NPC is not activated.
        if (GlobalStats.DefeatedDI == false)
        {
            // Example: EnemyCount = 15 activates only Enemy16 and Enemy17.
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
        }

        else
        {
            CrookstaffNPC.SetActive(true);
        }

        // On loads after the clear, a quest stage of 10 is advanced to 20 and the merchants are
        // shown. The second test then matches the new value too and activates the same group
        // again. At any other stage the merchants are not activated, and unlike Update this path
        // does not set QuestManager.QuestUpdate.
        if (Vanquished == true)
        {
            if (QuestManager.BalthorQuest == 10)
            {
                QuestManager.BalthorQuest = 20;
                MerchantGroup.SetActive(true);
            }
            if (QuestManager.BalthorQuest == 20)
            {
                MerchantGroup.SetActive(true);
            }

        }

    }

    void Update()
    {
        // This fires on the first frame the count reaches 17. Vanquished is set whatever the quest
        // stage, but the quest advance, the QuestUpdate signal and the merchant reveal happen only
        // at stage 10.
        if (EnemyCount >= 17 && Vanquished == false)
        {
            if (QuestManager.BalthorQuest == 10){
            QuestManager.BalthorQuest = 20;
            QuestManager.QuestUpdate = true;
            MerchantGroup.SetActive(true);                
            }
      
            Vanquished = true;
        }
    }
}
