/*
 * Runs a branching conversation with the Dark Immortal. Pressing the action key near its trigger
 * freezes the player, frees the cursor and shows the first panel. UI buttons then step through the
 * panels, and either ending hands control back. Pressing the action key during the talk closes it
 * through ButtonEnd. ButtonDie also sets DIUpperTowerManager.DoorOpen, after which OnTriggerStay
 * no longer offers the talk.
 */
using System.Collections;
using TMPro;
using EFPController;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class TalkToDarkImmortal : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public GameObject RegularCross;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public GameObject Dialogue0;
    public GameObject Dialogue1;
    public GameObject Dialogue2;
    public GameObject The1Button;
    public GameObject The2Button;
    public AudioSource UIAccept;
    private bool activate;
    private bool dialogueCk;

    private PlayerInputActions obj_PlayerInputActions;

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
    /// Finds the player and camera by tag, replacing whatever the inspector fields held. DoTalk1
    /// and both endings need them to switch SmoothLook and PlayerMovement off and on.
    /// </summary>
    private void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
    }

    private void Action()
    {
        if ((activate) && (!dialogueCk))
        {
            JournalMenu.JournalOff = true;
            // Claims the shared dialogue number 69 for this speaker.
            DialogueManager.CharacterDialogueNo = 69; //Dark Immortal
            StartCoroutine(DoTalk1());
        }

        else if(dialogueCk)
        {
            ButtonEnd();
        }
    }

    private void OnTriggerStay(Collider other)
    {
        // The DoorOpen check keeps the prompt from coming back after ButtonDie.
        if ((other.gameObject.tag == "PlayerArea") && (!dialogueCk) && (!DIUpperTowerManager.DoorOpen))
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Dark Immortal";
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
        }
    }

    /// <summary>
    /// Relocks the cursor and hides the box at once; the panels and player control are restored by
    /// DoFarewell1.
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

    public void ButtonDie()
    {
        UIAccept.Play();
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // Same teardown as ButtonEnd, but the upper tower door opens at once, so the trigger no
        // longer offers the talk.
        DIUpperTowerManager.DoorOpen = true;
        dialogueCk = false;
        DialogueBox.SetActive(false);
        StartCoroutine(DoTimetoDie1());
    }

    /// <summary>
    /// Button1 shows Dialogue1 and the second button, and Button2 then shows Dialogue2; neither one
    /// ends the talk.
    /// </summary>
    public void Button1()
    {
        UIAccept.Play();
        StartCoroutine(Do1Button());
    }

    public void Button2()
    {
        UIAccept.Play();
        StartCoroutine(Do2Button());
    }

    /// <summary>
    /// Input goes to the UI before the wait: look and movement are turned off and the cursor is
    /// freed. activate is cleared at once, but dialogueCk is set only after 0.02 seconds, so during
    /// that gap the action key does nothing.
    /// </summary>
    IEnumerator DoTalk1()
    {
        RegularCross.SetActive(false);
        Dialogue0.SetActive(true);
        The1Button.SetActive(true);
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
    }

    /// <summary>
    /// Hides every panel and button and restores the crosshair. One short wait later it clears
    /// SoulStoneActive and gives look and movement back.
    /// </summary>
    IEnumerator DoFarewell1()
    {
        RegularCross.SetActive(true);
        Dialogue0.SetActive(false);
        Dialogue1.SetActive(false);
        Dialogue2.SetActive(false);
        The1Button.SetActive(false);
        The2Button.SetActive(false);
        yield return new WaitForSeconds(0.02f); 
        UpgradeMenu.SoulStoneActive = false;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
        ThePlayer.GetComponent<PlayerMovement>().enabled = true;
    }

    IEnumerator DoTimetoDie1()
    {
        RegularCross.SetActive(true);
        Dialogue0.SetActive(false);
        Dialogue1.SetActive(false);
        Dialogue2.SetActive(false);
        The1Button.SetActive(false);
        yield return new WaitForSeconds(0.02f); 
        UpgradeMenu.SoulStoneActive = false;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
        ThePlayer.GetComponent<PlayerMovement>().enabled = true;
    }

    /// <summary>
    /// Steps from the opening panel to the second and swaps the first button for the second.
    /// </summary>
    IEnumerator Do1Button()
    {
        Dialogue0.SetActive(false);
        Dialogue1.SetActive(true);
        The1Button.SetActive(false);
        The2Button.SetActive(true);
        yield return new WaitForSeconds(0.01f);
    }

    IEnumerator Do2Button()
    {
        Dialogue1.SetActive(false);
        Dialogue2.SetActive(true);
        The2Button.SetActive(false);
        yield return new WaitForSeconds(0.01f);
    }
}
