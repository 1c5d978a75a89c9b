/*
 * On each scene load, hides the portal gate once it has been entered and moves the player to one
 * of five entry points chosen by FayMeadowsLocation. It then shows a warning and quest characters
 * based on global stats and the quest stage. Every decision reads static fields that live across
 * scene loads, and nothing runs after Start.
 */
using UnityEngine;

public class FayMeadowsManager : MonoBehaviour
{
    public GameObject ThePlayer;
    
    public GameObject ThePlayerCam;
    
    public Transform FromOldRoad;
    
    public Transform FromPortal1;
    
    public Transform FromFayDungeon;
    
    public Transform FromDarkwood;
    
    public Transform FromSundered;
    
    public static int FayMeadowsLocation;
    
    public static bool PortalGateEntered;
    
    public GameObject PortalGate;
    
    public GameObject CatGroup;
    
    public GameObject TheResurrecter;
    
    public GameObject WarningMessage;

    private void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag ("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag ("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        
        // PortalGateEntered is this class's own static, separate from the field of the same name
        // in ForestManager.
        if (PortalGateEntered)
        {
            PortalGate.SetActive(false);
        }
        
        // Values 0 to 4 each map to one entry transform; any other value leaves the player at its
        // scene position.
        if (FayMeadowsLocation == 0) 
        {
            ThePlayer.transform.position = FromOldRoad.transform.position;
            ThePlayer.transform.eulerAngles = FromOldRoad.transform.eulerAngles;
        }
        if (FayMeadowsLocation == 1) 
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }
        if (FayMeadowsLocation == 2) 
        {
            ThePlayer.transform.position = FromFayDungeon.transform.position;
            ThePlayer.transform.eulerAngles = FromFayDungeon.transform.eulerAngles;
        }
        
        if (FayMeadowsLocation == 3)
        {
            ThePlayer.transform.position = FromDarkwood.transform.position;
            ThePlayer.transform.eulerAngles = FromDarkwood.transform.eulerAngles;
        }

        if (FayMeadowsLocation == 4)
        {
            ThePlayer.transform.position = FromSundered.transform.position;
            ThePlayer.transform.eulerAngles = FromSundered.transform.eulerAngles;
        }
        
        ThePlayer.GetComponent<EFPController.PlayerMovement> ().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook> ().enabled = true;
        
        // WarningMessage appears whenever EvilMagicProtection is false.
        if (!GlobalStats.EvilMagicProtection)
        {
            WarningMessage.SetActive(true);
        }
        
        // Both quest checks use exact equality. At stage 20 only TheResurrecter shows, at 50 only
        // CatGroup, and at any other stage neither.
        if (QuestManager.FayMeadowsFarmQuest == 20)
        {
            TheResurrecter.SetActive(true);
        }
        
        if (QuestManager.FayMeadowsFarmQuest == 50)
        {
            CatGroup.SetActive(true);
        }
    }
}
