/*
 * Opens Crookstaff's conversation panel. A press inside the trigger shows the dialogue object for
 * the current DialogueManager.StoryPoint, frees the cursor and freezes player look and movement.
 * Each talk also sets QuestManager.MainQuest to the stage's value and records in the static
 * DoPostAlert whether a quest-update alert is owed. A second press, or the end button, runs
 * DoFarewell1. It raises that alert, hides every dialogue object and gives control back after a
 * short delay. The DI and Necropolis buttons swap the stage-20 and stage-40 text for an alternate
 * page.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;


public class TalkToCrookstaff : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public GameObject RegularCross;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public GameObject Compass;
    public GameObject SmallChatBox;

    public GameObject TutorialArrow;

    /// <summary>
    /// Shown for seven seconds after the first-ever talk; Update hides it sooner once the journal
    /// menu opens.
    /// </summary>
    public GameObject TutorialJournal;
    bool JournalCk;

    /// <summary>
    /// One panel per story stage (0, 10, 20, 30, 40), plus the alternate pages the DI and
    /// Necropolis buttons switch to.
    /// </summary>
    public GameObject Dialogue0;
    public GameObject Dialogue10;
    public GameObject Dialogue20;
    public GameObject Dialogue20DI;
    public GameObject Dialogue30;
    public GameObject Dialogue40;
    public GameObject Dialogue40Necropolis;

    public GameObject TheDIButton;
    public GameObject TheNecropolisButton;

    public AudioSource UIAccept;

    bool activate;
    bool dialogueCk;
    /// <summary>
    /// Static, so it is shared by every instance. 1 means the first talk owes an alert plus the
    /// journal tutorial, and 3 means a later stage owes an alert. DoFarewell1 moves these to 2 and
    /// 4 once delivered.
    /// </summary>
    public static int DoPostAlert;

    private PlayerInputActions obj_PlayerInputActions;


    void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();

        obj_PlayerInputActions.Actions.Enable();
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


    void Start()
    {
        // Found by tag at Start, overwriting any Inspector value; talks need both to disable look
        // and movement.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
    }


    void Update()
    {
        // Polled each frame while the tutorial is up, so opening the journal dismisses it before
        // its timer.
        if(JournalCk == true)
        {
            if(JournalMenu.JournalMenuActive == true)
            {
                TutorialJournal.SetActive(false);
                JournalCk = false;
            }
        }
    }






    //START
    void Action()
    {
        // The first press starts a talk, and any press while one is open closes it. In the
        // 0.02-second gap before dialogueCk turns true, activate is already false, so a press then
        // does nothing.
        if(activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;

            DialogueManager.CharacterDialogueNo = 9;
            SmallChatBox.SetActive(false);

            StartCoroutine(DoTalk1());
        }
        else if(dialogueCk == true)
        {
            ButtonEnd();
        }
    }






    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Crookstaff";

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






    /// <summary>
    /// Shared close for the key press and the on-screen end button. It relocks the cursor and
    /// clears dialogueCk at once, while DoFarewell1 restores look and movement after its delay.
    /// </summary>
    public void ButtonEnd()
    {
        UIAccept.Play();

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        dialogueCk = false;
        DialogueBox.SetActive(false);

        StartCoroutine(DoFarewell1());
    }

    public void ButtonDI()
    {
        UIAccept.Play();

        StartCoroutine(DoDIButton());
    }

    public void ButtonNecropolis()
    {
        UIAccept.Play();

        StartCoroutine(DoNecropolisButton());
    }




    IEnumerator DoTalk1()
    {
        RegularCross.SetActive(false);
        Compass.SetActive(false);

        // StoryPoint picks the stage. Each block sets MainQuest to a fixed value (0→1, 10→11,
        // 20→20, 30→30, 40→41), and an alert is owed only if MainQuest was below it. Example:
        // MainQuest 5 at stage 10 becomes 11 with DoPostAlert 3; talking again at 11 leaves
        // DoPostAlert at the 4 the farewell set.
        if(DialogueManager.StoryPoint == 0)
        {
            TutorialArrow.SetActive(false);
            Dialogue0.SetActive(true);

            // Only a talk before the main quest has started gives DoPostAlert 1, which later also
            // starts the journal tutorial.
            if(QuestManager.MainQuest < 1)
            {
                DoPostAlert = 1;
            }
            QuestManager.MainQuest = 1;
        }
        if(DialogueManager.StoryPoint == 10)
        {
            Dialogue10.SetActive(true);

            if(QuestManager.MainQuest < 11)
            {
                DoPostAlert = 3;
            }
            QuestManager.MainQuest = 11;
        }
        if(DialogueManager.StoryPoint == 20)
        {
            if(QuestManager.MainQuest < 20)
            {
                DoPostAlert = 3;
            }

            QuestManager.MainQuest = 20;

            Dialogue20.SetActive(true);

            TheDIButton.SetActive(true);
        }
        if(DialogueManager.StoryPoint == 30)
        {
            if(QuestManager.MainQuest < 30)
            {
                DoPostAlert = 3;
            }
            QuestManager.MainQuest = 30;

            Dialogue30.SetActive(true);
        }
        if(DialogueManager.StoryPoint == 40)
        {
            if(QuestManager.MainQuest < 41)
            {
                DoPostAlert = 3;
            }
            QuestManager.MainQuest = 41;

            Dialogue40.SetActive(true);

            TheNecropolisButton.SetActive(true);
        }

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = false;

        DialogueBox.SetActive(true);

        activate = false;

        UpgradeMenu.SoulStoneActive = true;

        yield return new WaitForSeconds(0.02f);

        dialogueCk = true;

        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
    }

    IEnumerator DoFarewell1()
    {
        // Delivers the alert owed by DoTalk1 once. A 1 also starts the journal tutorial, and
        // moving to 2 or 4 stops repeats on later farewells.
        if(DoPostAlert == 1)
        {
            QuestManager.QuestUpdate = true;
            StartCoroutine(DoJournalTutorial());
            DoPostAlert = 2;
        }
        if(DoPostAlert == 3)
        {
            QuestManager.QuestUpdate = true;
            DoPostAlert = 4;
        }

        RegularCross.SetActive(true);
        Compass.SetActive(true);

        Dialogue0.SetActive(false);
        Dialogue10.SetActive(false);
        Dialogue20.SetActive(false);
        Dialogue20DI.SetActive(false);
        Dialogue30.SetActive(false);
        Dialogue40.SetActive(false);
        Dialogue40Necropolis.SetActive(false);

        TheDIButton.SetActive(false);

        // Look, movement and SoulStoneActive return only after 0.02 seconds, matching the delay
        // DoTalk1 uses before marking the talk open.
        yield return new WaitForSeconds(0.02f);
        
        UpgradeMenu.SoulStoneActive = false;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
    }



    /// <summary>
    /// Swaps the stage-20 panel for its alternate page and hides the button so it works once per
    /// talk; DoFarewell1 hides both panels on close.
    /// </summary>
    IEnumerator DoDIButton()
    {
        Dialogue20.SetActive(false);
        Dialogue20DI.SetActive(true);

        TheDIButton.SetActive(false);

        yield return new WaitForSeconds(0.01f);
    }

    IEnumerator DoNecropolisButton()
    {
        Dialogue40.SetActive(false);
        Dialogue40Necropolis.SetActive(true);

        TheNecropolisButton.SetActive(false);

        yield return new WaitForSeconds(0.01f);
    }



    /// <summary>
    /// If Update already cleared JournalCk and hid the panel, the last two lines repeat what it
    /// did.
    /// </summary>
    IEnumerator DoJournalTutorial()
    {
        JournalCk = true;
        TutorialJournal.SetActive(true);
        yield return new WaitForSeconds(7f);
        TutorialJournal.SetActive(false);
        JournalCk = false;
    }

}
