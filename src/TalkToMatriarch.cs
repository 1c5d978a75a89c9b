/*
 * Runs a menu-style conversation with an NPC whose panel and rewards depend on
 * QuestManager.DarkElfQuest1. Pressing Action in range picks one of the DoTalk coroutines. Each
 * one freezes the player's look and movement, frees the cursor and shows one dialogue panel; some
 * also advance the quest and stage a reward in the static DoExpPackage. Pressing Action again
 * during the talk, or calling ButtonEnd, locks the cursor and starts DoFarewell1. DoFarewell1
 * hides every panel, pays the staged reward once and gives control back to the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.InputSystem;
using EFPController;

public class TalkToMatriarch : MonoBehaviour
{
    public bool UpstairsDialogue;
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public GameObject RegularCross;
    [Header("Action Display")]
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    [Header("Dialogue Display:")]
    public GameObject DialogueBox;
    public GameObject Compass;
    public GameObject TheCharacterModel;
    public GameObject SmallChatBox;
    public GameObject Dialogue0;
    public GameObject Dialogue10;
    public GameObject Dialogue20;
    public GameObject Dialogue20f;
    public GameObject Dialogue30;
    public GameObject Dialogue40;
    public GameObject Dialogue50;
    /// <summary>
    /// Because this field is static, one staged reward is shared by every instance. The odd values
    /// 1, 3, 5 and 7 mark a reward waiting for DoFarewell1, and paying it moves the value to the
    /// next even number.
    /// </summary>
    public static int DoExpPackage = 0;
    public AudioSource UIAccept;

    private bool activate = false;
    private bool dialogueCk = false;

    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += i => Action();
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
        // Looks up the player and camera by tag, replacing any inspector values. Both tags must
        // exist in the scene, because the talks call GetComponent on the results.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
    }
    void Action()
    {
        if (activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = 36;
            SmallChatBox.SetActive(false);
            // Each quest value maps to one panel, and at 20 the dragon flag chooses between
            // DoTalk2 and DoTalk2f. A value not listed here, such as 60, starts nothing.
            if (QuestManager.DarkElfQuest1 == 0)
            {
                StartCoroutine(DoTalk0());
                dialogueCk = true;
            }
            else if (QuestManager.DarkElfQuest1 == 10)
            {
                StartCoroutine(DoTalk1());
                dialogueCk = true;
            }
            else if (QuestManager.DarkElfQuest1 == 20 && SunderedManager.FireDragonDefeated == 0)
            {
                StartCoroutine(DoTalk2());
                dialogueCk = true;
            }
            else if (QuestManager.DarkElfQuest1 == 20 && SunderedManager.FireDragonDefeated == 1)
            {
                StartCoroutine(DoTalk2f());
                dialogueCk = true;
            }
            else if (QuestManager.DarkElfQuest1 == 30)
            {
                StartCoroutine(DoTalk3());
                dialogueCk = true;
            }
            else if (QuestManager.DarkElfQuest1 == 40)
            {
                StartCoroutine(DoTalk4());
                dialogueCk = true;
            }
            else if (QuestManager.DarkElfQuest1 == 50)
            {
                StartCoroutine(DoTalk5());
                dialogueCk = true;
            }
        }
        else if (dialogueCk == true)
        {
            ButtonEnd();
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Matriarch Xur'Ri";
            activate = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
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
        Compass.SetActive(false);
        Dialogue0.SetActive(true);
        Cursor.visible = true;
        DoExpPackage = 7;
        // The quest moves from 0 to 10 with reward 7 staged, so the farewell only raises
        // QuestStart. A later talk at 10 shows Dialogue10 and stages nothing.
        QuestManager.DarkElfQuest1 = 10;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
        ThePlayer.GetComponent<PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        // The prompt is hidden after one short wait. By then dialogueCk is true, so OnTriggerStay
        // does not show it again, and nothing follows the closing ten-second wait.
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
    }

    IEnumerator DoTalk1()
    {
        RegularCross.SetActive(false);
        Compass.SetActive(false);
        Dialogue10.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
        ThePlayer.GetComponent<PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
    }

    IEnumerator DoTalk2()
    {
        RegularCross.SetActive(false);
        Compass.SetActive(false);
        Dialogue20.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
        ThePlayer.GetComponent<PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        // Reward 1 gives 500 experience and a quest update at farewell, and the quest moves to 30.
        DoExpPackage = 1;
        QuestManager.DarkElfQuest1 = 30;
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
    }

    IEnumerator DoTalk2f()
    {
        RegularCross.SetActive(false);
        Compass.SetActive(false);
        Dialogue20f.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
        ThePlayer.GetComponent<PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        // With the dragon already defeated, the quest skips straight to 50 and stages reward 3,
        // worth 1000 experience.
        DoExpPackage = 3;
        QuestManager.DarkElfQuest1 = 50;
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
    }

    IEnumerator DoTalk3()
    {
        RegularCross.SetActive(false);
        Compass.SetActive(false);
        Dialogue30.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
        ThePlayer.GetComponent<PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
    }

    IEnumerator DoTalk4()
    {
        RegularCross.SetActive(false);
        Compass.SetActive(false);
        Dialogue40.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
        ThePlayer.GetComponent<PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        // Reward 5 pays 500 and marks the quest complete. The quest moves to 50, where DoTalk5
        // shows its panel without a further reward.
        DoExpPackage = 5;
        QuestManager.DarkElfQuest1 = 50;
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
    }

    IEnumerator DoTalk5()
    {
        RegularCross.SetActive(false);
        Compass.SetActive(false);
        Dialogue50.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
        ThePlayer.GetComponent<PlayerMovement>().enabled = false;
        DialogueBox.SetActive(true);
        activate = false;
        UpgradeMenu.SoulStoneActive = true;
        yield return new WaitForSeconds(0.02f);
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return new WaitForSeconds(10);
    }

    IEnumerator DoFarewell1()
    {
        RegularCross.SetActive(true);
        Compass.SetActive(true);
        Dialogue0.SetActive(false);
        Dialogue10.SetActive(false);
        Dialogue20.SetActive(false);
        Dialogue20f.SetActive(false);
        Dialogue30.SetActive(false);
        Dialogue40.SetActive(false);
        Dialogue50.SetActive(false);
        // Rewards are paid after a short wait, once the panels are hidden. Each branch moves
        // DoExpPackage to an even value that matches none of the later checks, so one farewell
        // pays at most one reward and a repeat farewell pays nothing. For example, 3 adds 1000
        // experience and becomes 4.
        yield return new WaitForSeconds(0.02f);
        if (DoExpPackage == 1)
        {
            GlobalStats.Experience = GlobalStats.Experience + 500;
            QuestManager.QuestUpdate = true;
            DoExpPackage = 2;
        }
        if (DoExpPackage == 3)
        {
            GlobalStats.Experience = GlobalStats.Experience + 1000;
            QuestManager.QuestComplete = true;
            DoExpPackage = 4;
        }
        if (DoExpPackage == 5)
        {
            GlobalStats.Experience = GlobalStats.Experience + 500;
            QuestManager.QuestComplete = true;
            DoExpPackage = 6;
        }
        if (DoExpPackage == 7)
        {
            QuestManager.QuestStart = true;
            DoExpPackage = 8;
        }
        // Undoes the DoTalk setup; the cursor was already locked in ButtonEnd.
        UpgradeMenu.SoulStoneActive = false;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
        ThePlayer.GetComponent<PlayerMovement>().enabled = true;
    }

    /// <summary>
    /// Hides Dialogue0, 10, 20 and 30 but leaves dialogueCk, the cursor and the player's controls
    /// unchanged, so the conversation stays open afterwards.
    /// </summary>
    IEnumerator DoT1Button()
    {
        Dialogue0.SetActive(false);
        Dialogue10.SetActive(false);
        Dialogue20.SetActive(false);
        Dialogue30.SetActive(false);
        yield return new WaitForSeconds(0.01f);
       
    }

}
