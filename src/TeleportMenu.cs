/*
 * Runs one teleport stone. Touching its trigger unlocks the stone, the Action input then opens a
 * paused teleport menu, and a destination button loads another scene behind a loading screen. The
 * StoneCk inspector flags say which stone this instance is. The static TeleportStone flags record
 * unlocked stones for every instance and are mirrored to PlayerPrefs on unlock. Start sets button
 * and lock-icon state from both. The triggers set abletoActivate, Action opens the menu through
 * ActivateSoulStone, ExitTButton closes it, and each Tel method starts a load whose progress its
 * own coroutine draws on the slider.
 */
using EFPController;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.LowLevel;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TeleportMenu : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionDisplayText;

    /// <summary>
    /// Set from the Action press until ExitSoulStone finishes or the player leaves. It blocks a
    /// second menu and pauses OnTriggerStay's work meanwhile.
    /// </summary>
    private bool activate;
    /// <summary>
    /// Set only while the player's PlayerArea is inside the trigger; Action does nothing without
    /// it.
    /// </summary>
    private bool abletoActivate;

    public GameObject LoaderUI;
    public Slider progressSlider;
    public GameObject LoadImage1;
    public GameObject LoadImage2;
    public GameObject LoadImage3;
    public GameObject LoadImage4;
    private int loadGen;

    public AudioSource StoneActivated;
    public AudioSource StoneTravel;
    public AudioSource UISound;
    public AudioSource UIDisabledSound;

    public GameObject ActiveStone;
    public GameObject InactiveStone;

    /// <summary>
    /// Marks this instance as the Mara stone. Mara has no static unlock flag, and TelMara treats it
    /// as always unlocked.
    /// </summary>
    public Boolean MarStoneCk;
    public Boolean VagStoneCk;
    public Boolean ForStoneCk;
    public Boolean AshStoneCk;

    private PlayerInputActions obj_PlayerInputActions;

    public GameObject PlayCanvas;
    public GameObject TCanvas;

    public Button MarButton;
    public Button VagButton;
    public Button ForButton;
    public Button AshButton;

    /// <summary>
    /// Static, so an unlock made at one stone is seen by every later instance in the session. The
    /// same unlock is written to PlayerPrefs as SaveTeleStoneVag, SaveTeleStoneFor or
    /// SaveTeleStoneAsh.
    /// </summary>
    public static bool VagTeleportStone;
    public static bool ForTeleportStone;
    public static bool AshTeleportStone;

    public GameObject VagLockIc;
    public GameObject ForLockIc;
    public GameObject AshLockIc;

    private void Awake()
    {
        // Created in Awake so the object exists before OnEnable enables it. The Actions map is
        // enabled and its Action event is routed to Action.
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += ctx => Action();
    }
    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }
    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    void Start()
    {
        // Replaces the inspector value. The CameraRoot object must carry a SmoothLook component,
        // which the menu turns off and on.
        ThePlayer = GameObject.FindGameObjectWithTag("CameraRoot");

        // All three unlockable destinations start locked; the blocks below open those whose static
        // flag is set.
        VagButton.interactable = false;
        VagLockIc.SetActive(true);

        ForButton.interactable = false;
        ForLockIc.SetActive(true);

        AshButton.interactable = false;
        AshLockIc.SetActive(true);

        // Each block handles this instance's own stone. It shows the active model if that stone is
        // unlocked, and it always disables the button for the place the player is already at.
        if (MarStoneCk == true)
        {
            InactiveStone.SetActive(false);
            ActiveStone.SetActive(true);
            MarButton.interactable = false;
        }

        if (VagStoneCk == true)
        {
            if (VagTeleportStone == true)
            {
                InactiveStone.SetActive(false);
                ActiveStone.SetActive(true);
            }
            VagButton.interactable = false;
        }

        if (ForStoneCk == true)
        {
            if (ForTeleportStone == true)
            {
                InactiveStone.SetActive(false);
                ActiveStone.SetActive(true);
            }
            ForButton.interactable = false;
        }

        if (AshStoneCk == true)
        {
            if (AshTeleportStone == true)
            {
                InactiveStone.SetActive(false);
                ActiveStone.SetActive(true);
            }
            AshButton.interactable = false;
        }




        // Unlocked destinations lose their lock icon and become clickable unless they are this
        // stone. At the Vag stone with Vag unlocked, for example, VagButton stays disabled from
        // above while VagLockIc is hidden.
        if (VagTeleportStone == true)
        {

            if (VagStoneCk == false)
            {
                VagButton.interactable = true;
            }

            VagLockIc.SetActive(false);
        }

        if (ForTeleportStone == true)
        {

            if (ForStoneCk == false)
            {
                ForButton.interactable = true;
            }

            ForLockIc.SetActive(false);
        }

        if (AshTeleportStone == true)
        {

            if (AshStoneCk == false)
            {
                AshButton.interactable = true;
            }

            AshLockIc.SetActive(false);
        }

    }

    /// <summary>
    /// Every Action press reaches this method. It opens the menu only when the player is in range
    /// and the menu is not already open, and it sets activate at once so no second coroutine
    /// starts.
    /// </summary>
    private void Action()
    {
        if (activate == false)
        {
            if (abletoActivate == true)
            {
                StartCoroutine(ActivateSoulStone());

                activate = true;
            }
        }
    }

    /// <summary>
    /// Runs each physics step while the player stays inside. The first touch of a locked stone
    /// unlocks it: the PlayerPrefs key is saved at once, the model swaps, and the static flag is
    /// set so the block does not repeat.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            if (activate == false)
            {

                if (VagStoneCk == true)
                {
                    if (VagTeleportStone == false)
                    {
                        VagLockIc.SetActive(false);

                        PlayerPrefs.SetInt("SaveTeleStoneVag", 1);
                        PlayerPrefs.Save();
                        StoneActivated.Play();
                        InactiveStone.SetActive(false);
                        ActiveStone.SetActive(true);
                        VagTeleportStone = true;
                        // With VagStoneCk cleared, TelVar's own-stone check passes on this
                        // instance afterwards.
                        VagStoneCk = false;
                    }
                }

                if (ForStoneCk == true)
                {
                    if (ForTeleportStone == false)
                    {
                        ForLockIc.SetActive(false);

                        PlayerPrefs.SetInt("SaveTeleStoneFor", 1);
                        PlayerPrefs.Save();
                        StoneActivated.Play();
                        InactiveStone.SetActive(false);
                        ActiveStone.SetActive(true);
                        ForTeleportStone = true;
                        ForStoneCk = false;
                    }
                }

                if (AshStoneCk == true)
                {
                    if (AshTeleportStone == false)
                    {
                        AshLockIc.SetActive(false);

                        PlayerPrefs.SetInt("SaveTeleStoneAsh", 1);
                        PlayerPrefs.Save();
                        StoneActivated.Play();
                        InactiveStone.SetActive(false);
                        ActiveStone.SetActive(true);
                        AshTeleportStone = true;
                        AshStoneCk = false;
                    }
                }

                // The prompt and abletoActivate are renewed every step, so they come back after
                // ExitSoulStone while the player is still in range.
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionDisplayText.text = "Teleport Stone";
                abletoActivate = true;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            // Leaving clears both flags, so Action is ignored until the player comes back in.
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
            abletoActivate = false;
        }
    }

    private IEnumerator ActivateSoulStone()
    {
        // Frees the cursor for the menu. Switching input from the Actions map to the Menu map
        // keeps Action from firing again, and the camera look is stopped.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        UpgradeMenu.SoulStoneActive = true;
        obj_PlayerInputActions.Actions.Disable();
        obj_PlayerInputActions.Menu.Enable();
        StoneActivated.Play();
        ThePlayer.GetComponent<SmoothLook>().enabled = false;
        // The wait comes before Time.timeScale is set to 0 because WaitForSeconds counts scaled
        // time and would never finish while paused.
        yield return new WaitForSeconds(.1f);
        PlayCanvas.SetActive(false);
        TCanvas.SetActive(true);
        Time.timeScale = 0f;

    }

    public void ExitTButton()
    {
        StartCoroutine(ExitSoulStone());
    }

    private IEnumerator ExitSoulStone()
    {
        // Time is resumed first for the same reason: the 0.05 s wait below would not end at a time
        // scale of 0.
        Time.timeScale = 1f;
        UISound.Play();
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        TCanvas.SetActive(false);
        yield return new WaitForSeconds(.05f);
        obj_PlayerInputActions.Menu.Disable();
        obj_PlayerInputActions.Actions.Enable();
        UpgradeMenu.SoulStoneActive = false;

        PlayCanvas.SetActive(true);
        TCanvas.SetActive(false);

        ThePlayer.GetComponent<SmoothLook>().enabled = true;
        // Clearing activate lets another Action press reopen the menu without leaving the trigger,
        // since abletoActivate is still set.
        activate = false;
    }

    /// <summary>
    /// Pending scene loads. Each Tel method adds one, and its coroutine spreads the list's progress
    /// over the slider.
    /// </summary>
    private List<AsyncOperation> scenesToLoad = new List<AsyncOperation>();

    public void TelMara()
    {
        // Mara needs no unlock, so the only case that blocks it is being at the Mara stone itself.
        if (MarStoneCk == false)
        {

            TCanvas.SetActive(false);

            // Time.timeScale is global and survives the scene change, so the pause set by the menu
            // is lifted before loading.
            Time.timeScale = 1f;

            StoneTravel.Play();
            GlobalHealth.PlayerActive = false;

            LoaderUI.SetActive(true);
            // SoulStoneActive stays set and the camera look stays off through the load.
            UpgradeMenu.SoulStoneActive = true;
            ThePlayer.GetComponent<SmoothLook>().enabled = false;

            progressSlider.value = 0;

            // Integer Random.Range(1, 5) gives 1 to 4, so exactly one of the four loading images
            // is shown.
            loadGen = UnityEngine.Random.Range(1, 5);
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

            // Loads by scene name in single mode with activation left on, so the new scene
            // replaces this one as soon as it is ready.
            scenesToLoad.Add(SceneManager.LoadSceneAsync("OldRoad"));

            StartCoroutine(MaraSelect());
        }
        else
        {
            UIDisabledSound.Play();
        }
    }


    private IEnumerator MaraSelect()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // A static location value is written before the load completes. VarSelect, ForSelect and
        // AshSelect write 6, 2 and 2 to their own managers in the same way.
        OldRoadManager.OldRoadLocation = 5;
        float totalProgress = 0;
        for (int i = 0; i < scenesToLoad.Count; i++)
        {
            while (!scenesToLoad[i].isDone)
            {
                // totalProgress is a running sum of each frame's reading, not the latest reading.
                // With one load reporting 0.3 and then 0.6, the slider shows 0.3 and then 0.9, and
                // larger sums are clamped by the slider.
                totalProgress += scenesToLoad[i].progress;
                progressSlider.value = totalProgress / scenesToLoad.Count;
                yield return null;
            }
        }
    }

    public void TelVar()
    {
        // Two checks: this must not be the Vag stone itself, and Vag must be unlocked. Failing
        // either one plays the disabled sound instead of loading.
        if (VagStoneCk == false)
        {
            if (VagTeleportStone == true)
            {
                TCanvas.SetActive(false);

                Time.timeScale = 1f;

                StoneTravel.Play();
                GlobalHealth.PlayerActive = false;

                LoaderUI.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayer.GetComponent<SmoothLook>().enabled = false;

                progressSlider.value = 0;

                loadGen = UnityEngine.Random.Range(1, 5);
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

                // Apart from the checks, the scene name and the coroutine, every step matches
                // TelMara.
                scenesToLoad.Add(SceneManager.LoadSceneAsync("NorthRoad"));

                StartCoroutine(VarSelect());
            }
            else
            {
                UIDisabledSound.Play();
            }
        }
        else
        {
            UIDisabledSound.Play();
        }
    }


    private IEnumerator VarSelect()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // The static value is set before the first yield, so it is written even on a frame where
        // the load is already done.
        NorthRoadManager.NorthRoadLocation = 6;
        float totalProgress = 0;
        for (int i = 0; i < scenesToLoad.Count; i++)
        {
            while (!scenesToLoad[i].isDone)
            {
                totalProgress += scenesToLoad[i].progress;
                progressSlider.value = totalProgress / scenesToLoad.Count;
                yield return null;
            }
        }
    }

    public void TelFor()
    {
        // Same pair of checks as TelVar: ForStoneCk must be clear and ForTeleportStone must be
        // set.
        if (ForStoneCk == false)
        {
            if (ForTeleportStone == true)
            {
                TCanvas.SetActive(false);

                Time.timeScale = 1f;
                StoneTravel.Play();
                GlobalHealth.PlayerActive = false;

                LoaderUI.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayer.GetComponent<SmoothLook>().enabled = false;

                progressSlider.value = 0;

                loadGen = UnityEngine.Random.Range(1, 5);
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

                // ForSelect writes its location value while this load runs.
                scenesToLoad.Add(SceneManager.LoadSceneAsync("ForestOutpost"));

                StartCoroutine(ForSelect());
            }
            else
            {
                UIDisabledSound.Play();
            }
        }
        else
        {
            UIDisabledSound.Play();
        }
    }


    private IEnumerator ForSelect()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        ForestOutpostManager.ForestOutpostLocation = 2;
        float totalProgress = 0;
        for (int i = 0; i < scenesToLoad.Count; i++)
        {
            while (!scenesToLoad[i].isDone)
            {
                totalProgress += scenesToLoad[i].progress;
                progressSlider.value = totalProgress / scenesToLoad.Count;
                yield return null;
            }
        }
    }

    public void TelAsh()
    {
        // Same pair of checks as TelVar: AshStoneCk must be clear and AshTeleportStone must be
        // set.
        if (AshStoneCk == false)
        {
            if (AshTeleportStone == true)
            {
                TCanvas.SetActive(false);

                Time.timeScale = 1f;
                StoneTravel.Play();
                GlobalHealth.PlayerActive = false;

                LoaderUI.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayer.GetComponent<SmoothLook>().enabled = false;

                progressSlider.value = 0;

                loadGen = UnityEngine.Random.Range(1, 5);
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

                // Loads AshlandOutpost in single mode with activation left on, like the other
                // destinations.
                scenesToLoad.Add(SceneManager.LoadSceneAsync("AshlandOutpost"));

                StartCoroutine(AshSelect());
            }
            else
            {
                UIDisabledSound.Play();
            }
        }
        else
        {
            UIDisabledSound.Play();
        }
    }


    private IEnumerator AshSelect()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // Apart from the static written here, this is the same progress loop as MaraSelect.
        AshlandOutpostManager.Location = 2;
        float totalProgress = 0;
        for (int i = 0; i < scenesToLoad.Count; i++)
        {
            while (!scenesToLoad[i].isDone)
            {
                totalProgress += scenesToLoad[i].progress;
                progressSlider.value = totalProgress / scenesToLoad.Count;
                yield return null;
            }
        }
    }
}
