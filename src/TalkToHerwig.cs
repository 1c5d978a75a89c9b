/*
 * Shows Herwig's single line, picked from DialogueManager.StoryPoint and, at story point 0, from
 * QuestManager.MainQuest. The player-area trigger arms the prompt, and the input action starts
 * DoTalk1. After five seconds the talk resets at once if the player has left, or the reset is
 * deferred to OnTriggerExit if the player stayed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class TalkToHerwig : MonoBehaviour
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
            // 1 is this character's fixed number in the shared CharacterDialogueNo. The same value
            // is checked before the box is hidden, so another character's open line is left alone.
            DialogueManager.CharacterDialogueNo = 1;
            // No flag is set here. DoTalk1 sets dialogueCk before its first yield, and that part
            // runs inside StartCoroutine, so a repeat press is already blocked.
            StartCoroutine(DoTalk1());
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && !dialogueCk)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Herwig";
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
            if (leaveCk)
            {
                activate = false;
                dialogueCk = false;
                if (DialogueManager.CharacterDialogueNo == 1)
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
        DialogueNameText.text = "Herwig";
        // Example: StoryPoint 0 with MainQuest 0 shows the gate line, and any other MainQuest
        // shows the graveyard line. Story points 10, 20 and 30 share one line. For a StoryPoint
        // other than 0, 10, 20, 30, 40 or 50, no branch writes DialogueText, so the box keeps its
        // previous text.
        if (DialogueManager.StoryPoint == 0)
        {
            if (QuestManager.MainQuest == 0)
            {
                DialogueText.text = "I'll guard the gate. I think Crookstaff was looking for you. Have you spoken with him yet?";
            }
            else
            {
                DialogueText.text = "Trouble in the graveyard? Slay those necromancers and all their minions. We must take that land back.";
            }
        }
        if (DialogueManager.StoryPoint == 10 || DialogueManager.StoryPoint == 20 || DialogueManager.StoryPoint == 30)
        {
            DialogueText.text = "I hear Vagre shut its gate to all outsiders. You won't find many places to rest out there.";
        }
        if (DialogueManager.StoryPoint == 40)
        {
            DialogueText.text = "Greetings, Dalrevio. This is the portal that leads to the far south. Come on, I'll be right behind you.";
        }
        if (DialogueManager.StoryPoint == 50)
        {
            DialogueText.text = "Time to put an end to the immortal's reign. Good work. Go tell Crookstaff this is over now.";
        }
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // If the player is still inside after five seconds, leaveCk keeps the box open and blocks
        // a new talk until OnTriggerExit.
        if (stayCheck == false)
        {
            activate = false;
            dialogueCk = false;

            if (DialogueManager.CharacterDialogueNo == 1)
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
