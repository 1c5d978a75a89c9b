/*
 * Sets up the crypts scene on each load. It hides the portal gate once PortalGateEntered is set
 * and shows the relic chest. It places the player by Location and enables movement and look. It
 * hides AncestorMother once JenQuest reaches 20.
 */
using UnityEngine;

public class CryptsManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromX1;
    public Transform FromX2;
    public Transform FromPortal;

    public static int Location;
    public static bool PortalGateEntered = false;
    public GameObject PortalGate;
    public static bool DoOnce;
    public static int RelicChance1;
    public GameObject RelicChest1;
    public GameObject AncestorMother;


    // Start is called before the first frame update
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


        if (DoOnce == false)
        {
            // There is no random roll here. The first load always stores 1, so the chest is
            // activated on every load unless RelicChance1 is changed to another value.
            RelicChance1 = 1;
            DoOnce = true;
        }

        if (RelicChance1 == 1)
        {
            RelicChest1.SetActive(true);
        }


        // Location 0, 1 and 2 pick FromX1, FromX2 and FromPortal; any other value leaves the
        // player in place.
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
            ThePlayer.transform.position = FromPortal.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal.transform.eulerAngles;
        }


        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;


        // At JenQuest 20 or above AncestorMother is switched off. Below 20 it is not switched on
        // here, so it keeps its scene state.
        if (QuestManager.JenQuest >= 20)
        {
            AncestorMother.SetActive(false);
        }

    }

}
