/*
 * Shows a single timed line from a merchant NPC when the player presses Action inside its trigger.
 * The line depends on which character is in play; for characters other than 2, the talk can also
 * move a quest from 20 to 30. Closing uses the stayCheck and leaveCk handshake: after five seconds
 * the coroutine closes the box if the player has left, and otherwise OnTriggerExit closes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.InputSystem;

public class TalkToMerchant : MonoBehaviour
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
            // Action does not set dialogueCk itself. DoTalk1 sets it before its first yield, which
            // still runs inside this call, so a second press during the talk is ignored.
            StartCoroutine(DoTalk1());
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Merchant";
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
            if (leaveCk == true)
            {
                activate = false;
                dialogueCk = false;
                // Closes the box only if this merchant is still the last NPC to claim it in
                // DialogueManager.
                if (DialogueManager.CharacterDialogueNo == DialogueCharacterNo)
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
        DialogueNameText.text = "Merchant Stewart";
        if(CharacterConfig.CharacterInPlay == 2)
        {
            DialogueText.text = "Thanks for clearing out the old road, Balthor. I'll have your delivery over there soon.";
        }
        else
        {
            DialogueText.text = "Thanks for clearing out the road here, I wasn't going anywhere close to that horde of undead. Inform Balthor I'll be there shortly.";
            // The quest advances only from 20, so repeat talks do not raise QuestUpdate again.
            // With character 2 in play, the quest is left untouched.
            if (QuestManager.BalthorQuest == 20)
            {
                QuestManager.QuestUpdate = true;
                QuestManager.BalthorQuest = 30;
            }
        }
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // stayCheck is false only if OnTriggerExit already ran during the wait.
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
