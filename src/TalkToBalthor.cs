/*
 * Runs a walk-up conversation with Balthor. While the player's area collider stays in the trigger,
 * a prompt shows, and the action input starts one of five timed talks chosen by
 * QuestManager.MainQuest and BalthorQuest. Each talk fills the shared dialogue box and holds it
 * for five seconds. It then either closes the box or, if the player is still inside, sets leaveCk
 * so OnTriggerExit closes it later. dialogueCk blocks a second talk and the prompt while one is
 * open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Steamworks;


public class TalkToBalthor : MonoBehaviour
{
    public GameObject ExtraCross;

    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;

    /// <summary>
    /// Set by OnTriggerStay and cleared on exit; Action only starts a talk while this is true.
    /// </summary>
    bool activate;
    /// <summary>
    /// True from the start of a talk until it closes; while set, OnTriggerStay stops re-showing the
    /// prompt and Action ignores presses.
    /// </summary>
    bool dialogueCk;
    /// <summary>
    /// True from the last OnTriggerStay until OnTriggerExit. Stay is skipped during a talk, so this
    /// means "not left since the talk began".
    /// </summary>
    bool stayCheck;
    /// <summary>
    /// Set when a talk times out with the player still inside, handing the close to OnTriggerExit.
    /// </summary>
    bool leaveCk;

    private PlayerInputActions obj_PlayerInputActions;


    void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();

        obj_PlayerInputActions.Actions.Enable();
        // Fires on every press of the action, wherever the player is; Action filters by activate
        // and dialogueCk.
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

            // Claims the shared dialogue box for Balthor. The close paths hide the box only while
            // this is still 2, so a box another speaker took over (Dalrevio sets 8, Crookstaff 9)
            // stays open.
            DialogueManager.CharacterDialogueNo = 2;

            // Before MainQuest reaches 10, only the greeting plays. From 10 on, BalthorQuest picks
            // the talk: 0 gives the quest, 10 and 20 give progress lines, 30 completes it, and 40
            // returns to the greeting. Any other value starts nothing and leaves dialogueCk false.
            if(QuestManager.MainQuest >= 10)
            {
                if(QuestManager.BalthorQuest == 0)
                {
                    StartCoroutine(DoTalk1());
                    dialogueCk = true;
                }
                else if(QuestManager.BalthorQuest == 10)
                {
                    StartCoroutine(DoTalk2());
                    dialogueCk = true;
                }
                else if(QuestManager.BalthorQuest == 20)
                {
                    StartCoroutine(DoTalk3());
                    dialogueCk = true;
                }
                else if(QuestManager.BalthorQuest == 30)
                {
                    StartCoroutine(DoTalk4());
                    dialogueCk = true;
                }
                else if(QuestManager.BalthorQuest == 40)
                {
                    StartCoroutine(DoTalk0());
                    dialogueCk = true;
                }
            }
            else
            {
                StartCoroutine(DoTalk0());
                dialogueCk = true;
            }
        }
    }
    






    /// <summary>
    /// Runs each physics step while a collider overlaps. The PlayerArea tag limits it to the
    /// player, and skipping it during a talk keeps the prompt hidden.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Balthor";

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

            // A talk that ended with the player inside left the box open. Leaving now closes it
            // and clears dialogueCk so Balthor can be spoken to again.
            if(leaveCk == true)
            {
                activate = false;
                dialogueCk = false;

                if(DialogueManager.CharacterDialogueNo == 2)
                {
                    DialogueBox.SetActive(false);
                }
                
                leaveCk = false;
            }

            stayCheck = false;
        }
    }





    /// <summary>
    /// Greeting with no quest change. Example: the player walks off after 3 seconds, so
    /// OnTriggerExit only hides the prompt (leaveCk false); at 5 seconds stayCheck is false and the
    /// box closes here.
    /// </summary>
    IEnumerator DoTalk0()
    {
        DialogueNameText.text = "Balthor";
        DialogueText.text = "Need any fine crafted metals? I'm here if you need anything.";

        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5.0f);

        // After the wait: if the player has left, close now; otherwise defer to OnTriggerExit
        // through leaveCk.
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;

            if(DialogueManager.CharacterDialogueNo == 2)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }
    }



    /// <summary>
    /// Gives the quest. BalthorQuest moves from 0 to 10 at once, so the next talk routes to
    /// DoTalk2.
    /// </summary>
    IEnumerator DoTalk1()
    {
        DialogueNameText.text = "Balthor";
        DialogueText.text = "We were supposed to get a delivery from the north. I don't know if he's coming, but make the old road safe for him if you get a chance, will ya?";

        QuestManager.QuestStart = true;
        QuestManager.BalthorQuest = 10;

        dialogueCk = true;

        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5.0f);

        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;

            if(DialogueManager.CharacterDialogueNo == 2)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }
    }



    /// <summary>
    /// Reminder line with no state change. This class never moves BalthorQuest off 10, so the line
    /// repeats until something else changes it.
    /// </summary>
    IEnumerator DoTalk2()
    {
        DialogueNameText.text = "Balthor";
        DialogueText.text = "Clearing out the old road will ensure safe delivery to Mara.";

        dialogueCk = true;

        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5.0f);

        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;

            if(DialogueManager.CharacterDialogueNo == 2)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }
    }



    /// <summary>
    /// Progress line at BalthorQuest 20; it also leaves quest state unchanged.
    /// </summary>
    IEnumerator DoTalk3()
    {
        DialogueNameText.text = "Balthor";
        DialogueText.text = "You cleared out the old road? Keep an eye out for a merchant from the north, and let me know if he gets here.";

        dialogueCk = true;

        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5.0f);

        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;

            if(DialogueManager.CharacterDialogueNo == 2)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }
    }



    /// <summary>
    /// Completes the quest. BalthorQuest becomes 40, so later talks route to DoTalk0, and the 250
    /// experience is granted on this one pass.
    /// </summary>
    IEnumerator DoTalk4()
    {
        DialogueNameText.text = "Balthor";
        DialogueText.text = "He made it? Great work. I'll be able to forge more arms and armor soon.";

        QuestManager.QuestComplete = true;

        QuestManager.BalthorQuest = 40;

        // The unlock is saved once. The PlayerPrefs key is written and flushed, and the
        // achievement is set and stored only when the Steam API is initialized. The GlobalStats
        // flag then stops repeats.
        if(GlobalStats.UnlockBalthor == false)
        {
            PlayerPrefs.SetInt("SaveUnlockBalthor", 1);
            PlayerPrefs.Save();
            if(SteamManager.Initialized)
			{
 				SteamUserStats.SetAchievement("NECROSLAYER_UNLOCKBALTHOR");
				SteamUserStats.StoreStats();
 			}
            GlobalStats.UnlockBalthor = true;
        }

        GlobalStats.Experience += 250;

        dialogueCk = true;

        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5.0f);

        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;

            if(DialogueManager.CharacterDialogueNo == 2)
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
