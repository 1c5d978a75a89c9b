/*
 * Runs the interaction for an NPC that says one line chosen from story progress and the active
 * character. Trigger callbacks follow whether the player is in range and show the prompt, and the
 * Action button starts DoTalk1, which shows the line in the shared dialogue box for 5 s. It uses
 * the same activate, dialogueCk, stayCheck and leaveCk handshake as the other NPC scripts, with
 * owner number 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class TalkToAnamus : MonoBehaviour{
      
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;

    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;

    public GameObject TheCharacterModel;

    private bool activate;
    private bool dialogueCk;

    private PlayerInputActions obj_PlayerInputActions;
    private bool stayCheck; 
    private bool leaveCk; 

    private void Awake() 
    {
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += _ => Action();
    

    }

    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }

    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    /// <summary>
    /// dialogueCk is not set here; DoTalk1 sets it before its first yield, and StartCoroutine runs
    /// that part at once, so a second press in the same frame is still blocked.
    /// </summary>
    private void Action()
    {
        if(activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = 3; 
            StartCoroutine(DoTalk1());
        }
        
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            if(dialogueCk == false)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = "Talk to Anamus";
                stayCheck = true;
                activate = true;
            }  
        }        

    }

    /// <summary>
    /// Hides the prompt; the dialogue flags are reset here only if the conversation finished while
    /// the player stayed in range.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;

            if(leaveCk == true)
            {
                activate = false;
                dialogueCk = false;
                if(DialogueManager.CharacterDialogueNo == 3)
                {
                    DialogueBox.SetActive(false);
                }
                leaveCk = false;
            }
            
            stayCheck = false;
            
        }
    }
        /// <summary>
        /// Picks one of four lines. Example: StoryPoint 45 with CharacterInPlay 6 takes the second
        /// outer branch and its first inner line.
        /// </summary>
        IEnumerator DoTalk1()
    {
        DialogueNameText.text = "Anamus";
        // The two outer tests use < 40 and >= 40, so exactly one runs and DialogueText is always
        // set.
        if(DialogueManager.StoryPoint < 40){
        if(CharacterConfig.CharacterInPlay == 6)
        {
            DialogueText.text = "It'd be wise to do as the town wizard asks if we want allies.";
        }
        else
        {
        DialogueText.text = "Be wary who you trust around here. Evil corrupts the simple minded.";
        }}
        if(DialogueManager.StoryPoint >= 40){
        if(CharacterConfig.CharacterInPlay == 6)
        {
            DialogueText.text = "The dark lord is close. His power will be ours soon.";
        }
        else
        {
        DialogueText.text = "It's too late to turn back now. Stay on the offensive.";
        }}
        // Set after the text but before the first yield, so it takes effect in the same frame as
        // the button press.
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // Closes now if the player has left; otherwise leaveCk hands the close to OnTriggerExit.
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 3)
            {
               DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }
    }
}
