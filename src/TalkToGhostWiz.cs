/*
 * Runs the ancient ghost's talk for its quest, choosing one of four lines from
 * QuestManager.SSQuest. The player-area trigger sets activate, and the input action calls Action.
 * Action then starts a DoTalk coroutine that writes the shared dialogue box and quest state and
 * waits. After the wait the box closes at once, or stays open until OnTriggerExit if the player is
 * still inside. DoTalk0 starts the quest by moving SSQuest from 0 to 10, and DoTalk2 finishes it
 * by clearing IceStaff and granting experience.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class TalkToGhostWiz : MonoBehaviour
{
    /// <summary>
    /// Defaults to 34, but the inspector can set another value. It is written to
    /// DialogueManager.CharacterDialogueNo on each talk and checked again before the box is hidden.
    /// </summary>
    public int DialogueCharacterNo = 34;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;

    public GameObject TheCharacterModel;

    bool activate;
    /// <summary>
    /// dialogueCk blocks new talks while one runs. stayCheck says the player is inside. leaveCk
    /// defers the reset to OnTriggerExit when the timer ends before the player leaves.
    /// </summary>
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
            DialogueManager.CharacterDialogueNo = DialogueCharacterNo;
            // Only exact values match: 0 goes to DoTalk0, 10 to DoTalk1, 20 or 25 to DoTalk2, and
            // 30 to DoTalk3. Any other value starts no talk, although JournalOff and
            // CharacterDialogueNo have already been written.
            if (QuestManager.SSQuest == 0)
            {
                // Example: from SSQuest 0 the first talk sets 10. Later presses repeat the same
                // text through DoTalk1 until SSQuest is 20 or 25, when DoTalk2 sets 30, and every
                // talk after that reaches DoTalk3.
                StartCoroutine(DoTalk0());
                dialogueCk = true;
                return;
            }
            if (QuestManager.SSQuest == 10)
            {
                StartCoroutine(DoTalk1());
                dialogueCk = true;
                return;
            }
            if (QuestManager.SSQuest == 20 || QuestManager.SSQuest == 25)
            {
                StartCoroutine(DoTalk2());
                dialogueCk = true;
                return;
            }
            if (QuestManager.SSQuest == 30)
            {
                StartCoroutine(DoTalk3());
                dialogueCk = true;
                return;
            }
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && !dialogueCk)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Ancient Ghost";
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
            // Exit always drops the prompt, but it ends a talk only when the coroutine has already
            // finished and set leaveCk.
            activate = false;
            if (leaveCk)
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
        DialogueNameText.text = "Ancient Ghost";
        DialogueText.text = "I no longer remember what happened during the collapse of the spires... And the spires continue to fall into ruin. Maybe I could restore the bridge if only I had my staff...";

        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        QuestManager.QuestStart = true;
        // Written during the first talk, so the next press goes to DoTalk1, which shows the same
        // text without changing quest state.
        QuestManager.SSQuest = 10;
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

    IEnumerator DoTalk1()
    {
        DialogueNameText.text = "Ancient Ghost";
        DialogueText.text = "I no longer remember what happened during the collapse of the spires... And the spires continue to fall into ruin. Maybe I could restore the bridge if only I had my staff...";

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
        DialogueNameText.text = "Ancient Ghost";
        DialogueText.text = "Ah, that's my staff! I haven't seen this in hundreds of years... Thank you. I will repair the bridge for you so you can cross to the central spire.";

        dialogueCk = true;

        // These writes run before the wait, so they hold even if the player leaves mid-talk.
        // Moving SSQuest to 30 means DoTalk2 no longer matches, so the 250 experience is granted
        // once.
        QuestManager.QuestComplete = true;
        QuestManager.SSQuest = 30;
        GlobalInventory.IceStaff = false;
        GlobalStats.Experience += 250;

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

    IEnumerator DoTalk3()
    {
        DialogueNameText.text = "Ancient Ghost";
        DialogueText.text = "I've formed an ice bridge for you to cross to the central spire. My spirit is tied to this place... I can go no further.";

        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // This closing line stays for seven seconds rather than the ten used by the other three
        // talks.
        yield return new WaitForSeconds(7);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // If the player left during the wait, OnTriggerExit has already cleared stayCheck and the
        // talk resets here; otherwise leaveCk hands the reset to the next exit.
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
