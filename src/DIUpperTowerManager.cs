/*
 * Places the player at one of two entry points on each scene load, then plays both door animations
 * the first time the static DoorOpen flag is seen true. Location and DoorOpen are statics set
 * outside this class and outlive the scene, while doorTrig belongs to this instance.
 */
using UnityEngine;

public class DIUpperTowerManager : MonoBehaviour
{
    public GameObject ThePlayer;
    
    public GameObject ThePlayerCam;
    
    public Transform FromX1;
    
    public Transform FromX2;
    
    public static int Location;
    
    public static bool DoorOpen;
    
    private bool doorTrig;
    
    public GameObject DoorLeft;
    
    public GameObject DoorRight;

    private void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag ("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag ("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        // Location 0 uses FromX1 and 1 uses FromX2; any other value leaves the player where the
        // scene placed it.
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
        
        ThePlayer.GetComponent<EFPController.PlayerMovement> ().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook> ().enabled = true;
    }

    private void Update()
    {
        // doorTrig latches after the first start, so the coroutine runs once per instance even
        // while DoorOpen stays true.
        if (DIUpperTowerManager.DoorOpen && !this.doorTrig)
        {
            this.StartCoroutine(this.OpenDoorsEnd());
            this.doorTrig = true;
        }
    }
    
    private System.Collections.IEnumerator OpenDoorsEnd()
    {
        DoorRight.GetComponent<Animation>().Play("DIDoorRight");
        this.DoorLeft.GetComponent<Animation>().Play("DIDoorLeft");
        yield return null;
    }
}
