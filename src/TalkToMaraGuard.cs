/*
 * Runs a timed talk with an NPC when the player stands in its trigger and presses the Action
 * input. OnTriggerStay shows the prompt and arms activate. Action writes this NPC's number to
 * DialogueManager.CharacterDialogueNo and starts a coroutine chosen by QuestManager.BookQuest. The
 * coroutine fills the shared dialogue box, plays the greet animation and waits ten seconds. If the
 * player has left by then, the coroutine resets the talk; otherwise it sets leaveCk and
 * OnTriggerExit resets it later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.InputSystem;
using System.Runtime.CompilerServices;

public class TalkToMaraGuard : MonoBehaviour
{
    [Header("Check for ID#")]
    public int DialogueCharacterNo;
    [Header("Action Display")]
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    [Header("Dialogue Display:")]
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    public GameObject TheCharacterModel;

    /// <summary>
    /// activate means the player is in range and may start a talk. dialogueCk blocks both the
    /// prompt and a new talk while one is running or still waiting to be closed.
    /// </summary>
    private bool activate = false;
    private bool dialogueCk = false;
    /// <summary>
    /// stayCheck tracks whether the player is inside the trigger. leaveCk hands the closing of a
    /// finished talk over to OnTriggerExit.
    /// </summary>
    private bool stayCheck = false;
    private bool leaveCk = false;

    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        // The handler calls Action on every press, wherever the player is; the checks inside
        // Action decide whether anything happens.
        obj_PlayerInputActions.Actions.Action.performed += i => Action();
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
        if (activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = DialogueCharacterNo;
            // BookQuest 0 starts the quest, and any positive value gives the follow-up line; a
            // negative value starts no talk.
            if (QuestManager.BookQuest == 0)
            {
                StartCoroutine(DoTalk0());
                dialogueCk = true;
            }
            else if (QuestManager.BookQuest > 0)
            {
                StartCoroutine(DoTalk1());
                dialogueCk = true;
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Runs every physics step while the colliders overlap, so stayCheck is refreshed each
        // step. It is skipped during a talk, so stayCheck keeps the value it had when the talk
        // began.
        if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Edward";
            stayCheck = true;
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
            // leaveCk is set only when a talk ended with the player still inside, so this is where
            // that talk's state is cleared and its box closed.
            if (leaveCk == true)
            {
                activate = false;
                dialogueCk = false;
                // Closes the shared box only if no other NPC has claimed it since, because another
                // NPC's Action would have written its own number here.
                if (DialogueManager.CharacterDialogueNo == DialogueCharacterNo)
                {
                    DialogueBox.SetActive(false);
                }
                leaveCk = false;
            }
            stayCheck = false;
        }
    }

    IEnumerator DoTalk0()
    {
        DialogueNameText.text = "Edward";
        DialogueText.text = "I've already talked to Crookstaff, but he needs me here... If you're headed towards Vagre, I have a book here that needs returned to the wizard Elementra. Can you do that for me?";
        QuestManager.QuestStart = true;
        GlobalInventory.QuestBook = 1;
        // Moving BookQuest from 0 to 10 sends the next press to the DoTalk1 branch, so the book is
        // handed out once.
        QuestManager.BookQuest = 10;
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // If the player already left during the wait, reset now; otherwise the box stays open
        // until OnTriggerExit sees leaveCk.
        if (stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if (DialogueManager.CharacterDialogueNo == DialogueCharacterNo)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }
    }

    IEnumerator DoTalk1()
    {
        DialogueNameText.text = "Edward";
        if(DialogueManager.StoryPoint >= 40)
        {
            DialogueText.text = "We've cut our forces, but you've been doing good work out there. We will endure.";
        }
        else
        {
            DialogueText.text = "Some of us must remain here. Otherwise I'd be right out there with you.";
        }
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if (stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if (DialogueManager.CharacterDialogueNo == DialogueCharacterNo)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }
    }

    IEnumerator DoTalk2()
    {
        // Follows the same timed sequence as the other talks but writes only the name, so the box
        // shows whatever text DialogueText last held.
        DialogueNameText.text = "Edward";
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if (stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if (DialogueManager.CharacterDialogueNo == DialogueCharacterNo)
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
