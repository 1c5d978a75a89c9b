/*
 * Runs a menu-style talk with the Nereid for QuestManager.SSCQuest, where the player reads panels
 * and presses buttons instead of watching a timed line. Action opens one stage panel per SSCQuest
 * value through a DoTalk coroutine, which unlocks the cursor and turns off camera look and
 * movement. A second press of the action, or ButtonEnd, closes the box and runs DoFarewell1 to
 * give control back. ButtonT1 advances the quest from 0 to 10 or opens a topic at stage 30.
 * Rewards are not paid when a stage opens; they are queued in DoExpPackage and paid in
 * DoFarewell1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class TalkToGhostWiz2 : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public GameObject RegularCross;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public GameObject Compass;
    public GameObject TheCharacterModel;
    public GameObject SmallChatBox;
    public GameObject Dialogue0;
    public GameObject Dialogue10;
    public GameObject Dialogue20;
    public GameObject Dialogue30;
    public GameObject DialogueTopic1;
    public GameObject DialogueTopic2;
    public GameObject TalkButton;
    public GameObject TeleportPad;

    /// <summary>
    /// Reward queue: 1 means the quest-start flag is owed and 3 means the completion reward is
    /// owed. 2 and 4 mark each one as paid, so DoFarewell1 does nothing more for them.
    /// </summary>
    int DoExpPackage;
    bool activate;
    bool dialogueCk;

    public AudioSource UIAccept;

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

    private void Start()
    {
        // Replaces any inspector references with the objects tagged PlayerMaster and CameraRoot,
        // whose PlayerMovement and SmoothLook components the talks turn off and on.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
    }

    void Action()
    {
        if (activate && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = 35;
            SmallChatBox.SetActive(false);
            if (QuestManager.SSCQuest == 0)
            {
                // Example: at SSCQuest 0, DoTalk0 shows Dialogue0 and the talk button. ButtonT1
                // then sets SSCQuest to 10 and DoExpPackage to 1, and ending the talk sets
                // QuestStart and moves DoExpPackage to 2.
                StartCoroutine(DoTalk0());
                dialogueCk = true;
                return;
            }
            if (QuestManager.SSCQuest == 10)
            {
                StartCoroutine(DoTalk1());
                dialogueCk = true;
                return;
            }
            if (QuestManager.SSCQuest == 20)
            {
                StartCoroutine(DoTalk2());
                dialogueCk = true;
                return;
            }
            if (QuestManager.SSCQuest == 30)
            {
                StartCoroutine(DoTalk3());
                dialogueCk = true;
                return;
            }
        }

        // Each successful start returns above, so the press that opens a talk never closes it. The
        // next press, with dialogueCk still true, ends the talk through ButtonEnd.
        if (dialogueCk == true)
        {
            ButtonEnd();
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && !dialogueCk)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Nereid";
            activate = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            // Leaving the trigger only hides the prompt and does not end a talk; only ButtonEnd
            // closes one.
            activate = false;
        }
    }
    public void ButtonEnd()
    {
        UIAccept.Play();
        Cursor.visible = (false);
        Cursor.lockState = (CursorLockMode.Locked);
        // Clearing dialogueCk lets OnTriggerStay show the prompt again and lets the next press
        // start a new talk.
        dialogueCk = false;
        DialogueBox.SetActive(false);
        StartCoroutine(DoFarewell1());
    }
    public void ButtonT1()
    {
        UIAccept.Play();
        StartCoroutine(DoT1Button());
    }
    IEnumerator DoTalk0()
    {
        RegularCross.SetActive(false);
        this.Compass.SetActive(false);
        Dialogue0.SetActive(true);
        // The talk button is shown only at stages 0 and 30, the two stages where DoT1Button has
        // something to open.
        TalkButton.SetActive(true);
        Cursor.visible = (true);
        Cursor.lockState = (CursorLockMode.None);
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        // Only the animation returns to idle after ten seconds; the panels stay open and control
        // stays off until the talk is ended.
        yield return new WaitForSeconds(10);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
    }

    IEnumerator DoTalk1()
    {
        RegularCross.SetActive(false);
        this.Compass.SetActive(false);
        Dialogue10.SetActive(true);
        TalkButton.SetActive(false);
        Cursor.visible = (true);
        Cursor.lockState = (CursorLockMode.None);
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
    }
    IEnumerator DoTalk2()
    {
        RegularCross.SetActive(false);
        this.Compass.SetActive(false);
        Dialogue20.SetActive(true);
        TalkButton.SetActive(false);
        Cursor.visible = (true);
        Cursor.lockState = (CursorLockMode.None);
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        // SSCQuest moves to 30 as soon as this stage opens. DoExpPackage 3 defers the 500
        // experience and 500 souls to DoFarewell1, which pays them when the talk is closed.
        QuestManager.SSCQuest = 30;
        DoExpPackage = 3;
        GlobalInventory.MemoryShard = false;
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
    }

    IEnumerator DoTalk3()
    {
        RegularCross.SetActive(false);
        this.Compass.SetActive(false);
        Dialogue30.SetActive(true);
        TalkButton.SetActive(true);
        Cursor.visible = (true);
        Cursor.lockState = (CursorLockMode.None);
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
    }

    IEnumerator DoFarewell1()
    {
        RegularCross.SetActive(true);
        this.Compass.SetActive(true);
        Dialogue0.SetActive(false);
        Dialogue10.SetActive(false);
        Dialogue20.SetActive(false);
        Dialogue30.SetActive(false);
        TalkButton.SetActive(false);
        DialogueTopic1.SetActive(false);
        DialogueTopic2.SetActive(false);
        yield return new WaitForSeconds(0.02f);
        if (DoExpPackage == 1)
        {
            QuestManager.QuestStart = true;
            DoExpPackage = 2;
        }
        // After payment the value becomes 2 or 4, which matches neither check, so later farewells
        // pay nothing.
        if (DoExpPackage == 3)
        {
            QuestManager.QuestComplete = true;
            GlobalStats.Experience += 500;
            GlobalInventory.Souls += 500;
            SoulPanel.Collected = true;
            DoExpPackage = 4;
        }
        UpgradeMenu.SoulStoneActive = false;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
    }

    IEnumerator DoT1Button()
    {
        Dialogue0.SetActive(false);
        Dialogue10.SetActive(false);
        Dialogue20.SetActive(false);
        Dialogue30.SetActive(false);
        // Stage 0 rewrites SSCQuest to 10 before the second check runs, so one press cannot also
        // open the stage-30 topic.
        if (QuestManager.SSCQuest == 0)
        {
            DoExpPackage = 1;
            QuestManager.SSCQuest = 10;
            TeleportPad.SetActive(true);
            DialogueTopic1.SetActive(true);
        }
        if (QuestManager.SSCQuest == 30)
        {
            DialogueTopic2.SetActive(true);
        }
        TalkButton.SetActive(false);

        yield return new WaitForSeconds(0.01f);
    }
}
