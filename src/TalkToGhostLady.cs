/*
 * Runs a ghost character's talk in four stages, choosing the line from QuestManager.GLQuest and
 * UnderTownManager.SkeletonKilled. A collider tagged "PlayerArea" inside the trigger arms the
 * prompt through OnTriggerStay. The input action then calls Action, which starts one DoTalk
 * coroutine that fills the shared dialogue box and writes quest state. Each talk stays up for ten
 * seconds, and the private flags then decide whether the box closes at once or stays until the
 * player walks out. The first talk also hands over the tavern key and swaps the locked basement
 * object for the unlocked one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class TalkToGhostLady : MonoBehaviour
{
    /// <summary>
    /// Written to the static DialogueManager.CharacterDialogueNo when a talk starts and compared
    /// again on close, so the box is hidden only if no other talk has since claimed that number.
    /// </summary>
    public int DialogueCharacterNo;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;

    public GameObject TheCharacterModel;

    /// <summary>
    /// activate is true only while the player area is inside the trigger. dialogueCk blocks new
    /// talks until the running one is reset. stayCheck records that the player is still inside.
    /// leaveCk means the talk timed out while the player stayed, so the reset waits for
    /// OnTriggerExit.
    /// </summary>
    bool activate;
    bool dialogueCk;
    bool stayCheck;
    bool leaveCk;

    public GameObject TavernBasementLocked;
    public GameObject TavernBasementUnlocked;

    /// <summary>
    /// Each component instance builds and enables its own input asset, so every instance receives a
    /// press, and the activate check decides which one answers.
    /// </summary>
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
            // The checks run in order and the first match returns. SkeletonKilled == 1 pays the
            // reward only below GLQuest 30, so later talks reach the closing line. With no match,
            // nothing is shown, although JournalOff has already been set.
            if (QuestManager.GLQuest == 0 && UnderTownManager.SkeletonKilled == 0)
            {
                // Example: a fresh state with GLQuest 0 and SkeletonKilled 0 reaches DoTalk0,
                // which sets GLQuest to 10. Later presses match DoTalk1 until SkeletonKilled
                // becomes 1, when DoTalk2 sets GLQuest to 30, and every talk after that reaches
                // DoTalk3.
                StartCoroutine(DoTalk0());
                dialogueCk = true;
                return;
            }
            if (QuestManager.GLQuest == 10 && UnderTownManager.SkeletonKilled == 0)
            {
                StartCoroutine(DoTalk1());
                dialogueCk = true;
                return;
            }
            if (UnderTownManager.SkeletonKilled == 1 && QuestManager.GLQuest < 30)
            {
                StartCoroutine(DoTalk2());
                dialogueCk = true;
                return;
            }
            if (QuestManager.GLQuest >= 30)
            {
                StartCoroutine(DoTalk3());
                dialogueCk = true;
                return;
            }
        }
    }
    private void OnTriggerStay(Collider other)
    {
        // Stay fires every physics step while the player is inside, so the prompt is re-armed
        // continuously. During a talk the !dialogueCk guard stops these updates, so stayCheck
        // keeps its value until an exit clears it.
        if (other.gameObject.tag == "PlayerArea" && !dialogueCk)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Ghost Lady";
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
            // leaveCk is set only by a coroutine that ended its wait while stayCheck was still
            // true, so such a talk is closed here. A talk that is still waiting closes itself once
            // stayCheck is cleared below.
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
        DialogueNameText.text = "Ghost Lady";
        DialogueText.text = "I saw you light that candle the first time. No matter, you should worry more what happened to my corpse down below. Under the tavern my remains have been reanimated. Take this key to the tavern basement and put a stop to it, for the sake of our village.";
        QuestManager.QuestStart = true;
        GlobalInventory.TavernKey = 1;
        QuestManager.GLQuest = 10;
        TavernBasementLocked.SetActive(false);
        TavernBasementUnlocked.SetActive(true);

        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // If the player has already left, the talk resets now. If the player is still inside,
        // leaveCk hands the reset to OnTriggerExit, so the box stays open and no new talk starts
        // until the player leaves and comes back.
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
        DialogueNameText.text = "Ghost Lady";
        DialogueText.text = "You should worry what happened to my corpse down below. Under the tavern my remains have been reanimated. Go to the tavern basement and slay it.";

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
        DialogueNameText.text = "Ghost Lady";
        DialogueText.text = "You've done it, thank you. Good thing I have no need for those old bones. Your work has helped keep Mara safe.";
        QuestManager.QuestComplete = true;
        // Reward for the skeleton quest. Setting GLQuest to 30 here sends later talks to the
        // closing line.
        GlobalInventory.Souls += 150;
        SoulPanel.Collected = true;
        QuestManager.GLQuest = 30;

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

    IEnumerator DoTalk3()
    {
        DialogueNameText.text = "Ghost Lady";
        DialogueText.text = "I've always shown up in this tavern from time to time. But the magic throughout the land is strong. Something about the magic in the air is different...";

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
