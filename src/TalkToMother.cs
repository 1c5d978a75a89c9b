/*
 * Gives a timed line from a ghost NPC and drives one step of QuestManager.JenQuest. Action picks
 * the line from the quest value. At 0 the ghost gives a greeting; at 10 it hands over the necklace
 * and moves the quest to 20; at 20 or more it repeats a closing line; other values start nothing.
 * Each coroutine shows the shared box, plays the greet animation and waits five or ten seconds. It
 * then resets at once if the player has left, or sets leaveCk so that OnTriggerExit resets when
 * they leave.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.InputSystem;

public class TalkToMother : MonoBehaviour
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

    private bool activate = false;
    private bool dialogueCk = false;
    /// <summary>
    /// stayCheck is true while the player is inside the trigger. leaveCk is set when a talk ended
    /// with the player still inside, and it tells OnTriggerExit to finish closing that talk.
    /// </summary>
    private bool stayCheck = false;
    private bool leaveCk = false;

    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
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
            // Values between the listed ones, such as 5 or 15, and negative values fall through
            // every branch, so the press does nothing.
            if (QuestManager.JenQuest == 0)
            {
                StartCoroutine(DoTalk0());
                dialogueCk = true;
            }
            else if (QuestManager.JenQuest == 10)
            {
                StartCoroutine(DoTalk1());
                dialogueCk = true;
            }
            else if (QuestManager.JenQuest >= 20)
            {
                StartCoroutine(DoTalk2());
                dialogueCk = true;
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Skipped while dialogueCk is true, so the prompt stays hidden until the talk has been
        // closed.
        if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Ancestor Ghost";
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
            // Finishes a talk that outlasted its wait while the player stayed in range. Without
            // this step dialogueCk would stay true, and the NPC could not be spoken to again.
            if (leaveCk == true)
            {
                activate = false;
                dialogueCk = false;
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
        DialogueNameText.text = "Ancestor Ghost";
        DialogueText.text = "I hope my daughter is alright, the undead are soon to raid upon the village.";
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // OnTriggerExit clears stayCheck, so false here means the player walked away during the
        // five-second wait and the talk can close now.
        if(stayCheck == false)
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
        DialogueNameText.text = "Ancestor Ghost";
        DialogueText.text = "She wished to see me? Here, give her this family necklace, and tell her to find a good husband. She can't keep working forever! She needs to settle down at some point. I will always watch over her.";
        // Gives the necklace and moves JenQuest from 10 to 20, so the next press goes to DoTalk2
        // and the item is handed out once.
        QuestManager.QuestUpdate = true;
        GlobalInventory.FamilyNecklace = true;
        QuestManager.JenQuest = 20;
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // The longer line is held for ten seconds instead of five.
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
        DialogueNameText.text = "Ancestor Ghost";
        DialogueText.text = "Please tell my daughter I'll always watch over her.";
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
            // Leaves the box alone if another NPC wrote its number to CharacterDialogueNo during
            // the wait.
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
