/*
 * Runs a conversation that can be started once, with the cursor freed and look and movement
 * disabled while its pages are open. Action opens it through DoTalk0, and once it is open a
 * further press ends it like ButtonEnd. ButtonEnd leads to DoFarewell1, which restores control,
 * plays an animation on the three Necro objects and after 1.3 s swaps their groups for three blast
 * areas. ButtonAgreeToBetray shows the second page and the ending button. ButtonEndX leads to
 * DoFarewell2, which sets quest flags and loads scene 42 behind a loading screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using EFPController;


    public class TalkToNecroDeal : MonoBehaviour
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
        public GameObject Dialogue1;

        public GameObject TheYesButton;
        public GameObject TheFarewellButton;
        public GameObject TheFarewellEndingButton;

        public GameObject Necro1;
        public GameObject Necro2;
        public GameObject Necro3;

        public GameObject Necro1Group;
        public GameObject Necro2Group;
        public GameObject Necro3Group;

        public GameObject BlastArea1;
        public GameObject BlastArea2;
        public GameObject BlastArea3;

        public AudioSource UIAccept;

        bool activate;
        /// <summary>
        /// Set when the conversation starts and never cleared here, so the prompt and DoTalk0 can
        /// happen only once for this instance.
        /// </summary>
        bool activateDone;
        bool dialogueCk;

        //Loading
        public GameObject LoaderUI;
        public Slider progressSlider;

        public GameObject LoadImage1;
        public GameObject LoadImage2;
        public GameObject LoadImage3;
        public GameObject LoadImage4;

        /// <summary>
        /// Holds the randomly picked loading image number, 1 to 4.
        /// </summary>
        int loadGen;

        //Deactivate
        public GameObject PlayCanvas;
        public GameObject BlackScreen;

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
            // Looked up by tag in Start, replacing any inspector values, so both objects must
            // exist with these tags when the scene starts.
            ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
            ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        }

        private void Action()
        {
            // The first qualifying press opens the conversation; return keeps the same press from
            // also reaching the ButtonEnd branch below.
            if (activate == true && dialogueCk == false && activateDone == false)
            {
                JournalMenu.JournalOff = true;
                SmallChatBox.SetActive(false);
                StartCoroutine(DoTalk0());
                activateDone = true;
                return;
            }

            // While the conversation is open, the action key ends it the same way as the farewell
            // button.
            if (dialogueCk == true)
            {
                ButtonEnd();
            }
        }

        void OnTriggerStay(Collider other)
        {
            if (other.gameObject.tag == "PlayerArea" && dialogueCk == false && activateDone == false)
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

            // Cleared first so a further action press cannot call ButtonEnd a second time.
            dialogueCk = false;

            DialogueBox.SetActive(false);

            StartCoroutine(DoFarewell1());
        }

        public void ButtonEndX()
        {
            UIAccept.Play();

            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;

            dialogueCk = false;

            DialogueBox.SetActive(false);

            StartCoroutine(DoFarewell2());
        }

        public void ButtonAgreeToBetray()
        {
            UIAccept.Play();

            StartCoroutine(DoYesButton());
        }

        IEnumerator DoTalk0()
        {
            //Ally
            TheFarewellButton.SetActive(true);

            RegularCross.SetActive(false);
            Compass.SetActive(false);
            Dialogue0.SetActive(true);
            TheYesButton.SetActive(true);

            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
            ThePlayer.GetComponent<PlayerMovement>().enabled = false;

            DialogueBox.SetActive(true);
            activate = false;
            UpgradeMenu.SoulStoneActive = true;

            // dialogueCk becomes true only after this short wait, so until then a press cannot be
            // routed into ButtonEnd.
            yield return new WaitForSeconds(0.02f);
            dialogueCk = true;
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
        }

        IEnumerator DoFarewell1()
        {
            Dialogue0.SetActive(false);
            Dialogue1.SetActive(false);
            TheYesButton.SetActive(false);

            RegularCross.SetActive(true);
            Compass.SetActive(true);

            // Look, movement and the soul stone flag are restored only after this short wait, once
            // the pages and buttons have been hidden.
            yield return new WaitForSeconds(0.02f);

            UpgradeMenu.SoulStoneActive = false;
            ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
            ThePlayer.GetComponent<PlayerMovement>().enabled = true;

            //Play Animation
            Necro1.GetComponent<Animation>().Play("MagicArea");
            Necro2.GetComponent<Animation>().Play("MagicArea");
            Necro3.GetComponent<Animation>().Play("MagicArea");
            //Blast area
            yield return new WaitForSeconds(1.3f);

            Necro1Group.SetActive(false);
            Necro2Group.SetActive(false);
            Necro3Group.SetActive(false);

            //Activate Area
            BlastArea1.SetActive(true);
            BlastArea2.SetActive(true);
            BlastArea3.SetActive(true);
        }

        IEnumerator DoFarewell2()
        {
            Dialogue0.SetActive(false);
            Dialogue1.SetActive(false);
            TheYesButton.SetActive(false);

            RegularCross.SetActive(true);

            yield return new WaitForSeconds(0.02f);

            BlackScreen.SetActive(true);

            yield return new WaitForSeconds(2f);

            //Special event ends true
            QuestManager.AldEnd = 10;
            QuestManager.QuestUpdate = true;

            BlackScreen.SetActive(false);

            UpgradeMenu.SoulStoneActive = false;
            GlobalHealth.SpecialEvent = true;

            LoaderUI.SetActive(true);

            UpgradeMenu.SoulStoneActive = true;


            progressSlider.value = 0;

            // Random.Range with int arguments excludes the upper bound, so loadGen is 1, 2, 3 or
            // 4, and exactly one image is shown.
            loadGen = Random.Range(1, 5);

            if (loadGen == 1)
            {
                LoadImage1.SetActive(true);
            }

            if (loadGen == 2)
            {
                LoadImage2.SetActive(true);
            }

            if (loadGen == 3)
            {
                LoadImage3.SetActive(true);
            }

            if (loadGen == 4)
            {
                LoadImage4.SetActive(true);
            }

            PlayCanvas.SetActive(false);

            yield return new WaitForSeconds(0.1f);

            // Loads the scene at build index 42; with activation held back, Unity reports progress
            // only up to 0.9 until activation is allowed.
            AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(42);

            //Don't let the Scene activate
            asyncOperation.allowSceneActivation = false;

            float progress = 0;

            while (!asyncOperation.isDone)
            {
                // MoveTowards moves the shown value by at most Time.deltaTime per frame, about one
                // unit per second, so the bar needs at least 0.9 s to fill; at 60 fps it gains
                // about 0.0167 per frame.
                progress = Mathf.MoveTowards(progress, asyncOperation.progress, Time.deltaTime);
                progressSlider.value = progress;

                // Reaching 0.9 means loading is finished, so the bar jumps to full and activation
                // is allowed, after which isDone becomes true and the loop ends.
                if (progress >= 0.9f)
                {
                    progressSlider.value = 1f;
                    asyncOperation.allowSceneActivation = true;
                }
                yield return null;
            }
        }

        IEnumerator DoYesButton()
        {
            // Swaps the first page for the second and replaces the farewell button with the ending
            // button, so the ordinary farewell is no longer offered.
            TheYesButton.SetActive(false);
            Dialogue0.SetActive(false);
            Dialogue1.SetActive(true);
            TheFarewellButton.SetActive(false);
            TheFarewellEndingButton.SetActive(true);

            yield return new WaitForSeconds(0.01f);
        }
    }
