/*
 * Lets the player pull a lever once. While a PlayerArea collider is in the trigger, a prompt
 * showing PickUpMessage appears and the Action input is armed. Pressing Action plays a sound and
 * the lever animation, hides the prompt and, one second later, plays the door animation. With
 * DarkImmortalTower set, it also shows DungeonGroup and sets DITowerManager.LeverPulled to 1.
 * After that, activateDone blocks both the prompt and any further pulls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class PullLever : MonoBehaviour
{
    public bool DarkImmortalTower;
    public GameObject DungeonGroup;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public AudioSource SoundFx;
    public GameObject TheLever;
    public GameObject TheDoor;

    private bool activate;
    private bool activateDone;
    public string PickUpMessage;
    private PlayerInputActions obj_PlayerInputActions; 

    void Awake()
    {
        // The input object is built in Awake, which runs before OnEnable. OnEnable calls Enable on
        // it and would hit a null reference if it did not exist yet.
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += i => Action();
    }

    void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }
    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }
    /// <summary>
    /// Runs on every Action press, even outside the trigger. The two flags limit the effect to one
    /// press made while the prompt is showing.
    /// </summary>
    private void Action()
    {
        if (activate == true && activateDone == false)
        {
            SoundFx.Play();
            if (DarkImmortalTower == true)
            {
                DungeonGroup.SetActive(true);
                DITowerManager.LeverPulled = 1;
            }       
            TheLever.GetComponent<Animation>().Play("LeverAnim");
            StartCoroutine(DoLeverDoorDelay());
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
            activateDone = true;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (activateDone == false)
        {
            if (other.gameObject.tag == "PlayerArea")
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = PickUpMessage;
                activate = true;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Runs even after the pull, so leaving always hides the prompt. Clearing activate makes a
        // press outside the trigger do nothing.
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
        }    
    }

    IEnumerator DoLeverDoorDelay()
    {
        yield return new WaitForSeconds(1);
        TheDoor.GetComponent<Animation>().Play("LeverDoorAnim");
    }
}   
