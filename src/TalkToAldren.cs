/*
 * Runs the interaction for an NPC with a single quest for which the player carries
 * GlobalInventory.BoxofHerbs. Trigger callbacks follow the player's presence and show the prompt,
 * and the Action button starts either the quest turn-in (DoTalkQ) or an ordinary line (DoTalk1).
 * It uses the same activate, dialogueCk, stayCheck and leaveCk flags as the other NPC scripts,
 * with a fixed dialogue-owner number of 4. Turning in completes the quest once, gives 250
 * experience and records a saved unlock plus a Steam achievement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;
using Steamworks;

public class TalkToAldren : MonoBehaviour
{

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

    /// <summary>
    /// Each instance subscribes its own input callback; Action ignores the press unless the player
    /// is in range and no dialogue is running.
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
    /// Carrying the herbs always takes priority and starts the turn-in; otherwise the ordinary line
    /// plays.
    /// </summary>
    private void Action()
    {
        if(activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
            // Fixed owner number 4 for the shared dialogue box; the close checks below compare
            // against the same constant.
            DialogueManager.CharacterDialogueNo = 4; 
            if(GlobalInventory.BoxofHerbs == true)
            {
                StartCoroutine(DoTalkQ());   
                dialogueCk = true;
                return; 
            }
            StartCoroutine(DoTalk1()); 
            dialogueCk = true;
            return; 
        }
        
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            if(dialogueCk == false)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = "Talk to Aldren";
                stayCheck = true;
                activate = true; 
            }
            
        }        

    }

    /// <summary>
    /// Same delayed-close logic as the other NPCs: an immediate reset only if the conversation
    /// already ended while the player stayed in range.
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
                if(DialogueManager.CharacterDialogueNo == 4)
                {
                    DialogueBox.SetActive(false);
                }
                leaveCk = false;
            }
            
            stayCheck = false;
            
        }
    }

    /// <summary>
    /// Line depends on AldrenQuest: 0 before the turn-in, 20 after. For any other value
    /// DialogueText keeps whatever it last showed.
    /// </summary>
    IEnumerator DoTalk1()
    {
        dialogueCk = true;
        DialogueNameText.text = "Aldren";
        if(QuestManager.AldrenQuest == 0)
        {
            DialogueText.text = "Ugh. I've such a headache from all this. I need a break to stay sharp out there.";
        }
        if(QuestManager.AldrenQuest == 20)
        {
            DialogueText.text = "These herbs might just cure my headache. We'll see.";
        }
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
            if(DialogueManager.CharacterDialogueNo == 4)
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
    /// Completes the quest in one go; clearing BoxofHerbs means a second press gives DoTalk1, not
    /// another reward.
    /// </summary>
    IEnumerator DoTalkQ()
    {
        dialogueCk = true;
        DialogueNameText.text = "Aldren";
        DialogueText.text = "Oh boy, healing herbs? I don't know if they'll work... But I guess I don't have any excuses, huh? I guess I'll give it a try."; 
        
        QuestManager.QuestComplete = true; 
        
        // The unlock is saved and reported only the first time, but the experience, quest value
        // and herb removal below happen on every turn-in.
        if(GlobalStats.UnlockAldren == false)
        {
            PlayerPrefs.SetInt("SaveUnlockAldren", 1);     
            PlayerPrefs.Save();     
            if(SteamManager.Initialized) {                  
                SteamUserStats.SetAchievement("NECROSLAYER_UNLOCKALDREN");
                SteamUserStats.StoreStats();
            }
            GlobalStats.UnlockAldren = true;
        }
        GlobalStats.Experience += 250;  
        // 20 makes DoTalk1 show its post-quest line from now on.
        QuestManager.AldrenQuest = 20; 
        GlobalInventory.BoxofHerbs = false;


        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // The turn-in line stays 8 s, longer than the 5 s ordinary line.
        yield return new WaitForSeconds(8f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle"); 
        if(stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if(DialogueManager.CharacterDialogueNo == 4)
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
