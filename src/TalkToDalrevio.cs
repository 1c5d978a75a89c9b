/*
 * Shows a five-second line from Dalrevio while his model plays a greeting. The line depends on
 * DialogueManager.StoryPoint, on whether MainQuest has started at point 0, and on whether
 * CharacterInPlay is 1 at point 40. Opening and closing follow the same stay/leave handshake as
 * the Balthor trigger: when time runs out the box closes if the player has left, and otherwise
 * closes on OnTriggerExit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;


/// <summary>
/// Dalrevio' dialogue trigger with a single talk whose text depends on DialogueManager.StoryPoint. The
/// dialogue box is keyed by CharacterDialogueNo 8.
/// </summary>
public class TalkToDalrevio : MonoBehaviour
{
    public GameObject ExtraCross;

    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    public GameObject TheCharacterModel;

    bool activate;
    bool dialogueCk;
    /// <summary>
    /// True from the last OnTriggerStay until exit; read when the five seconds end.
    /// </summary>
    bool stayCheck;
    /// <summary>
    /// Set when the talk times out with the player still inside, so OnTriggerExit does the close.
    /// </summary>
    bool leaveCk;

    private PlayerInputActions obj_PlayerInputActions;


    void Awake()
    {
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


    //START
    void Action()
    {
        if(activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;

            // Claims the shared box for Dalrevio; the close paths hide it only while this is still
            // 8.
            DialogueManager.CharacterDialogueNo = 8;

            StartCoroutine(DoTalk1());
        }
    }
    






    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Dalrevio";

            stayCheck = true;
            activate = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;

            // Closes a talk that timed out while the player stayed inside and frees Dalrevio for
            // another talk.
            if(leaveCk == true)
            {
                activate = false;
                dialogueCk = false;

                if(DialogueManager.CharacterDialogueNo == 8)
                {
                    DialogueBox.SetActive(false);
                }
                
                leaveCk = false;
            }

            stayCheck = false;
        }
    }





    IEnumerator DoTalk1()
    {
        DialogueNameText.text = "Dalrevio";

        // A story point other than 0, 10, 20, 30, 40 or 50 sets only the name, leaving whatever
        // text the box last held.
        if(DialogueManager.StoryPoint == 0)
        {
            // MainQuest 0 sends the player to Crookstaff. Any other value, such as the 1 set by
            // the first Crookstaff talk, points to the graveyard.
            if(QuestManager.MainQuest == 0)
            {
                DialogueText.text = "The gates are secure. Have you spoken with Crookstaff? He may have some tasks for you.";
            }
            else
            {
                DialogueText.text = "The graveyard is through the other gate. Look for Dahkil, he used to run the church out there.";
            }
        }
        if(DialogueManager.StoryPoint == 10)
        {
            DialogueText.text = "Be careful out there. The undead are stronger the further south you travel. Beyond Fay Meadows, they're imbued with a strange magic.";
        }
        if(DialogueManager.StoryPoint == 20)
        {
            DialogueText.text = "Be careful out there. The undead are stronger the further south you travel. Beyond Fay Meadows, they're imbued with a strange magic.";
        }
        if(DialogueManager.StoryPoint == 30)
        {
            DialogueText.text = "Be careful out there. The undead are stronger the further south you travel. Beyond Fay Meadows, they're imbued with a strange magic.";
        }
        if(DialogueManager.StoryPoint == 40)
        {
            if(CharacterConfig.CharacterInPlay == 1)
            {
                DialogueText.text = "Herwig! Come, the rest have gone through already. This will lead us far into the south.";
            }
            else
            {
                DialogueText.text = "Come, the rest have gone through already. This will lead us far into the south.";
            }
        }
        if(DialogueManager.StoryPoint == 50)
        {
            DialogueText.text = "'Immortal'... Let it be known these demons can be slain like any other. You did well. Go inform Crookstaff the deed has been done.";
        }

        dialogueCk = true;

        // Greet1 and BackToIdle must exist as Animator triggers on the model; BackToIdle fires
        // after the wait whether or not the player left.
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");

        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5.0f);

        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");

        // If the player has already left, close here; if still inside, set leaveCk so
        // OnTriggerExit closes the box.
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;

            if(DialogueManager.CharacterDialogueNo == 8)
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
