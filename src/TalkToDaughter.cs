/*
 * Runs Jennifer's quest conversation with the same trigger, input and timed-coroutine pattern as
 * TalkToDahkil, choosing the coroutine from QuestManager.JenQuest. Stage 0 moves to 10, stage 10
 * repeats a refusal, stage 20 hands over the rewards and moves to 30, and stage 30 repeats a
 * closing line. The reward line and the closing line also vary with
 * CharacterConfig.CharacterInPlay. If the player leaves mid-talk, the coroutine resets itself
 * after its wait; if they stay, leaveCk passes the reset to OnTriggerExit.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using Random = UnityEngine.Random;
using UnityEngine.Animations.Rigging;

public class TalkToDaughter : MonoBehaviour
{
    /// <summary>
    /// Speaker number set in the inspector. It is written to DialogueManager.CharacterDialogueNo
    /// for each talk and compared before the box is hidden, so a box since claimed by another
    /// speaker is left open.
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
    /// Set while the player is in range; Action ignores input unless this is set.
    /// </summary>
    private bool activate;
    /// <summary>
    /// True from the start of a talk until its reset; it blocks new talks and keeps the prompt
    /// hidden.
    /// </summary>
    private bool dialogueCk;
    /// <summary>
    /// Set on each stay step and cleared on exit; the coroutines read it after their wait to choose
    /// who resets.
    /// </summary>
    private bool stayCheck;
    /// <summary>
    /// Set when a talk finished with the player still in range, so that the next exit performs the
    /// reset.
    /// </summary>
    private bool leaveCk;

    private PlayerInputActions obj_PlayerInputActions;

    /// <summary>
    /// Each instance creates its own input actions, so every talk component in the scene receives
    /// the press; activate limits the response to the one in range.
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
    /// Stages other than 0, 10, 20 and 30 start nothing and leave dialogueCk false, so the prompt
    /// keeps showing but a press does nothing.
    /// </summary>
    private void Action()
    {
        if ((activate) && (!dialogueCk))
        { 
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = DialogueCharacterNo; //Jennifer

            if(QuestManager.JenQuest == 0) { StartCoroutine(DoTalk0()); dialogueCk = true; }
            else if(QuestManager.JenQuest == 10) { StartCoroutine(DoTalk1()); dialogueCk = true; }
            else if(QuestManager.JenQuest == 20) { StartCoroutine(DoTalk2()); dialogueCk = true; }
            else if(QuestManager.JenQuest == 30) { StartCoroutine(DoTalk3()); dialogueCk = true; }
        }
    }

    /// <summary>
    /// Does nothing while a talk is active, so the prompt stays hidden; it reappears on the next
    /// physics step after the reset.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "PlayerArea") && (!dialogueCk))
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Jennifer";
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
            
            // Reached only when the talk ended with the player still in range. Walking out
            // mid-talk only clears stayCheck below, and the coroutine resets after its wait.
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

    IEnumerator DoTalk0()
    {
        DialogueNameText.text = "Jennifer";
        DialogueText.text = "We're closed until it's safe. But if the spirits have returned... Maybe my mother is in the graveyard? A haunting yet exciting thought. If you go out there, let me know if you see her."; 
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        QuestManager.QuestStart = true;
        // Moving to 10 means the next talk is the five-second refusal rather than this ten-second
        // opener.
        QuestManager.JenQuest = 10;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // Example: the player leaves 3 seconds in, so OnTriggerExit clears stayCheck, and at 10
        // seconds this branch clears the flags and hides the box if the speaker number is still
        // this one. If the player stays, leaveCk is set and the box remains until they walk out.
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

    IEnumerator DoTalk1()
    {
        DialogueNameText.text = "Jennifer";
        DialogueText.text = "I won't be going out there myself, spirits or not. The undead are too dangerous.";
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if (!stayCheck)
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

    IEnumerator DoTalk2()
    {
        DialogueNameText.text = "Jennifer";
        // These are separate ifs, but they test distinct values, so at most one of them assigns.
        // Values 1 to 9 each have a line: 1, 6 and 8 share one ending, 2, 4 and 7 another, and 3
        // and 9 a third. For any other value, DialogueText keeps whatever text it last held.
        if(CharacterConfig.CharacterInPlay == 1) { DialogueText.text = "You've found her! Wow, I thought this was lost. My father must of buried it with her. She's right... Maybe it's time I find a husband... You're welcome to services here once we reopen."; }
        if(CharacterConfig.CharacterInPlay == 2) { DialogueText.text = "You've found her! Wow, I thought this was lost. My father must of buried it with her. She's right... Maybe it's time I find a husband... What are you looking at? No thanks."; }
        if(CharacterConfig.CharacterInPlay == 3) { DialogueText.text = "You've found her! Wow, I thought this was lost. My father must of buried it with her. She's right... Maybe it's time I find a husband... It's too bad you're not from around here.";}
        if(CharacterConfig.CharacterInPlay == 4) { DialogueText.text = "You've found her! Wow, I thought this was lost. My father must of buried it with her. She's right... Maybe it's time I find a husband... What are you looking at? No thanks.";}
        if(CharacterConfig.CharacterInPlay == 9) { DialogueText.text = "You've found her! Wow, I thought this was lost. My father must of buried it with her. She's right... Maybe it's time I find a husband... It's too bad you're not from around here.";}
        if(CharacterConfig.CharacterInPlay == 5) { DialogueText.text = "You've found her! Wow, I thought this was lost. My father must of buried it with her. She's right... Maybe it's time I find a husband... Do you know any single men ready to settle down?";}
        if(CharacterConfig.CharacterInPlay == 6) { DialogueText.text = "You've found her! Wow, I thought this was lost. My father must of buried it with her. She's right... Maybe it's time I find a husband... You're welcome to services here once we reopen.";}
        if(CharacterConfig.CharacterInPlay == 7) { DialogueText.text = "You've found her! Wow, I thought this was lost. My father must of buried it with her. She's right... Maybe it's time I find a husband... What are you looking at? No thanks."; }
        if(CharacterConfig.CharacterInPlay == 8) { DialogueText.text = "You've found her! Wow, I thought this was lost. My father must of buried it with her. She's right... Maybe it's time I find a husband... You're welcome to services here once we reopen.";}
        // The rewards and the move to 30 happen on this visit only, because the next press goes to
        // DoTalk3, which gives nothing. Example: a player holding 400 souls leaves with 500 souls
        // and 100 more experience, and the necklace flag in GlobalInventory is cleared.
        dialogueCk = true;
        QuestManager.QuestComplete = true;
        QuestManager.JenQuest = 30;
        GlobalInventory.FamilyNecklace = false;
        GlobalStats.Experience += 100;
        GlobalInventory.Souls += 100;
        SoulPanel.Collected = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10f);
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

    IEnumerator DoTalk3()
    {
        DialogueNameText.text = "Jennifer";
        // Uses the same per-character grouping as the reward line, minus its shared opening, and
        // repeats on every visit at stage 30. No quest state changes here.
        if(CharacterConfig.CharacterInPlay == 1) { DialogueText.text = "You're welcome to services here once we reopen."; }
        if(CharacterConfig.CharacterInPlay == 2) { DialogueText.text = "Thank you for your help. But we're closed until this is all over."; }
        if(CharacterConfig.CharacterInPlay == 3) { DialogueText.text = "It's too bad you're not from around here."; }
        if(CharacterConfig.CharacterInPlay == 4) { DialogueText.text = "Thank you for your help. But we're closed until this is all over."; }
        if(CharacterConfig.CharacterInPlay == 9) { DialogueText.text = "It's too bad you're not from around here."; }
        if(CharacterConfig.CharacterInPlay == 5) { DialogueText.text = "Do you know any single men ready to settle down?"; }
        if(CharacterConfig.CharacterInPlay == 6) { DialogueText.text = "You're welcome to services here once we reopen."; }
        if(CharacterConfig.CharacterInPlay == 7) { DialogueText.text = "Thank you for your help. But we're closed until this is all over."; }
        if(CharacterConfig.CharacterInPlay == 8) { DialogueText.text = "You're welcome to services here once we reopen."; }
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // Five seconds on screen, against ten for the opener and the reward.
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
