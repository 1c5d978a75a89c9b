/*
 * Runs a guard conversation that changes each time the player talks. Each Action press inside the
 * trigger advances countTalks and shows the next of four refusals. The fifth talk opens the castle
 * gate by playing its animation and sound, and every later talk repeats one closing line. Prompt,
 * input and reset handling follow the same activate, dialogueCk, stayCheck and leaveCk scheme as
 * the other talk scripts, with dialogue number 10.
 */
using System.Collections;
using UnityEngine.InputSystem;
using UnityEngine;
using TMPro;

public class TalkToVGuardGateOpen : MonoBehaviour
{
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    bool activate;

    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    bool dialogueCk;
    bool stayCheck;
    bool leaveCk;
    /// <summary>
    /// Counts talks on this instance only. It is a plain private field, so it starts at 0 again
    /// whenever the component is created anew.
    /// </summary>
    int countTalks;

    public GameObject TheCharacterModel;

    public GameObject CastleGate;
    public AudioSource GateSound;
    PlayerInputActions obj_PlayerInputActions;
    /// <summary>
    /// Awake builds the input asset and subscribes Action before OnEnable enables it.
    /// </summary>
    void Awake()
    {
        {
            obj_PlayerInputActions = new PlayerInputActions();

            {
                obj_PlayerInputActions.Actions.Enable();
                {
                    obj_PlayerInputActions.Actions.Action.performed += i =>
                    {
                        Action();
                    };
                }
            }
        }
    }
    void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }

    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    void Action()
    {
        if (activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
            // Number 10 is also used by TalkToVGuard, so the two guard scripts treat the box as
            // belonging to the same speaker when hiding it.
            DialogueManager.CharacterDialogueNo = 10;
            StartCoroutine(DoTalk1());
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Guard";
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
            if (leaveCk == true)
            {
                activate = false;
                dialogueCk = false;
                if (DialogueManager.CharacterDialogueNo == 10)
                {
                    DialogueBox.SetActive(false);
                }
                leaveCk = false;
            }
            stayCheck = false;
        }
    }

    private IEnumerator DoTalk1()
    {
        countTalks++;
        DialogueNameText.text = "Vagren Guard";
        if(countTalks == 1)
        {
            DialogueText.text = "The wizard council gave orders to keep outsiders out of the castle. If you have business you're welcome to stay within the lower city.";
        }
        if (countTalks == 2)
        {
            DialogueText.text = "The wizards have locked themselves up inside the castle. They won't be letting anyone inside.";
        }
        if (countTalks == 3)
        {
            DialogueText.text = "Normally the wizards just fly up into the castle. The gates are only for people like us... And the undead.";
        }
        if (countTalks == 4)
        {
            DialogueText.text = "Do you have important business in the castle? It'll have to wait until the council gives orders to reopen.";
        }
        if (countTalks == 5)
        {
            DialogueText.text = "If you're so persistent then you're welcome to walk all the way up there but you won't get inside the castle.";
            // The gate opens only when the count is exactly 5, so it plays once per instance.
            CastleGate.GetComponent<Animation>().Play("VagreGateUp");
            GateSound.Play();
        }
        if (countTalks >= 6)
        {
            DialogueText.text = "The wizards won't let you inside but you're welcome to try.";
        }
        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("ToIdle3");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // The line stays for ten seconds before the guard goes back to idle.
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // Cleanup runs now if the player already left; otherwise OnTriggerExit does it once the
        // player leaves, so talking again needs a step out and back in.
        if (stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if (DialogueManager.CharacterDialogueNo == 10)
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
