/*
 * Places the player at the single FromX1 entry when the static Location is 0, leaves it where it
 * is for any other value, and then re-enables movement and mouse look.
 */
using TMPro;
using UnityEngine;

public class OneWayManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;

    public Transform FromX1;

    public static int Location;

    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (Location == 0)
        {
            ThePlayer.transform.position = FromX1.transform.position;
            ThePlayer.transform.eulerAngles = FromX1.transform.eulerAngles;
        }

        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
    }

}
