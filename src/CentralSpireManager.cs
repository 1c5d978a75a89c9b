/*
 * Sets up the central spire scene on each load. It moves the player to one of three markers chosen
 * by Location and enables movement and look. It hides each relic chest whose static flag is 1 and
 * shows the teleport pad once SSCQuest reaches 10.
 */
using UnityEngine;

public class CentralSpireManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromX1;
    public Transform FromX2;
    public Transform FromT;

    public static int Location;

    public static int CentralSpireChest;
    public static int CentralSpireChest2;
    public GameObject RelicChest1;
    public GameObject RelicChest2;
    public GameObject TeleportPad;

    // Start is called before the first frame update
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

        if (Location == 1)
        {
            ThePlayer.transform.position = FromX2.transform.position;
            ThePlayer.transform.eulerAngles = FromX2.transform.eulerAngles;
        }

        if (Location == 2)
        {
            ThePlayer.transform.position = FromT.transform.position;
            ThePlayer.transform.eulerAngles = FromT.transform.eulerAngles;
        }

        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;

        // These chests are never rolled, only hidden. A flag of 1 switches a chest off, and any
        // other value leaves it as placed.
        if (CentralSpireChest == 1)
        {
            RelicChest1.SetActive(false);
        }

        if (CentralSpireChest2 == 1)
        {
            RelicChest2.SetActive(false);
        }

        // The pad is only switched on, at SSCQuest 10 or above; below that it keeps its scene
        // state.
        if (QuestManager.SSCQuest >= 10)
        {
            TeleportPad.SetActive(true);
        }


    }

}
