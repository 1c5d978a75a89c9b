/*
 * Lets the player take a relic once by pressing the Action input while standing in its trigger.
 * Trigger stay and exit show or hide a prompt and toggle the activate flag. The input callback
 * only acts while that flag is set and the relic has not yet been taken. After pickup, the relic's
 * group is hidden, and the Mysana variant also records the relic and may unlock a Steam
 * achievement.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;
using Steamworks;

public class PickUpRelic : MonoBehaviour
{
    
    public GameObject ExtraCross;
    public GameObject ActionDisplay; 
    public TMP_Text ActionText;

    public AudioSource ItemSound;

    public GameObject ItemGroup;

    /// <summary>
    /// activate is true only while the player is inside the trigger; activateDone makes the pickup
    /// one-time.
    /// </summary>
    private bool activate;
    private bool activateDone;

    public string PickUpMessage;

    public bool MysanaRelic;

    private PlayerInputActions obj_PlayerInputActions;

    void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();

        // The callback fires on every Action press anywhere, so Action() itself must check whether
        // the player is in range.
        obj_PlayerInputActions.Actions.Action.performed += _ => Action();

    }

    void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }

    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }


    void Action()
    {
        if (activate == true && activateDone == false)
        {
            ItemSound.Play();

            if(MysanaRelic == true)
            {
                GlobalInventory.MysanaRelic = 1;
                // The achievement is set and stored only when Steam is running; the inventory flag
                // above is set either way.
                if (SteamManager.Initialized)
                {
                    SteamUserStats.SetAchievement("NECROSLAYER_MYSANARELIC");

                    SteamUserStats.StoreStats();
                }
            }

            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
            // Setting activateDone before hiding the group keeps further presses from replaying
            // the sound or achievement.
            activateDone = true;

            ItemGroup.SetActive(false);

        }
    }


    /// <summary>
    /// Runs on each physics step while the player is inside, so the prompt text and flag are
    /// refreshed continuously.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = PickUpMessage;
            activate = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
        }
    }

}
