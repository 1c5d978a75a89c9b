/*
 * Lets the player talk to Tobias from inside this object's trigger. Standing in the trigger shows
 * a prompt and arms the Action input. Pressing it picks a coroutine that fills the shared dialogue
 * box, plays a greeting and holds for five seconds. If the player carries the relic sword, the
 * talk also completes the Tobias quest, grants experience and unlocks Tobias. The flags activate,
 * dialogueCk, stayCheck and leaveCk together decide when the prompt returns and when the box is
 * hidden.
 */
using System.Collections;
using UnityEngine.InputSystem;
using UnityEngine;
using TMPro;

public class TalkToTobias : MonoBehaviour
{
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    bool activate;

    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    /// <summary>
    /// dialogueCk blocks the prompt and new talks while a conversation runs. stayCheck records
    /// whether the player is still inside. leaveCk marks a finished talk whose reset waits for the
    /// player to walk out.
    /// </summary>
    bool dialogueCk;
    bool stayCheck;
    bool leaveCk;

    public GameObject TheCharacterModel;

    PlayerInputActions obj_PlayerInputActions;
    /// <summary>
    /// Input is wired in Awake, which runs before OnEnable, so the asset exists when OnEnable
    /// enables it.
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
            // Claims the shared dialogue box with number 21. The coroutines and the exit handler
            // hide the box only if this number is still current, so another speaker's text is not
            // closed.
            DialogueManager.CharacterDialogueNo = 21;
            if (GlobalInventory.RelicSword == true)
            {
                StartCoroutine(DoTalkQ());
                dialogueCk = true;
            }
            else
            {
                StartCoroutine(DoTalk1());
                dialogueCk = true;
            }
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Tobias";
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
            // Only reached after a talk ended while the player stayed, so the player must leave
            // and re-enter to talk again.
            if (leaveCk == true)
            {
                activate = false;
                dialogueCk = false;
                if (DialogueManager.CharacterDialogueNo == 21)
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
        dialogueCk = true;
        DialogueNameText.text = "Tobias";
        // Quest values other than 0 and 20 leave the previous text in the box.
        if (QuestManager.TobiasQuest == 0)
        {
            DialogueText.text = "The undead won't stop my pilgrimage. I'll help defend your village until they've been destroyed.";
        }

        if(QuestManager.TobiasQuest == 20)
        {
            DialogueText.text = "Now I can be of even greater use in this fight.";
        }

        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        // If the player already left, clean up now; otherwise leaveCk hands the cleanup to
        // OnTriggerExit.
        if (stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if (DialogueManager.CharacterDialogueNo == 21)
            {
                DialogueBox.SetActive(false);
            }
        }
        else
        {
            leaveCk = true;
        }
    }

    private IEnumerator DoTalkQ()
    {
        dialogueCk = true;
        DialogueNameText.text = "Tobias";
        DialogueText.text = "That's the relic sword I've been searching for! Thank you, now I can be of even greater use in this fight.";
        QuestManager.QuestComplete = true;
        // The unlock is saved and the Steam achievement set only the first time. Experience and
        // quest progress are applied every time this runs.
        if (GlobalStats.UnlockTobias == false)
        {
            PlayerPrefs.SetInt("SaveUnlockTobias", 1);
            PlayerPrefs.Save();

            // STEAM ACHEIVEMENT
            if (SteamManager.Initialized == true)
            {
                Steamworks.SteamUserStats.SetAchievement("NECROSLAYER_UNLOCKTOBIAS");
                Steamworks.SteamUserStats.StoreStats();
            }
            // STEAM ACHEIVEMENT

            GlobalStats.UnlockTobias = true;
        }
        GlobalStats.Experience += 250;
        QuestManager.TobiasQuest = 20;
        // Consuming the sword makes later talks take DoTalk1, which shows the quest 20 line.
        GlobalInventory.RelicSword = false;
        TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5f);
        TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
        if (stayCheck == false)
        {
            activate = false;
            dialogueCk = false;
            if (DialogueManager.CharacterDialogueNo == 21)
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
