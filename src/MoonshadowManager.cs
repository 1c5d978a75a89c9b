/*
 * Places the player at one of two spawn transforms when this scene starts, chosen by the static
 * Location that IntoZone sets before loading: 0 uses FromX1, 1 uses FromX2, and any other value
 * leaves the player where it is. It then re-enables movement and mouse look and reverses the
 * GlobalHealth and UpgradeMenu flags that IntoZone changed. TheWUP1 is hidden once WUP1 equals 1.
 */
using UnityEngine;
using EFPController;
using TMPro;
using UnityEngine.UI;
using Steamworks;
using UnityEngine.SceneManagement;
public class MoonshadowManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromX1;
    public Transform FromX2;
    public static int Location;
    public static int WUP1;
    public GameObject TheWUP1;
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        if(Location == 0)
        {
            ThePlayer.transform.position = FromX1.transform.position;
            ThePlayer.transform.eulerAngles = FromX1.transform.eulerAngles;
        }
        if(Location == 1)
        {
            ThePlayer.transform.position = FromX2.transform.position;
            ThePlayer.transform.eulerAngles = FromX2.transform.eulerAngles;
        }
        ThePlayer.GetComponent<PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
        if(WUP1 == 1)
        {
            TheWUP1.SetActive(false);
        }
    }
}
