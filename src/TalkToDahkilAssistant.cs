/*
 * Runs Gavin's single talk using the same trigger, input and timed-coroutine pattern as
 * TalkToDahkil, but the speaker number comes from the inspector and Action has no quest branch.
 * Talking to him moves QuestManager.DahkilQuest to 20, the stage at which Dahkil hands out his
 * reward. Here the leaveCk reset sits inside OnTriggerStay, and OnTriggerExit only hides the
 * prompt.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using Random = UnityEngine.Random;
using UnityEngine.Animations.Rigging;

public class TalkToDahkilAssistant : MonoBehaviour
{
    /// <summary>
    /// Speaker number set in the inspector. It is written to DialogueManager.CharacterDialogueNo
    /// for each talk and compared before the box is hidden.
    /// </summary>
    public int DialogueCharacterNo;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    public GameObject TheCharacterModel;
    private bool activate;
    private bool dialogueCk;
    private bool stayCheck;
    private bool leaveCk;

    private PlayerInputActions obj_PlayerInputActions;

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

    /// <summary>
    /// Starts the talk at any quest stage. The coroutine sets dialogueCk before its first wait, so
    /// further presses during the five seconds are ignored.
    /// </summary>
    private void Action()
    {
        if ((activate) && (!dialogueCk))
        {
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = DialogueCharacterNo; //Gavin - Dahkil's Assistant
            StartCoroutine(DoTalk1());
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "PlayerArea") && (!dialogueCk))
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Gavin";
            stayCheck = true;
            activate = true;
            if (leaveCk)
            {
                activate = false;
                dialogueCk = false;
                if(DialogueManager.CharacterDialogueNo == DialogueCharacterNo) 
                {
                    DialogueBox.SetActive(false);
                }
                leaveCk = false;
            }
            stayCheck = false;
        }
    }

    /// <summary>
    /// Only hides the prompt and disarms input; the talk flags are cleared elsewhere.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
        }
    }

    IEnumerator DoTalk1()
    {
        DialogueNameText.text = "Gavin";
        // When CharacterInPlay is 5 the quest stage is left unchanged.
        if(CharacterConfig.CharacterInPlay == 5) { DialogueText.text = "Thank you, Dahkil! I was afraid they'd find me in here. Don't worry, I'll begin cleaning and restoring the church."; }
        else 
        {
            DialogueText.text = "Thank you for clearing out the demons! Please, go tell Dahkil that I'm alive. I will stay here and see about cleaning up the church.";
            // The two checks run in order. Stage 0 jumps to 20 and raises QuestStart, so the
            // second check then sees 20 and skips. Stages 10, 12 and 15 jump to 20 and raise
            // QuestUpdate. Stages 20 and 30 are left alone.
            if(QuestManager.DahkilQuest == 0) { QuestManager.QuestStart = true; QuestManager.DahkilQuest = 20; }
            if(QuestManager.DahkilQuest == 10 || QuestManager.DahkilQuest == 12 || QuestManager.DahkilQuest == 15) { QuestManager.QuestUpdate = true; QuestManager.DahkilQuest = 20; }
        }
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // Five seconds on screen before the greeting returns to idle and the reset check runs.
        yield return new WaitForSeconds(5f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(!stayCheck)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == DialogueCharacterNo) 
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
