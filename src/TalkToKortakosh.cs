/*
 * Shows Kor'Takosh's single line, switching text once DialogueManager.StoryPoint reaches 40. The
 * trigger arms the prompt, and the input action starts DoTalk1 with character number 7. The talk
 * closes after five seconds or, if the player stays, on the next exit from the trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class TalkToKortakosh : MonoBehaviour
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
    bool stayCheck;
    bool leaveCk;

    PlayerInputActions obj_PlayerInputActions;
    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += i => { Action(); };
    }
    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }
    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }
    void Action()
    {
        if (activate && dialogueCk == false)
        {
            //Start of dialogue, end exploration
            JournalMenu.JournalOff = true;
            // 7 is written to the shared CharacterDialogueNo and checked again before the box is
            // hidden, so the box is left open if another character has since claimed it.
            DialogueManager.CharacterDialogueNo = 7;
            StartCoroutine(DoTalk1());
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && !dialogueCk)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Kor'Takosh";
            stayCheck = true;
            activate = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
            // leaveCk is true only after DoTalk1 finished its wait while the player stayed. This
            // exit then resets dialogueCk so the next entry can start a talk.
            if (leaveCk)
            {
                activate = false;
                dialogueCk = false;
                if (DialogueManager.CharacterDialogueNo == 7)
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
        DialogueNameText.text = "Kor'Takosh";
        // The two checks split at 40, so every StoryPoint gets exactly one line: 39 shows the
        // first line, and 40 or more shows the second.
        if (DialogueManager.StoryPoint < 40)
        {
            DialogueText.text = "What do you need? I'm keeping watch over here.";
        }
        if (DialogueManager.StoryPoint >= 40)
        {
            DialogueText.text = "I'll destroy anything coming in here that isn't alive. Just relax for now.";
        }
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if (stayCheck == false)
        {
            activate = false;
            dialogueCk = false;

            if (DialogueManager.CharacterDialogueNo == 7)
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
