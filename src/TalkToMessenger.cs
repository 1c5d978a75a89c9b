/*
 * Plays a one-time message from an NPC whose prompt, name and text come from the inspector.
 * Pressing Action in range shows the message and sets DialogueManager.StoryPoint to 20 and
 * QuestManager.MainQuest to 12. After five seconds it plays a magic animation and closes the box.
 * After another 1.3 seconds it turns on the explosion effect and deactivates MessengerHolder.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.InputSystem;

public class TalkToMessenger : MonoBehaviour
{
    public int DialogueCharacterNo = 19;
    [Header("Action Display")]
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    [Header("Dialogue Display:")]
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    public string NPCTalkToMessage;
    public string NPCName;
    public string NPCMessage;
    public GameObject ExplodeMagic;
    public GameObject TheCharacterModel;
    public GameObject MessengerHolder;

    private bool activate = false;
    /// <summary>
    /// dialogueCk is only ever set to true in this class, so after the first talk the prompt stays
    /// hidden and Action ignores every press.
    /// </summary>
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

    void Action()
    {
        if (activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;
            DialogueManager.CharacterDialogueNo = DialogueCharacterNo;
            StartCoroutine(DoTalk1());
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = NPCTalkToMessage;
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

    IEnumerator DoTalk1()
    {
        DialogueBox.SetActive(false);
        DialogueNameText.text = NPCName;
        DialogueText.text = NPCMessage;
        dialogueCk = true;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        DialogueBox.SetActive(true);
        // These are plain assignments rather than increments, so a talk sets the story and main
        // quest to these values whatever they were before.
        DialogueManager.StoryPoint = 20;
        QuestManager.MainQuest = 12;
        yield return new WaitForSeconds(5);
        TheCharacterModel.GetComponent<Animation>().Play("MagicArea");
        // Closes the box only if no other NPC claimed it during the five-second wait.
        if (DialogueManager.CharacterDialogueNo == DialogueCharacterNo)
        {
            DialogueBox.SetActive(false);
        }
        yield return new WaitForSeconds(1.3f);
        ExplodeMagic.SetActive(true);
        MessengerHolder.SetActive(false);
    }
}
