/*
 * Runs the interaction for a quest-giving NPC with three gathering quests, tracked in
 * QuestManager.AlchQuest1-3. OnTriggerStay and OnTriggerExit follow whether the "PlayerArea"
 * collider is inside the NPC's trigger and show or hide the action prompt. Action, bound to the
 * input system's Action button, picks one of six dialogue coroutines from the quest values and the
 * player's ingredients. Each coroutine shows a line in the shared dialogue box for 10 s and then
 * closes it, either at once if the player has left or later in OnTriggerExit. The flags activate,
 * dialogueCk, stayCheck and leaveCk coordinate these callbacks, and the box is closed only while
 * DialogueManager.CharacterDialogueNo still equals this NPC's number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class TalkToAlchemist : MonoBehaviour
{
    /// <summary>
    /// Identifies this NPC in DialogueManager.CharacterDialogueNo; it should differ from other
    /// NPCs' numbers so one NPC does not close a box another has opened.
    /// </summary>
    public int DialogueCharacterNo;

    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;

    /// <summary>
    /// Random pick of 1, 2 or 3 in DoTalk0 that chooses which gathering quest is handed out.
    /// </summary>
    private int randomQuest;

    public GameObject TheCharacterModel;

    /// <summary>
    /// True while the player is in range and no dialogue is running; Action does nothing without
    /// it.
    /// </summary>
    private bool activate;
    /// <summary>
    /// True from the moment a conversation starts until it is closed; it blocks both a new
    /// conversation and the prompt being shown again.
    /// </summary>
    private bool dialogueCk;

    /// <summary>
    /// True while the player is inside the trigger; when a coroutine ends, it decides whether to
    /// close now or wait for the exit.
    /// </summary>
    private bool stayCheck; 
    /// <summary>
    /// Set when a conversation ended while the player was still in range, so OnTriggerExit does the
    /// delayed cleanup.
    /// </summary>
    private bool leaveCk; 
      
    private PlayerInputActions obj_PlayerInputActions;

   

    /// <summary>
    /// Every NPC builds its own PlayerInputActions, so one button press reaches all of them; the
    /// activate check in Action filters it down to the NPC being stood at.
    /// </summary>
    private void Awake() 
    {
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += _ => Action();
    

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
    /// Runs on each press of the Action button. Branches are tested in order and only the first
    /// match runs. Example: AlchQuest1 = 10 with a mushroom in the inventory still gives the
    /// DoTalk1 reminder, because that test comes before the ingredient test. If no branch matches,
    /// nothing starts and dialogueCk stays false.
    /// </summary>
    private void Action()
    {
        if(activate && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = DialogueCharacterNo; 
            // All three at 0 means no quest has been handed out yet, so DoTalk0 assigns one.
            if(QuestManager.AlchQuest1 == 0 && QuestManager.AlchQuest2 == 0 && QuestManager.AlchQuest3 == 0)
            {
                StartCoroutine(DoTalk0());  
                dialogueCk = true;
            }
            else if(QuestManager.AlchQuest1 == 10)
            {
                StartCoroutine(DoTalk1());  
                dialogueCk = true;
            }
            else if(QuestManager.AlchQuest2 == 10)
            {
                StartCoroutine(DoTalk2());  
                dialogueCk = true;
            }
            else if(QuestManager.AlchQuest3 == 10)
            {
                StartCoroutine(DoTalk3());  
                dialogueCk = true;
            }
            else if(GlobalInventory.AlchMushroom >= 1  || GlobalInventory.AlchHerb >= 1  || GlobalInventory.AlchFlower >= 1)
            {
                StartCoroutine(DoTalk4());  
                dialogueCk = true;
            }
            else if(QuestManager.AlchQuest1 > 10  || QuestManager.AlchQuest2 > 10  || QuestManager.AlchQuest3 > 10)
            {
                StartCoroutine(DoTalk5());  
                dialogueCk = true;
            }
        }
        
    }

    /// <summary>
    /// Called every physics step while the player stays inside; the prompt and flags are set again
    /// each step, but only while no conversation runs.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            if(dialogueCk == false)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = "Talk to Dana";
                stayCheck = true;
                activate = true;
            }
        }        

    }

    /// <summary>
    /// Hides the prompt at once. dialogueCk is reset here only if the conversation already finished
    /// while the player stood still (leaveCk); an exit during a conversation leaves the reset to
    /// the coroutine, which then sees stayCheck false.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;

            if(leaveCk == true)
            {
                activate = false;
                dialogueCk = false;
                // Another NPC may have taken the shared box since, so it is hidden only if this
                // NPC still owns it.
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
    /// Hands out one of the three gathering quests at random and sets it to 10, which later presses
    /// read as in progress.
    /// </summary>
    IEnumerator DoTalk0()
    {
        DialogueNameText.text = "Dana";
        // The integer Random.Range excludes 4, so exactly one of the three branches below runs.
        randomQuest = Random.Range(1, 4);
        if(randomQuest == 1)
        {
            DialogueText.text = "Hello there. It's been tough finding ingredients out in the wild with all those undead. If you happen to find yourself in the Sundered Plains, can you gather me a red mushroom?"; 
            QuestManager.AlchQuest1 = 10; 
        }
        if(randomQuest == 2)
        {
            DialogueText.text = "Hello there. It's been tough finding ingredients out in the wild with all those undead. If you happen to find yourself in the Dark Forest, can you gather me a yellow herb?";    
            QuestManager.AlchQuest2 = 10; 
        }
        if(randomQuest == 3)
        {
            DialogueText.text = "Hello there. It's been tough finding ingredients out in the wild with all those undead. If you happen to find yourself in the Hinterlands, can you gather me a blue flower?";
            QuestManager.AlchQuest3 = 10; 
        }
        
        // Sets QuestManager.QuestStart for other code to react to a newly started quest.
        QuestManager.QuestStart = true; 
        
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // The box stays up for 10 s; Greet1 plays during that time and BackToIdle afterwards.
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // If the player walked off during the 10 s, clean up now; otherwise leaveCk tells
        // OnTriggerExit to close the box when they leave.
        if(stayCheck == false)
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

    /// <summary>
    /// Reminder shown while the first quest is at 10; the flow after the wait matches DoTalk0.
    /// </summary>
    IEnumerator DoTalk1()
    {
         DialogueNameText.text = "Dana";
        DialogueText.text = "I won't be going outside the gates anytime soon. If you find any red mushrooms in the Sundered Plains I'll reward you with a special potion.";    
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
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

    /// <summary>
    /// Reminder shown while the second quest is at 10.
    /// </summary>
    IEnumerator DoTalk2()
    {
         DialogueNameText.text = "Dana";
        DialogueText.text = "I won't be going outside the gates anytime soon. If you find any yellow herbs in the Dark Forest I'll reward you with a special potion.";    
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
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

    /// <summary>
    /// Reminder shown while the third quest is at 10.
    /// </summary>
    IEnumerator DoTalk3()
    {
        DialogueNameText.text = "Dana";
        DialogueText.text = "I won't be going outside the gates anytime soon. If you find any blue flowers in the Hinterlands I'll reward you with a special potion.";    
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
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

    /// <summary>
    /// Pays the reward for every ingredient held at once, sets each matching quest to 30 and sets
    /// its count to 0 rather than subtracting 1.
    /// </summary>
    IEnumerator DoTalk4()
    {
        DialogueNameText.text = "Dana";
        DialogueText.text = "Thank you, I hope it wasn't too much trouble. Take this potion, it will bring you back from near death. Good luck out there.";    
        // The three checks are independent, so holding a mushroom and an herb finishes both quests
        // in one talk but still gives one potion and 100 experience.
        if(GlobalInventory.AlchMushroom >= 1)
        {
            GlobalInventory.AlchMushroom = 0;
            QuestManager.AlchQuest1 = 30;
        }
        if(GlobalInventory.AlchHerb >= 1)
        {
            GlobalInventory.AlchHerb = 0;
            QuestManager.AlchQuest2 = 30;
        }
        if(GlobalInventory.AlchFlower >= 1)
        {
            GlobalInventory.AlchFlower = 0;
            QuestManager.AlchQuest3 = 30;
        }
        // The reward does not depend on how many ingredients were turned in: one RevivePotion and
        // 100 experience per talk.
        GlobalInventory.RevivePotion++; 
        GlobalStats.Experience += 100; 
       
        QuestManager.QuestComplete = true;
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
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

    /// <summary>
    /// Closing line once a quest is above 10 and no ingredient is held; it changes no quest state.
    /// </summary>
    IEnumerator DoTalk5()
    {
        DialogueNameText.text = "Dana";
        DialogueText.text = "I hope that potion comes in good use. Be safe out there.";    
        
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if(stayCheck == false)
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
