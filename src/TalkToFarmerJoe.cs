/*
 * Runs a timed conversation with Farmer Joe that follows the Fay Meadows farm quest stage.
 * OnTriggerStay arms activate, and Action picks a coroutine by QuestManager.FayMeadowsFarmQuest.
 * Each coroutine shows the shared dialogue box, waits, then either closes it or leaves the close
 * to OnTriggerExit through leaveCk. Stage 0 starts the quest; stages 20 and 30 end it with a sad
 * or a happy outcome that pays souls and experience; stages 40 and 50 repeat a closing line for
 * the outcome reached. The speaker number 23 marks which character owns the shared box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.InputSystem;

public class TalkToFarmerJoe : MonoBehaviour
{
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    /// <summary>
    /// CatGroup is switched on and TheResurrecter off, both only in DoTalkAlive.
    /// </summary>
    public GameObject CatGroup;
    public GameObject TheResurrecter;
    public GameObject TheCharacterModel;

    /// <summary>
    /// activate arms presses while the player is in range, dialogueCk blocks them during a talk,
    /// stayCheck tracks whether the player is inside, and leaveCk hands the close to OnTriggerExit.
    /// </summary>
    private bool activate;
    private bool dialogueCk;
    private bool stayCheck;
    private bool leaveCk;

    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        // Built once; every instance receives every press, so the activate check in Action limits
        // the response to the character in range.
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += ctx => Action();
    }

    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();

    }

    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    private void Action()
    {
        if(activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;

            // Hard-coded speaker number; the close checks below compare against the same 23, so
            // both must change together.
            DialogueManager.CharacterDialogueNo = 23;

            // Stages are exact matches; a value other than 0, 10, 20, 30, 40 or 50 matches none,
            // so nothing happens and dialogueCk stays false.
            if(QuestManager.FayMeadowsFarmQuest == 0)
            {
                StartCoroutine(DoTalk1());
                dialogueCk = true;
            }

            else if(QuestManager.FayMeadowsFarmQuest == 10)
            {
                StartCoroutine(DoTalk2());
                dialogueCk = true;
            }

            else if(QuestManager.FayMeadowsFarmQuest == 20)
            {
                StartCoroutine(DoTalkDead());
                dialogueCk = true;
            }

            else if(QuestManager.FayMeadowsFarmQuest == 30)
            {
                StartCoroutine(DoTalkAlive());
                dialogueCk = true;
            }

            else if(QuestManager.FayMeadowsFarmQuest == 40)
            {
                StartCoroutine(DoTalkDeadX());
                dialogueCk = true;
            }

            else if(QuestManager.FayMeadowsFarmQuest == 50)
            {
                StartCoroutine(DoTalkAliveX());
                dialogueCk = true;
            }

        }
        
    }

    void OnTriggerStay(Collider other)
    {
        // The dialogueCk check keeps the prompt hidden until the conversation is closed, even
        // while the player stays inside.
        if(other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Farmer Joe";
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

            // True only if the timer ended while the player was inside, so this exit performs the
            // close; an exit during the timer leaves it to the coroutine.
            if(leaveCk == true)
            {
                activate = false;
                dialogueCk = false;
                if(DialogueManager.CharacterDialogueNo == 23)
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
        DialogueNameText.text = "Farmer Joe";
        DialogueText.text = "Lucky for us, not many undead come around the Fay Meadows. Have you seen our cat by chance? She's usually gone for a few days at a time, but it's been weeks. Hopefully she didn't go into that cave to the east.";
        // Starts the quest and moves it to stage 10, so later presses get the reminder line until
        // the stage becomes 20 or 30.
        QuestManager.QuestStart = true;
        QuestManager.FayMeadowsFarmQuest = 10;
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        // A longer wait for the longer opening line; the other lines wait 5 seconds.
        yield return new WaitForSeconds(10f);

        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // The player already left, so close here; otherwise defer to OnTriggerExit.
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 23)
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
        DialogueNameText.text = "Farmer Joe";
        DialogueText.text = "If you see our little farm cat, let me know. She keeps the rodent population down.";
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5f);

        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 23)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }

    }
    IEnumerator DoTalkDead()
    {
        DialogueNameText.text = "Farmer Joe";
        DialogueText.text = "Aww, our poor little kitty... I... Thank you... Let me be alone please.";
        // Sad outcome: the stage moves to 40 so later talks give DoTalkDeadX, the dead cat item is
        // removed, 100 souls and 100 experience are added, and SoulPanel.Collected is raised.
        QuestManager.QuestComplete = true;
        QuestManager.FayMeadowsFarmQuest = 40;
        GlobalInventory.Souls += 100;
        SoulPanel.Collected = true;
        GlobalInventory.DeadCat = false;
        GlobalStats.Experience += 100;

        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5f);

        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 23)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }

    }

    IEnumerator DoTalkAlive()
    {
        DialogueNameText.text = "Farmer Joe";
        DialogueText.text = "You found our little kitty! Thank you! I'm so greatful.";
        QuestManager.QuestComplete = true;
        // Happy outcome: the stage moves to 50, 200 souls and 200 experience are added, the alive
        // cat item is removed, and the cat group is shown in place of TheResurrecter.
        QuestManager.FayMeadowsFarmQuest = 50;
        GlobalInventory.Souls += 200;
        SoulPanel.Collected = true;
        GlobalInventory.AliveCat = false;
        TheResurrecter.SetActive(false);
        CatGroup.SetActive(true);
        GlobalStats.Experience += 200;

        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5f);

        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 23)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }

    }

    IEnumerator DoTalkDeadX()
    {
        DialogueNameText.text = "Farmer Joe";
        // Repeat line at stage 40; no quest state changes.
        DialogueText.text = "Please just leave me alone for a while.";
        
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5f);

        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 23)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }

    }

    IEnumerator DoTalkAliveX()
    {
        DialogueNameText.text = "Farmer Joe";
        // Repeat line at stage 50; no quest state changes.
        DialogueText.text = "I'm so glad our little kitty is okay.";
        
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(5f);

        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 23)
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
