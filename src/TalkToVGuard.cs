/*
 * Runs the same talk-trigger pattern for a city guard. Pressing Action inside the trigger shows
 * one line, chosen by story progress, in the shared dialogue box for ten seconds, using dialogue
 * number 10. At story point 30 the talk also moves the main quest to 31.
 */
using System.Collections;
using UnityEngine.InputSystem;
using UnityEngine;
using TMPro;

public class TalkToVGuard : MonoBehaviour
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

    public GameObject TheCharacterModel;

    /// <summary>
    /// Created in Awake and enabled or disabled with the component; the performed callback of the
    /// Action map calls Action.
    /// </summary>
    PlayerInputActions obj_PlayerInputActions;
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
        // activate is true only while the player is in the trigger and no talk is running.
        // dialogueCk is set inside DoTalk1 before its first yield, which StartCoroutine reaches
        // before returning.
        if (activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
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
            // The reset happens here only after a talk finished while the player stayed, so the
            // player must step out and back in to talk again.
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
        DialogueNameText.text = "Vagren Guard";
        // The three checks split StoryPoint into below 30, exactly 30 and above 30.
        if (DialogueManager.StoryPoint < 30)
        {
            DialogueText.text = "We're not letting any outsiders in the city. The gates stay closed. The plague of undead is too dangerous.";
        }
        if (DialogueManager.StoryPoint == 30)
        {
            // Set on every talk at story point 30, not just the first.
            QuestManager.MainQuest = 31;
            DialogueText.text = "Ghilt? He's not here. He went down to Stormhold to stop the nearby source of undead. If you head that way, know that it is lost to us. Be on guard.";
        }
        if (DialogueManager.StoryPoint > 30)
        {
            DialogueText.text = "We still have orders to keep the gates sealed.";
        }

        dialogueCk = true;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("ToIdle3");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // The box stays up for ten seconds, then the guard returns to idle.
        yield return new WaitForSeconds(10f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // If the player left during the talk, reset at once; otherwise leaveCk lets OnTriggerExit
        // reset when the player walks out.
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
