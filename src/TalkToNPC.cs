/*
 * Provides a reusable talk trigger set up per NPC through inspector fields. While the player area
 * is inside, it shows NPCTalkToMessage as a prompt. Pressing the action shows NPCName with either
 * one shared message or a message for the character in play. Action writes DialogueCharacterNo
 * into the shared DialogueManager.CharacterDialogueNo before DoTalk1 runs, and closing code hides
 * the box only while that number still matches. The stayCheck and leaveCk pair lets either the
 * coroutine or OnTriggerExit close the dialogue, whichever comes last.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;
using System.Collections;

    public class TalkToNPC : MonoBehaviour
    {
        /// <summary>
        /// Identifies this NPC in DialogueManager.CharacterDialogueNo; if two NPCs use the same
        /// number, either one's closing code hides the box while the other is talking.
        /// </summary>
        public int DialogueCharacterNo;
        /// <summary>
        /// When true, both Animator triggers are skipped and TheCharacterModel is not touched.
        /// </summary>
        public bool NotInfinityNPC;

        public bool SingleMessage;

        /// <summary>
        /// Adds a second 7 s wait, so the line stays up 14 s instead of 7 s.
        /// </summary>
        public bool MoreTime;

        public GameObject ExtraCross;
        public GameObject ActionDisplay;
        public TMP_Text ActionText;
        public GameObject DialogueBox;
        public TMP_Text DialogueNameText;
        public TMP_Text DialogueText;

        public string NPCTalkToMessage;

        public string NPCName;

        public string NPCMessageSingle;

        public string NPCMessageCharacter1;
        public string NPCMessageCharacter2;
        public string NPCMessageCharacter3;
        public string NPCMessageCharacter4;
        public string NPCMessageCharacter5;
        public string NPCMessageCharacter6;
        public string NPCMessageCharacter7;
        public string NPCMessageCharacter8;
        public string NPCMessageCharacter9;

        public GameObject TheCharacterModel;

        bool activate;
        bool dialogueCk;

        private bool stayCheck;
        private bool leaveCk;

        /// <summary>
        /// Each instance owns a separate input wrapper, so all NPCs hear every press and filter it
        /// through activate and dialogueCk.
        /// </summary>
        private PlayerInputActions obj_PlayerInputActions;

        void Awake()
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

        private void Action()
        {
            // Needs the player inside the trigger and no line currently showing; otherwise the
            // press is ignored by this NPC.
            if (activate == true && dialogueCk == false)
            {
                JournalMenu.JournalOff = true;
                DialogueManager.CharacterDialogueNo = DialogueCharacterNo; //Character Dialogue no from array for instance which UI to show
                StartCoroutine(DoTalk1());
            }
        }

        void OnTriggerStay(Collider other)
        {
            // Repeats every physics step while inside; once dialogueCk is true the prompt is no
            // longer shown, and stayCheck keeps its last value until exit.
            if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = NPCTalkToMessage;
                stayCheck = true;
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

                // Set when the coroutine ended while the player still stood inside, so the exit
                // finishes the reset and closes the box if this NPC still holds it.
                if (leaveCk == true)
                {
                    activate = false;
                    dialogueCk = false;

                    if (DialogueManager.CharacterDialogueNo == DialogueCharacterNo)
                    {
                        DialogueBox.SetActive(false);
                    }

                    leaveCk = false;
                }

                stayCheck = false;
            }

        }

        IEnumerator DoTalk1()
        {
            DialogueNameText.text = NPCName;

            // SingleMessage ignores all per-character fields. Otherwise the checks match
            // CharacterInPlay 1 to 9, and any other value leaves DialogueText holding whatever it
            // showed last.
            if (SingleMessage == true)
            {
                DialogueText.text = NPCMessageSingle;
            }

            else
            {
                if (CharacterConfig.CharacterInPlay == 1)
                {
                    DialogueText.text = NPCMessageCharacter1;
                }

                if (CharacterConfig.CharacterInPlay == 2)
                {
                    DialogueText.text = NPCMessageCharacter2;
                }

                if (CharacterConfig.CharacterInPlay == 3)
                {
                    DialogueText.text = NPCMessageCharacter3;
                }

                if (CharacterConfig.CharacterInPlay == 4)
                {
                    DialogueText.text = NPCMessageCharacter4;
                }

                if (CharacterConfig.CharacterInPlay == 9)
                {
                    DialogueText.text = NPCMessageCharacter9;
                }

                if (CharacterConfig.CharacterInPlay == 5)
                {
                    DialogueText.text = NPCMessageCharacter5;
                }

                if (CharacterConfig.CharacterInPlay == 6)
                {
                    DialogueText.text = NPCMessageCharacter6;
                }

                if (CharacterConfig.CharacterInPlay == 7)
                {
                    DialogueText.text = NPCMessageCharacter7;
                }

                if (CharacterConfig.CharacterInPlay == 8)
                {
                    DialogueText.text = NPCMessageCharacter8;
                }
            }

            dialogueCk = true;

            if (NotInfinityNPC == false)
            {
                TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
            }

            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);

            DialogueBox.SetActive(true);

            // With MoreTime the two waits add up: 7 s plus 7 s keeps the line up for 14 s before
            // closing.
            if (MoreTime == true)
            {
                yield return new WaitForSeconds(7);
            }
            
            yield return new WaitForSeconds(7);

            if (NotInfinityNPC == false)
            {
                TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");
            }

            // If the player left during the wait, the dialogue is reset and closed now; if still
            // inside, leaveCk defers the reset to OnTriggerExit.
            if (stayCheck == false)
            {
                activate = false;
                dialogueCk = false;

                if (DialogueManager.CharacterDialogueNo == DialogueCharacterNo)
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
