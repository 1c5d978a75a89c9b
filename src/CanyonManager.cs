/*
 * Sets up the canyon scene on each load. It advances the main quest from 41 to 42 and resets the
 * player flags. It shows relic chests from a roll kept in static fields, then moves the player to
 * the marker picked by Location and enables movement and look.
 */
using UnityEngine;

public class CanyonManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromX;
    public Transform FromPortal1;
    public Transform FromAshlands;


    public static int Location;
    public static bool DoOnce;
    public static int RelicChance1;
    public static int RelicChance2;
    public GameObject RelicChest1;
    public GameObject RelicChest2;

    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

        // Only a MainQuest of exactly 41 moves to 42; other values are left unchanged, so
        // re-entering does not advance it further.
        if (QuestManager.MainQuest == 41)
        {
            QuestManager.MainQuest = 42;
        }
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (DoOnce == false)
        {
            // With the upper bound excluded, each roll is 1 or 2, so each chest has an even
            // chance. The result is reused on later loads while DoOnce stays true.
            RelicChance1 = Random.Range(1, 3);
            RelicChance2 = Random.Range(1, 3);
            DoOnce = true;
        }

        if (RelicChance1 == 1)
        {
            RelicChest1.SetActive(true);
        }

        if (RelicChance2 == 1)
        {
            RelicChest2.SetActive(true);
        }

        // Location 0, 1 and 2 select FromX, FromPortal1 and FromAshlands; any other value leaves
        // the player in place.
        if (Location == 0)
        {
            ThePlayer.transform.position = FromX.transform.position;
            ThePlayer.transform.eulerAngles = FromX.transform.eulerAngles;
        }


        if (Location == 1)
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }

        if (Location == 2)
        {
            ThePlayer.transform.position = FromAshlands.transform.position;
            ThePlayer.transform.eulerAngles = FromAshlands.transform.eulerAngles;
        }



        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
    }
}
