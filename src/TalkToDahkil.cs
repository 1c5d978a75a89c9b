/*
 * Runs Dahkil's quest conversation. While the "PlayerArea" collider is inside, OnTriggerStay arms
 * a prompt; the Action input then starts one of four timed coroutines, chosen by
 * QuestManager.DahkilQuest. Each coroutine shows its line, plays a greeting, waits, and then
 * closes the talk. Shared flags decide who does the closing: if the player has already walked out,
 * the coroutine resets itself, and otherwise it sets leaveCk so that OnTriggerExit resets later.
 * Stage 0 moves to 10 and stage 20 pays out and moves to 30; TalkToDahkilAssistant is what moves
 * the stage to 20.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using Random = UnityEngine.Random;
using UnityEngine.Animations.Rigging;
using Steamworks;

public class TalkToDahkil : MonoBehaviour
{
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    public GameObject TheCharacterModel;
    /// <summary>
    /// True while the player is in range; Action ignores input unless this is set.
    /// </summary>
    private bool activate;
    /// <summary>
    /// True from the start of a talk until its reset; it blocks new talks and stops OnTriggerStay
    /// from showing the prompt again.
    /// </summary>
    private bool dialogueCk;
    /// <summary>
    /// Set on each stay step and cleared on exit, so a coroutine can tell after its wait whether
    /// the player is still in range.
    /// </summary>
    private bool stayCheck;
    /// <summary>
    /// Set by a coroutine that finished while the player was still in range, which hands the reset
    /// over to OnTriggerExit.
    /// </summary>
    private bool leaveCk;

    private PlayerInputActions obj_PlayerInputActions;

    /// <summary>
    /// Each talk component builds its own input actions, so every one of them hears a press; the
    /// activate check in Action means only the one in range responds.
    /// </summary>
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
    /// Stage mapping: 0 gives the first meeting, 10, 12 or 15 the reminder, 20 the reward and 30
    /// the closing line. Any other value starts nothing and leaves dialogueCk false.
    /// </summary>
    private void Action()
    {
        if ((activate) && (!dialogueCk))
        {
            JournalMenu.JournalOff = true;
            // Claims the dialogue box for speaker 5. Each coroutine hides the box later only if
            // this number is unchanged, so a talk that another speaker has opened since stays on
            // screen.
            DialogueManager.CharacterDialogueNo = 5; //Dahkil

            if(QuestManager.DahkilQuest == 0) { StartCoroutine(DoTalk1()); dialogueCk = true; }
            else if((QuestManager.DahkilQuest == 10) || (QuestManager.DahkilQuest == 12) || (QuestManager.DahkilQuest == 15)) { StartCoroutine(DoTalk2()); dialogueCk = true; }
            else if(QuestManager.DahkilQuest == 20) { StartCoroutine(DoTalk3()); dialogueCk = true; }
            else if(QuestManager.DahkilQuest == 30) { StartCoroutine(DoTalk4()); dialogueCk = true; }
        }
    }

    /// <summary>
    /// Runs every physics step while the player is inside. It does nothing during a talk, so the
    /// prompt stays hidden until the talk is reset.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "PlayerArea") && (!dialogueCk))
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Dahkil"; //Dynamic Text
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
            
            // Reached only when a talk ended with the player still in range. Leaving mid-talk just
            // clears stayCheck below, and the coroutine then does the reset after its wait.
            if (leaveCk)
            {
                activate = false;
                dialogueCk = false;
                if(DialogueManager.CharacterDialogueNo == 5) //Dahkil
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
        dialogueCk = true;
        DialogueNameText.text = "Dahkil";
        DialogueText.text = "Even the graveyard is corrupted. I pray for the safe return of anyone who goes out there, including my assistant. If you see him, please help him to safety."; 
        // Moving to stage 10 makes every later press take the reminder branch.
        QuestManager.QuestStart = true;
        QuestManager.DahkilQuest = 10;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // Ten seconds on screen for this opener and for the reward; the reminder and the closing
        // line use seven.
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // Example: the player walks away at second 4, so OnTriggerExit clears stayCheck and this
        // branch resets at second 10. If the player stays, leaveCk is set and the box remains
        // until they leave.
        if(!stayCheck)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 5) //Dahkil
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
        dialogueCk = true;
        DialogueNameText.text = "Dahkil";
        DialogueText.text = "If you see my assistant in the graveyard, please help him to safety.";
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(7f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if (!stayCheck)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 5) //Dahkil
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
        dialogueCk = true;
        DialogueNameText.text = "Dahkil";
        DialogueText.text = "You found him? I'm so glad he's okay, thank you! He's a resourceful fellow, he'll be fine as long as the undead no longer hold the graveyard.";
        QuestManager.QuestComplete = true;
        // The unlock happens once. The PlayerPrefs key is saved to disk, the Steam achievement is
        // stored only when SteamManager reports it is initialized, and then the in-memory flag is
        // set so later passes skip this block.
        if(GlobalStats.UnlockDahkil == false)
        {
            PlayerPrefs.SetInt("SaveUnlockDahkil", 1);
            PlayerPrefs.Save();

            if (SteamManager.Initialized)
            {
                SteamUserStats.SetAchievement("NECROSLAYER_UNLOCKDAHKIL");
                SteamUserStats.StoreStats();
            }

            GlobalStats.UnlockDahkil = true;
        }
        // Experience is granted on this visit only, because the move to stage 30 sends every later
        // press to DoTalk4.
        GlobalStats.Experience += 250;
        QuestManager.DahkilQuest = 30;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if (!stayCheck)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 5) //Dahkil
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }
    }

    IEnumerator DoTalk4()
    {
        dialogueCk = true;
        DialogueNameText.text = "Dahkil";
        DialogueText.text = "With the graveyard cleansed, we may be able to return to the church and restore it. Thanks for your help out there.";
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(7f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if (!stayCheck)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 5) //Dahkil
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
