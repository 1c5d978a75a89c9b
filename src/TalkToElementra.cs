/*
 * Runs a timed conversation with Elementra when the player stands in this object's trigger and
 * presses the Action input. OnTriggerStay shows the prompt and arms the press. Action then picks
 * one coroutine from the book quest stage and the shard counts in GlobalInventory. Each coroutine
 * fills the shared dialogue box, plays the greet animation, waits, then closes. Closing is a
 * handshake between the coroutine and OnTriggerExit through stayCheck and leaveCk: the box shuts
 * when the timer ends if the player has left, or when the player leaves if the timer has already
 * ended. Shard hand-ins clear the inventory and saved counts, add experience and request a soft
 * save.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.InputSystem;

public class TalkToElementra : MonoBehaviour
{
    //based on dialog no NOT dialog total
    public int DialogueCharacterNo;

    //other GameObjects or Components
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    public GameObject TheCharacterModel;

    /// <summary>
    /// True while the player is in range and no conversation is running; Action does nothing
    /// without it.
    /// </summary>
    private bool activate;
    /// <summary>
    /// True from the press until the conversation is fully closed; it blocks new presses and keeps
    /// OnTriggerStay from showing the prompt again.
    /// </summary>
    private bool dialogueCk;
    /// <summary>
    /// Set on each physics step the player is inside and cleared on exit; read when a timer ends to
    /// decide who closes the box.
    /// </summary>
    private bool stayCheck;
    /// <summary>
    /// Set when a timer ends with the player still inside, so that OnTriggerExit does the closing
    /// instead.
    /// </summary>
    private bool leaveCk;
    /// <summary>
    /// Set by any shard hand-in and held only on this component; at stage 20 with no shards carried
    /// it chooses between the line before delivery and the thanks line.
    /// </summary>
    private bool shardGiven;

    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        // The input asset is created and the callback added once here; OnEnable and OnDisable only
        // toggle it. Every instance of this script receives every press, so the activate check in
        // Action limits the response to the character in range.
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
        // Both conditions are needed: activate means in range, and dialogueCk false means no talk
        // is running, so pressing again during the wait starts nothing.
        if(activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;

            // Claims the shared dialogue box for this character before any coroutine writes to it.
            DialogueManager.CharacterDialogueNo = DialogueCharacterNo;

            // Stage 0 gives the opening line and stage 10 hands in the book. A stage other than 0,
            // 10 or 20 matches no branch, so the press does nothing and dialogueCk stays false.
            if(QuestManager.BookQuest == 0)
            {
                StartCoroutine(DoTalk0());
                dialogueCk = true;
            }

            else if(QuestManager.BookQuest == 10)
            {
                StartCoroutine(DoTalk1());
                dialogueCk = true;
            }

            else if(QuestManager.BookQuest == 20 && shardGiven == false && GlobalInventory.IceShard == 0 && GlobalInventory.FireShard == 0)
            {
                StartCoroutine(DoTalk2());
                dialogueCk = true;
            }

            else if(QuestManager.BookQuest == 20 && shardGiven == true && GlobalInventory.IceShard == 0 && GlobalInventory.FireShard == 0)
            {
                StartCoroutine(DoTalk3());
                dialogueCk = true;
            }

            else if(QuestManager.BookQuest == 20 && GlobalInventory.FireShard >= 1 && GlobalInventory.IceShard >= 1)
            {
                StartCoroutine(DoTalkFireIce());
                dialogueCk = true;
            }

            else if(QuestManager.BookQuest == 20 && GlobalInventory.IceShard >= 1 && GlobalInventory.FireShard == 0)
            {
                StartCoroutine(DoTalkIce());
                dialogueCk = true;
            }

            else if(QuestManager.BookQuest == 20 && GlobalInventory.FireShard >= 1 && GlobalInventory.IceShard == 0)
            {
                StartCoroutine(DoTalkFire());
                dialogueCk = true;
            }
            

        }
        
    }

    /// <summary>
    /// Runs on every physics step while a collider overlaps; the dialogueCk check keeps the prompt
    /// hidden until the conversation is closed, even if the player never leaves.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Elementra";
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

            // leaveCk is only true when the timer has already ended with the player inside, so
            // this exit ends that conversation. An exit during the timer only clears stayCheck and
            // leaves the closing to the coroutine.
            if(leaveCk == true)
            {
                activate = false;
                dialogueCk = false;
                // Another character may have taken the shared box since, so it is hidden only if
                // the stored number still matches this one.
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
    /// Greeting for stage 0; it changes no quest state, so it repeats until the stage becomes 10.
    /// </summary>
    IEnumerator DoTalk0()
    {
        DialogueNameText.text = "Elementra";
        DialogueText.text = "You came from Mara? Tell me, how is Edward? Crookstaff? Tell them all I said hello.";
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        // The line stays on screen this long; the same close-or-defer steps follow in every talk
        // coroutine.
        yield return new WaitForSeconds(7f);

        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // stayCheck false means the player left during the wait, so the coroutine closes now;
        // otherwise leaveCk hands the close to OnTriggerExit.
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

    IEnumerator DoTalk1()
    {
        DialogueNameText.text = "Elementra";
        DialogueText.text = "From Edward? He could have kept it, but he's kind enough to have it returned. Thank you. I wish I was out there fighting dragons. Have you seen any? Elementals have taken over the undead in some areas and created dangerous abominations.";
        // Hands in the book: the quest item is removed, 200 experience is given and the stage
        // moves to 20, so the next press goes to the stage 20 branches.
        QuestManager.QuestComplete = true;
        GlobalInventory.QuestBook = 0;
        GlobalStats.Experience += 200;
        QuestManager.BookQuest = 20;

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

    IEnumerator DoTalk2()
    {
        DialogueNameText.text = "Elementra";
        DialogueText.text = "There are dragons out there, resurrected by necromancers, corrupted by elements. I can use their elemental magic but I'm stuck here under orders of the wizard council.";
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(7f);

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

    IEnumerator DoTalkIce()
    {
        DialogueNameText.text = "Elementra";
        DialogueText.text = "A raw elemental ice shard! I can use this to harness pure ice magic. Thank you.";
        // Both the in-memory count and the PlayerPrefs key are zeroed, so the shard is gone from
        // the running game and from the saved value.
        GlobalInventory.IceShard = 0;
        PlayerPrefs.SetInt("SaveIceShard", 0);
        GlobalStats.Experience += 250;
        // Marks the delivery so that, once no shards are carried, the next talk gives the thanks
        // line from DoTalk3.
        shardGiven = true;
        // Requests a soft save through the SOFTSAVE flag after the inventory change.
        SOFTSAVE.DoSoftSave = true;
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(7f);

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

    IEnumerator DoTalkFire()
    {
        DialogueNameText.text = "Elementra";
        DialogueText.text = "A raw elemental fire shard! I can use this to harness pure fire magic. Thank you.";
        GlobalInventory.FireShard = 0;
        PlayerPrefs.SetInt("SaveFireShard", 0);
        GlobalStats.Experience += 250;
        shardGiven = true;
        SOFTSAVE.DoSoftSave = true;
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(7f);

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
    /// Both shards at once: each is cleared and 500 experience is given, the same as two single
    /// hand-ins of 250.
    /// </summary>
    IEnumerator DoTalkFireIce()
    {
        DialogueNameText.text = "Elementra";
        DialogueText.text = "Raw elemental shards! I can use these to harness pure fire and ice magic. Thank you.";
        GlobalInventory.IceShard = 0;
        PlayerPrefs.SetInt("SaveIceShard", 0);
        GlobalInventory.FireShard = 0;
        PlayerPrefs.SetInt("SaveFireShard", 0);
        GlobalStats.Experience += 500;
        shardGiven = true;
        SOFTSAVE.DoSoftSave = true;
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(7f);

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
    /// Thanks line, reached only at stage 20 with shardGiven set and no shards carried.
    /// </summary>
    IEnumerator DoTalk3()
    {
        DialogueNameText.text = "Elementra";
        DialogueText.text = "I'll be at my full potential once the wizard council gives us orders to attack, thanks to you.";
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        DialogueBox.SetActive(true);

        yield return new WaitForSeconds(7f);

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
