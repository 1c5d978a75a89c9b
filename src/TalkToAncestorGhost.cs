/*
 * Runs the interaction for a ghost NPC whose long first line is replaced by a shorter repeat once
 * the static AncestorGift flag is set. Trigger callbacks follow the player's presence and show the
 * prompt, and the Action button starts DoTalk1 under owner number 26. The line stays 12 s while
 * AncestorGift is false and 6 s after. AncestorGift is static, so it is shared by every instance
 * and not reset by loading another scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class TalkToAncestorGhost : MonoBehaviour{
      
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;

    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;

    public GameObject TheCharacterModel;

    private bool activate;
    private bool dialogueCk;

    private int giftGen;

    /// <summary>
    /// Chooses the long or short line; only DoTalk1 sets it, and only on the branch where the
    /// player has already left.
    /// </summary>
    public static bool AncestorGift;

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
    /// Starts the dialogue only when the player is in range and none is running; the coroutine sets
    /// dialogueCk itself.
    /// </summary>
    private void Action()
    {
        if(activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = 26; 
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
                ActionText.text = "Talk to Ancestor Ghost";
                stayCheck = true;
                activate = true;
            }  
        }        

    }

    /// <summary>
    /// Same delayed-close handshake as the other NPCs; this path resets the dialogue flags without
    /// setting AncestorGift.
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
                if(DialogueManager.CharacterDialogueNo == 26)
                {
                    DialogueBox.SetActive(false);
                }
                leaveCk = false;
            }
            stayCheck = false;
            
        }
    }
        /// <summary>
        /// Chooses text and duration from AncestorGift; each test reads the flag at that moment,
        /// and it does not change while the coroutine waits.
        /// </summary>
        IEnumerator DoTalk1()
    {
        DialogueNameText.text = "Ancestor Ghost";
        if(AncestorGift == false){
        DialogueText.text = "Something big is happening in the world, isn't it? The spirits are all awake. But the dead are being coerced by something evil... Be careful going down into the crypts. You won't get back up this way.";
        }
        else
        {
        DialogueText.text = "Be careful going down into the crypts. You won't get back up this way.";
        }
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // 12 s for the long first line, 6 s for the short repeat.
        if(AncestorGift == false)
        {
        yield return new WaitForSeconds(12f);
        }
        else
        {
            yield return new WaitForSeconds(6f);
        }
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            // AncestorGift becomes true only when the player walked away before the line ended. If
            // they stay until it ends, it stays false and the next talk repeats the long line.
            AncestorGift = true;
            if(DialogueManager.CharacterDialogueNo == 26)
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
