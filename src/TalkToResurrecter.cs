/*
 * Runs a paid conversation that frees the cursor and stops look and movement while a dialogue page
 * is open. DoTalk1 shows the offer with a yes button while FayMeadowsFarmQuest is below 30, and a
 * page without it at 30 or more. ButtonAgreeToRez runs DoYesButton, which charges 100 souls and
 * updates quest and inventory flags when enough souls are held. ButtonEnd, also reached by
 * pressing the action again, closes the box and returns control through DoFarewell1.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;
using System.Collections;
using EFPController;


    public class TalkToResurrecter : MonoBehaviour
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
        public GameObject Dialogue0;
        public GameObject DialogueAgree;
        public GameObject DialogueAgreeX;
        public GameObject DialogueAgreeNoSouls;
        public GameObject TheYesButton;
        public AudioSource UIAccept;

        /// <summary>
        /// No stayCheck is kept: the conversation stays open until ButtonEnd, and walking out of
        /// the trigger only hides the prompt.
        /// </summary>
        bool activate;
        bool dialogueCk;

        PlayerInputActions obj_PlayerInputActions;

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

        private void Start()
        {
            // Found by tag in Start, replacing inspector values; both tagged objects must exist
            // before this runs.
            ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
            ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        }

        private void Action()
        {
            if (activate == true && dialogueCk == false)
            {
                JournalMenu.JournalOff = true;
                SmallChatBox.SetActive(false);
                StartCoroutine(DoTalk1());
                return;
            }

            // While a page is open, the action key closes the conversation like the farewell
            // button.
            if (dialogueCk == true)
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
                ActionText.text = "Talk to Necromancer";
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

            // Cleared first so a further press cannot end the conversation twice.
            dialogueCk = false;

            DialogueBox.SetActive(false);

            StartCoroutine(DoFarewell1());
        }

        public void ButtonAgreeToRez()
        {
            UIAccept.Play();

            StartCoroutine(DoYesButton());
        }

        IEnumerator DoTalk1()
        {   
            // Below 30 the offer can still be bought; from 30 on, the DialogueAgreeX page is shown
            // with the yes button hidden.
            if (QuestManager.FayMeadowsFarmQuest < 30)
            {
                Compass.SetActive(false);
                RegularCross.SetActive(false);
                Dialogue0.SetActive(true);
                TheYesButton.SetActive(true);

                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
                ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
                ThePlayer.GetComponent<PlayerMovement>().enabled = false;

                DialogueBox.SetActive(true);
                activate = false;
                UpgradeMenu.SoulStoneActive = true;

                // dialogueCk turns true only after this short wait, so until then a press cannot
                // be routed into ButtonEnd.
                yield return new WaitForSeconds(0.02f);
                dialogueCk = true;
                ExtraCross.SetActive(false);
                ActionDisplay.SetActive(false);
            }

            else
            {
                Compass.SetActive(false);
                RegularCross.SetActive(false);
                DialogueAgreeX.SetActive(true);
                TheYesButton.SetActive(false);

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
        }

        IEnumerator DoFarewell1()
        {
            RegularCross.SetActive(true);
            Compass.SetActive(true);
            Dialogue0.SetActive(false);
            DialogueAgree.SetActive(false);
            DialogueAgreeNoSouls.SetActive(false);

            // Control and the soul stone flag return only after the pages are hidden and this
            // short wait has passed.
            yield return new WaitForSeconds(0.02f);

            UpgradeMenu.SoulStoneActive = false;
            ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
            ThePlayer.GetComponent<PlayerMovement>().enabled = true;
        }

        IEnumerator DoYesButton()
        {
            Dialogue0.SetActive(false);

            // Examples: 250 souls pays 100, leaves 150 and sets the quest to 30; exactly 100
            // passes and leaves 0; 80 changes nothing and shows the no-souls page.
            if (GlobalInventory.Souls >= 100)
            {
                QuestManager.FayMeadowsFarmQuest = 30;
                DialogueAgree.SetActive(true);
                GlobalInventory.Souls -= 100;
                GlobalInventory.DeadCat = false;
                GlobalInventory.AliveCat = true;
            }

            else
            {
                DialogueAgreeNoSouls.SetActive(true);
            }

            // Hidden in both cases, allowing one attempt per opened conversation; the offer
            // returns on the next talk while the quest is still below 30.
            TheYesButton.SetActive(false);

            yield return new WaitForSeconds(0.01f);
        }
    }
