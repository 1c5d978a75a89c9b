/*
 * Restores the player control flags when the scene starts and places the player at FromX1 or
 * FromX2 according to the static Location, which TravelIntoZone sets from its
 * PortalPassageLocation field. It then re-enables the movement and look that the travel scripts
 * switch off.
 */
using UnityEngine;
using TMPro;

public class TwoWayManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromX1;
    public Transform FromX2;

    public static int Location;

    

    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");

        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;


        // Values other than 0 or 1 leave the player where the scene put them.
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
       
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
    }
}
