/*
 * Opens a menu-style conversation with Ghilt that frees the cursor and stops player look and
 * movement. On a visit before story point 40, it also lifts the curse and grants evil magic
 * protection. Action toggles: a press in range with no conversation open runs DoTalk1, and a press
 * while one is open calls ButtonEnd, which UI buttons can also call. DoTalk1 records which outcome
 * applies in three flags. DoFarewell1 then restores control and plays the matching message, with a
 * Steam achievement when protection is newly granted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;
using TMPro;
using UnityEngine.InputSystem;
using Steamworks;

public class TalkToGhilt : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public GameObject RegularCross;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public GameObject Compass;
    public GameObject Dialogue1;
    public GameObject Dialogue2;
    public GameObject Dialogue3;
    public GameObject TheTopic1Button;
    public GameObject TheTopic2Button;
    public AudioSource UIAccept;

    private bool activate;
    private bool dialogueCk;
    /// <summary>
    /// Set in DoTalk1 from the state before it is changed, and consumed in DoFarewell1: doCureCurse
    /// for cursed and unprotected, doCureCurseOnly for cursed and already protected,
    /// doOnlyProtection for uncursed and unprotected. Protected and uncursed sets none.
    /// </summary>
    private bool doCureCurse;
    private bool doCureCurseOnly;
    private bool doOnlyProtection;
    public GameObject CurseRemoveMessage;
    public GameObject ProtectionMessage;
    public GameObject BothMessage;
    public AudioSource CurseHeal;

    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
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

    void Start()
    {
        // Player and camera are found by tag at start, replacing any inspector value; DoTalk1 and
        // DoFarewell1 disable and re-enable components on them.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
    }

    private void Action()
    {
        // WeaponFindRoll.InWeaponRoll must also be false, so a press during that roll starts
        // nothing.
        if(activate == true && dialogueCk == false && WeaponFindRoll.InWeaponRoll == false)
        {
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = 9;
            StartCoroutine(DoTalk1());
        }

        else if(dialogueCk == true)
        {
            // With a conversation open, the same button closes it, whether or not the player is
            // still in range.
            ButtonEnd();
        }

        
        
    }

    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Ghilt";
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
        }

    }

    public void ButtonEnd()
    {
        UIAccept.Play();
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // Cleared at once, so OnTriggerStay can show the prompt again while DoFarewell1 is still
        // restoring control.
        dialogueCk = false;
        DialogueBox.SetActive(false);
        StartCoroutine(DoFarewell1());
        
    }

    public void ButtonTopic1()
    {
        UIAccept.Play();
        StartCoroutine(DoT1Button());
        
    }

    IEnumerator DoTalk1()
    {

        RegularCross.SetActive(false);
        Compass.SetActive(false);

        // Checked before the blocks below move StoryPoint to 40, so a first visit below 30 shows
        // only Dialogue1 and not Dialogue3 as well. Above 30 no state changes and no message flag
        // is set.
        if(DialogueManager.StoryPoint > 30)
        {
            Dialogue3.SetActive(true);
        }

        // Below 30 and at exactly 30 the effects match and only the panel differs. Example:
        // TheCurse 3 with no protection sets doCureCurse, then the curse is cleared, protection is
        // granted, and both the story point and the main quest move to 40.
        if(DialogueManager.StoryPoint < 30)
        {
            Dialogue1.SetActive(true);
            if(GlobalStats.EvilMagicProtection == false)
            {
                if(GlobalStats.TheCurse > 0)
                {
                    doCureCurse = true;
                }
                else
                {
                    doOnlyProtection = true;
                }
            }
            else
            {
                if(GlobalStats.TheCurse > 0)
                {
                    doCureCurseOnly = true;
                }
            }
            GlobalStats.TheCurse = 0;
            GlobalStats.EvilMagicProtection = true;

            QuestManager.MainQuest = 40;
            DialogueManager.StoryPoint = 40;

        }

        // Evaluated after the block above; if that block ran, StoryPoint is now 40 and this one is
        // skipped.
        if(DialogueManager.StoryPoint == 30)
        {
            Dialogue2.SetActive(true);
            if(GlobalStats.EvilMagicProtection == false)
            {
                if(GlobalStats.TheCurse > 0)
                {
                    doCureCurse = true;
                }
                else
                {
                    doOnlyProtection = true;
                }
            }
            else
            {
                if(GlobalStats.TheCurse > 0)
                {
                    doCureCurseOnly = true;
                }
            }
            GlobalStats.TheCurse = 0;
            GlobalStats.EvilMagicProtection = true;
            QuestManager.MainQuest = 40;
            DialogueManager.StoryPoint = 40;

        }

        // The cursor is freed and look and movement are disabled so the dialogue buttons can be
        // used; DoFarewell1 reverses each step.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        activate = false;
        UpgradeMenu.SoulStoneActive = true;

        // activate is already false, so a press during this short wait matches neither branch of
        // Action; dialogueCk only turns true after it.
        yield return new WaitForSeconds(0.02f);

        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

    }

    IEnumerator DoFarewell1()
    {
        RegularCross.SetActive(true);
        Compass.SetActive(true);
        Dialogue1.SetActive(false);
        Dialogue2.SetActive(false);
        Dialogue3.SetActive(false);
        TheTopic1Button.SetActive(false);
        TheTopic2Button.SetActive(false);

        yield return new WaitForSeconds(0.02f);

        // Cleared one short wait after the panels close.
        UpgradeMenu.SoulStoneActive = false;

        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;

        // Set on every farewell, whatever the story point.
        NorthRoadManager.StormholdBackExit = true;

        // Each flag starts its message and is then cleared, so a message plays once per
        // conversation.
        if(doCureCurse == true)
        {
            StartCoroutine(DoBothEvent());
            doCureCurse = false;
        }

        if(doCureCurseOnly == true)
        {
            StartCoroutine(DoRemoveCurseEvent());
            doCureCurseOnly = false;
        }

        if(doOnlyProtection == true)
        {
            StartCoroutine(DoProectionEvent());
            doOnlyProtection = false;
        }
    }

    /// <summary>
    /// Hides all three panels and the first topic button; the second topic button is left as it is.
    /// </summary>
    IEnumerator DoT1Button()
    {
        Dialogue1.SetActive(false);
        Dialogue2.SetActive(false);
        Dialogue3.SetActive(false);
        TheTopic1Button.SetActive(false);
        yield return new WaitForSeconds(0.01f);
    }

    IEnumerator DoRemoveCurseEvent()
    {
        CurseRemoveMessage.SetActive(true);
        CurseRemoveMessage.GetComponent<Animation>().Play("CursedMessageRuins");
        CurseHeal.Play();
        yield return new WaitForSeconds(7f);

        CurseRemoveMessage.SetActive(true);

    }

    IEnumerator DoProectionEvent()
    {
        // Steam calls run only when SteamManager reports it is initialized; StoreStats follows
        // SetAchievement to submit the unlock.
        if(SteamManager.Initialized)
        {
            Steamworks.SteamUserStats.SetAchievement("NECROSLAYER_REDMAGIC");
            Steamworks.SteamUserStats.StoreStats();
        }
        ProtectionMessage.SetActive(true);
        ProtectionMessage.GetComponent<Animation>().Play("CursedMessageRuins");
        CurseHeal.Play();
        yield return new WaitForSeconds(7f);

        ProtectionMessage.SetActive(true);

    }

     IEnumerator DoBothEvent()
    {
        if(SteamManager.Initialized)
        {
            Steamworks.SteamUserStats.SetAchievement("NECROSLAYER_REDMAGIC");
            Steamworks.SteamUserStats.StoreStats();
        }
        BothMessage.SetActive(true);
        BothMessage.GetComponent<Animation>().Play("CursedMessageRuins");
        CurseHeal.Play();
        yield return new WaitForSeconds(7f);

        BothMessage.SetActive(true);

    }

}
