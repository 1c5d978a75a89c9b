/*
 * Provides a quest-giver talk trigger. While the player area is inside, the action picks one of
 * five dialogue coroutines from QuestManager.MainQuest and FayMeadowsRedMagicQuest. DoTalk1 starts
 * the side quest by setting it to 10 and granting the empty bottle. DoTalk3 runs at value 20 and
 * completes it by setting 30, paying souls and experience and clearing the full bottle; the others
 * only show text. Every coroutine uses the shared box under number 30 and closes through the
 * stayCheck and leaveCk handoff.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;
using System.Collections;


    public class TalkToRMAncestorGhost : MonoBehaviour
    {
        public GameObject ExtraCross;
        public GameObject ActionDisplay;
        public TMP_Text ActionText;
        public GameObject DialogueBox;
        public TMP_Text DialogueNameText;
        public TMP_Text DialogueText;
        public GameObject TheCharacterModel; //for NPCs

        /// <summary>
        /// activate follows the player's presence in the trigger; dialogueCk stays true from the
        /// press until the closing reset, blocking new talks.
        /// </summary>
        bool activate;
        bool dialogueCk;

        /// <summary>
        /// stayCheck records whether the player is still inside when a coroutine ends; leaveCk asks
        /// OnTriggerExit to finish the reset the coroutine skipped.
        /// </summary>
        private bool stayCheck;
        private bool leaveCk;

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

        /// <summary>
        /// Only one coroutine starts per press: each matching branch returns right after starting
        /// its coroutine.
        /// </summary>
        private void Action()
        {
            if (activate == true && dialogueCk == false)
            {
                JournalMenu.JournalOff = true;
                // Claims the shared box as number 30; closing code hides it only if no other
                // talker has written its own number since.
                DialogueManager.CharacterDialogueNo = 30;

                // Main quest progress is checked first, so below 40 the warning in DoTalk0 plays
                // whatever the side quest value is.
                if (QuestManager.MainQuest < 40)
                {
                    StartCoroutine(DoTalk0());
                    dialogueCk = true;
                    return;
                }

                // With MainQuest at 40 or more, side quest values other than 0, 10, 20 and 30
                // match no branch, so nothing starts and dialogueCk stays false.
                if (QuestManager.FayMeadowsRedMagicQuest == 0)
                {
                    StartCoroutine(DoTalk1());
                    dialogueCk = true;
                    return;
                }

                //Go get stuffs
                if (QuestManager.FayMeadowsRedMagicQuest == 10)
                {
                    StartCoroutine(DoTalk2());
                    dialogueCk = true;
                    return;
                }

                //After retrieving quest item reward
                if (QuestManager.FayMeadowsRedMagicQuest == 20)
                {
                    StartCoroutine(DoTalk3());
                    dialogueCk = true;
                    return;
                }

                //Already complete talk
                if (QuestManager.FayMeadowsRedMagicQuest == 30)
                {
                    StartCoroutine(DoTalk4());
                    dialogueCk = true;
                    return;
                }
            }
        }

        void OnTriggerStay(Collider other)
        {
            if (other.gameObject.tag == "PlayerArea" && dialogueCk == false)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = "Talk to Ancestor Ghost";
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

                // Finishes the reset that the coroutine left for the exit because the player was
                // still inside when its wait ended.
                if (leaveCk == true)
                {
                    activate = false;
                    dialogueCk = false;

                    if (DialogueManager.CharacterDialogueNo == 30)
                    {
                        DialogueBox.SetActive(false);
                    }

                    leaveCk = false;
                }

                stayCheck = false;
            }

        }

        //Intro all repeating lines
        IEnumerator DoTalk0()
        {
            DialogueNameText.text = "Ancestor Ghost";
            DialogueText.text = "Beware of the evil red magic south of here. It's far more dangerous the closer you get to Nekropolis. If you're not warded against red magic your chance at survival is slim.";
            dialogueCk = true;

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");

            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);

            DialogueBox.SetActive(true);

            // This line and the DoTalk1 line stay up 10 s; DoTalk2 to DoTalk4 use 5 s.
            yield return new WaitForSeconds(10);

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");

            // Player already outside: reset and close now. Still inside: leave the reset to
            // OnTriggerExit.
            if (stayCheck == false)
            {
                activate = false;
                dialogueCk = false;

                if (DialogueManager.CharacterDialogueNo == 30)
                {
                    DialogueBox.SetActive(false);
                }
            }

            else
            {
                leaveCk = true;
            }
        }

        IEnumerator DoTalk1()
        {
            DialogueNameText.text = "Ancestor Ghost";
            DialogueText.text = "You are warded against evil magic!? If you happen to travel into the Cavern of Red Magic within the Dark Forest, get a sample of the evil energy and return it to me. Here, take this bottle.";

            //Start Timer
            QuestManager.QuestStart = true;
            // Moving the quest to 10 makes the next talk play DoTalk2, so the bottle is granted
            // only on this first talk.
            QuestManager.FayMeadowsRedMagicQuest = 10;
            GlobalInventory.EmptyBottle = true;

            dialogueCk = true;

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");

            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);

            DialogueBox.SetActive(true);

            yield return new WaitForSeconds(10);

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");

            if (stayCheck == false)
            {
                activate = false;
                dialogueCk = false;

                if (DialogueManager.CharacterDialogueNo == 30)
                {
                    DialogueBox.SetActive(false);
                }
            }

            else
            {
                leaveCk = true;
            }
        }

        IEnumerator DoTalk2()
        {
            DialogueNameText.text = "Ancestor Ghost";
            DialogueText.text = "If you visit the Cavern of Red Magic within the Dark Forest get me a sample of that magic and return it here.";

            dialogueCk = true;

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");

            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);

            DialogueBox.SetActive(true);

            yield return new WaitForSeconds(5);

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");

            if (stayCheck == false)
            {
                activate = false;
                dialogueCk = false;

                if (DialogueManager.CharacterDialogueNo == 30)
                {
                    DialogueBox.SetActive(false);
                }
            }

            else
            {
                leaveCk = true;
            }
        }

        IEnumerator DoTalk3()
        {
            DialogueNameText.text = "Ancestor Ghost";
            DialogueText.text = "You have a sample! Thank you, this will help us understand how to fight this strange evil magic.";

            dialogueCk = true;

            //Items and quest stuffs
            QuestManager.QuestComplete = true;
            // Setting 30 makes later talks play DoTalk4, so the reward is paid once; for example
            // 1200 souls become 1700 and experience also rises by 500.
            QuestManager.FayMeadowsRedMagicQuest = 30;
            GlobalInventory.Souls += 500;
            SoulPanel.Collected = true;
            GlobalInventory.FullBottle = false;
            GlobalStats.Experience += 500;

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");

            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);

            DialogueBox.SetActive(true);

            yield return new WaitForSeconds(5);

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");

            // Same close as the other coroutines; the rewards above are already applied, so
            // leaving early does not undo them.
            if (stayCheck == false)
            {
                activate = false;
                dialogueCk = false;

                if (DialogueManager.CharacterDialogueNo == 30)
                {
                    DialogueBox.SetActive(false);
                }
            }

            else
            {
                leaveCk = true;
            }
        }

        IEnumerator DoTalk4()
        {
            DialogueNameText.text = "Ancestor Ghost";
            DialogueText.text = "You've helped us in the fight against these coerced undead monsters. May the spirits watch over you.";

            dialogueCk = true;

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("Greet1");

            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);

            DialogueBox.SetActive(true);

            yield return new WaitForSeconds(5);

            //model check
            TheCharacterModel.GetComponent<Animator>().SetTrigger("BackToIdle");

            if (stayCheck == false)
            {
                activate = false;
                dialogueCk = false;

                if (DialogueManager.CharacterDialogueNo == 30)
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
