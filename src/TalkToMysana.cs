/*
 * Shows a talk prompt while an object tagged PlayerArea is inside this trigger. Pressing the
 * action then shows one fixed line, chosen by story progress and the character in play. Action
 * writes 6 into the shared DialogueManager.CharacterDialogueNo and starts DoTalk1, which greets,
 * waits 5 seconds and returns the model to idle. stayCheck and leaveCk decide whether the
 * coroutine or OnTriggerExit closes the dialogue, depending on which of the two happens last.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;
using System.Collections;

    public class TalkToMysana : MonoBehaviour
    {
        public GameObject ExtraCross;
        public GameObject ActionDisplay;
        public TMP_Text ActionText;
        public GameObject DialogueBox;
        public TMP_Text DialogueNameText;
        public TMP_Text DialogueText;
        public GameObject TheCharacterModel;

        bool activate;
        bool dialogueCk;

        private bool stayCheck;
        private bool leaveCk;

        /// <summary>
        /// Each instance builds its own input wrapper, so every talker in the scene receives every
        /// press of the action; the activate and dialogueCk checks in Action decide which one
        /// responds.
        /// </summary>
        private PlayerInputActions obj_PlayerInputActions;

        void Awake()
        {
            // Awake runs before OnEnable, so the wrapper already exists when OnEnable enables it.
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
            // activate is true only while the player area has been inside the trigger since the
            // last exit, and dialogueCk stops a second press from restarting the line while it is
            // showing.
            if (activate == true && dialogueCk == false)
            {
                JournalMenu.JournalOff = true;
                // Marks the shared dialogue box as used by this talker; closing code hides the box
                // only if the number is still 6, so a talker started later keeps its box open.
                DialogueManager.CharacterDialogueNo = 6;
                StartCoroutine(DoTalk1());
            }
        }

        void OnTriggerStay(Collider other)
        {
            // Runs every physics step while inside; the dialogueCk check keeps the prompt hidden
            // for as long as the line is displayed.
            if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = "Talk to Mysana";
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

                // leaveCk means the coroutine finished while the player was still inside, so the
                // reset it skipped happens here; pressing at 0 s and walking out at 8 s hides the
                // box at 8 s.
                if (leaveCk == true)
                {
                    activate = false;
                    dialogueCk = false;

                    if (DialogueManager.CharacterDialogueNo == 6)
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
            DialogueNameText.text = "Mysana";
            

            // The two ranges cover every value, so exactly one block sets the text: below 40 the
            // early line, from 40 on the later one.
            if (DialogueManager.StoryPoint < 40)
            {
                if (CharacterConfig.CharacterInPlay == 3)
                {
                    DialogueText.text = "The undead are the least of my worries right now. Stay sharp, Anamus.";
                }

                else
                {
                    DialogueText.text = "I'm in no mood for conversation.";
                }
            }

            if (DialogueManager.StoryPoint >= 40)
            {
                if (CharacterConfig.CharacterInPlay == 3)
                {
                    DialogueText.text = "We're on the path to the dark lord's powers. Let me know what you find out there.";
                }

                else
                {
                    DialogueText.text = "This is a safe place to rest up. I'm surprised to see you've made it this far.";
                }
            }

            dialogueCk = true;

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");
            
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);

            DialogueBox.SetActive(true);

            yield return new WaitForSeconds(5);

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");

            // If the player walked out during the 5 s wait (press at 0 s, exit at 3 s), the
            // dialogue is reset and closed here at 5 s; otherwise the reset is left to
            // OnTriggerExit through leaveCk.
            if (stayCheck == false)
            {
                activate = false;
                dialogueCk = false;

                if (DialogueManager.CharacterDialogueNo == 6)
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
