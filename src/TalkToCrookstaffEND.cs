/*
 * Handles the final talk with Crookstaff at story point 50 and the end-of-game sequence after it.
 * A press inside the trigger opens a farewell panel picked by CharacterConfig.CharacterInPlay and
 * freezes look, movement and weapon swapping. The next press runs DoFarewell1 once, guarded by
 * finalCk. That coroutine saves unlocks and difficulty completions to PlayerPrefs and Steam, and
 * shows the played character with its final level and kill count. It then fades to black for six
 * seconds and loads scene index 3 in the background while driving a progress slider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Steamworks;
using UnityEngine.UI;


public class TalkToCrookstaffEND : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public GameObject RegularCross;
    public GameObject PlayCanvas;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject DialogueBox;
    public GameObject Compass;
    public GameObject DummyCam;
    public GameObject LoadScreenX;
    public GameObject SmallChatBox;

    public GameObject Dialogue50Her;
    public GameObject Dialogue50Bal;
    public GameObject Dialogue50Ana;
    public GameObject Dialogue50Ald;
    public GameObject Dialogue50Tob;
    public GameObject Dialogue50Mys;
    public GameObject Dialogue50Dah;
    public GameObject Dialogue50Kor;
    public GameObject Dialogue50Cai;

    /// <summary>
    /// One banner per difficulty; DoFarewell1 shows the one matching GlobalStats.DifficultyLvl (0
    /// normal, 1 easy, 2 hard, 3 ultra hard).
    /// </summary>
    public GameObject BeatGameEasy;
    public GameObject BeatGameNormal;
    public GameObject BeatGameHard;
    public GameObject BeatGameUltraHard;
    


    public TMP_Text GOKills;
    /// <summary>
    /// Local copies of the global stats, used only to fill the end-screen text.
    /// </summary>
    int iKills;
    public TMP_Text GOLevel;
    int iLevel;
    public GameObject LevelTmp;
    public GameObject KillsTmp;
    public GameObject LevelNo;
    public GameObject KillsNo;

    /// <summary>
    /// For both these and the Dialogue50 panels, CharacterInPlay maps 1 Her, 2 Bal, 3 Ana, 4 Ald, 5
    /// Dah, 6 Mys, 7 Kor, 8 Cai and 9 Tob; any other value shows none.
    /// </summary>
    public GameObject CharHer;
    public GameObject CharBal;
    public GameObject CharAna;
    public GameObject CharAld;
    public GameObject CharTob;
    public GameObject CharDah;
    public GameObject CharMys;
    public GameObject CharKor;
    public GameObject CharCai;


    public GameObject LoaderUI;
    /// <summary>
    /// Filled each frame by the load loop at the end of DoFarewell1.
    /// </summary>
    public Slider progressSlider;
    
    public AudioSource UIAccept;

    bool activate;
    bool dialogueCk;
    /// <summary>
    /// Set after the first close through Action, so later presses cannot rerun the end sequence and
    /// start a second scene load.
    /// </summary>
    bool finalCk;

    public GameObject TheBlackScreen;

    private PlayerInputActions obj_PlayerInputActions;


    void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();

        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += i => Action();
    }
    void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }
    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }


    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
    }







    //START
    void Action()
    {
        if(activate == true && dialogueCk == false)
        {
            JournalMenu.JournalOff = true;

            DialogueManager.CharacterDialogueNo = 9;
            SmallChatBox.SetActive(false);

            StartCoroutine(DoTalk1());
        }
        else if(dialogueCk == true && finalCk == false)
        {
            ButtonEnd();
            finalCk = true;
        }
    }






    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea" && dialogueCk == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Talk to Crookstaff";

            activate = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
        }
    }






    /// <summary>
    /// dialogueCk stays true, and look, movement and weapon swapping stay disabled, because the
    /// sequence ends by replacing the scene.
    /// </summary>
    public void ButtonEnd()
    {
        UIAccept.Play();

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        DialogueBox.SetActive(false);

        StartCoroutine(DoFarewell1());
    }





    IEnumerator DoTalk1()
    {
        // Set before any wait, so the very next press goes to the close branch in Action.
        dialogueCk = true;

        RegularCross.SetActive(false);
        Compass.SetActive(false);

        // Only story point 50 picks a panel; at any other point the box opens with none of these
        // active.
        if(DialogueManager.StoryPoint == 50)
        {
            if(CharacterConfig.CharacterInPlay == 1)
            {
                Dialogue50Her.SetActive(true);
            }
            if(CharacterConfig.CharacterInPlay == 2)
            {
                Dialogue50Bal.SetActive(true);
            }
            if(CharacterConfig.CharacterInPlay == 3)
            {
                Dialogue50Ana.SetActive(true);
            }
            if(CharacterConfig.CharacterInPlay == 4)
            {
                Dialogue50Ald.SetActive(true);
            }
            if(CharacterConfig.CharacterInPlay == 9)
            {
                Dialogue50Tob.SetActive(true);
            }
            if(CharacterConfig.CharacterInPlay == 5)
            {
                Dialogue50Dah.SetActive(true);
            }
            if(CharacterConfig.CharacterInPlay == 6)
            {
                Dialogue50Mys.SetActive(true);
            }
            if(CharacterConfig.CharacterInPlay == 7)
            {
                Dialogue50Kor.SetActive(true);
            }
            if(CharacterConfig.CharacterInPlay == 8)
            {
                Dialogue50Cai.SetActive(true);
            }
        }

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = false;
        ThePlayer.GetComponent<WeaponSwap>().enabled = false;

        DialogueBox.SetActive(true);

        activate = false;

        UpgradeMenu.SoulStoneActive = true;

        yield return new WaitForSeconds(0.02f);

        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
    }


    IEnumerator DoFarewell1()
    {
        // The unlock is saved once, behind the GlobalStats flag. The PlayerPrefs save always
        // happens, while the achievement is set only when the Steam API is initialized.
        if(GlobalStats.UnlockDalrevio == false)
        {
            PlayerPrefs.SetInt("SaveUnlockDalrevio", 1);
            PlayerPrefs.Save();
            if(SteamManager.Initialized)
			{
 				SteamUserStats.SetAchievement("NECROSLAYER_UNLOCKCAIUS");
				SteamUserStats.StoreStats();
 			}
            GlobalStats.UnlockDalrevio = true;
        }

        // One block runs for each value 0 to 3. Every block except easy saves a completion key and
        // sets a GlobalStats flag, and 0 and 2 also set an achievement.
        if(GlobalStats.DifficultyLvl == 0)
        {
            BeatGameNormal.SetActive(true);
            if(SteamManager.Initialized)
			{
 				SteamUserStats.SetAchievement("NECROSLAYER_NORMALGAME");
				SteamUserStats.StoreStats();
 			}
            PlayerPrefs.SetInt("SaveBeatGameNormal", 1);
            PlayerPrefs.Save();
            GlobalStats.BeatGameNormal = true;
        }
        if(GlobalStats.DifficultyLvl == 1)
        {
            BeatGameEasy.SetActive(true);
        }
        if(GlobalStats.DifficultyLvl == 2)
        {
            BeatGameHard.SetActive(true);
            if(SteamManager.Initialized)
			{
 				SteamUserStats.SetAchievement("NECROSLAYER_HARDGAME");
				SteamUserStats.StoreStats();
 			}
            PlayerPrefs.SetInt("SaveBeatGameHard", 1);
            PlayerPrefs.Save();
            GlobalStats.BeatGameHard = true;
        }
        if(GlobalStats.DifficultyLvl == 3)
        {
            BeatGameUltraHard.SetActive(true);
            if(SteamManager.Initialized)
			{
				SteamUserStats.StoreStats();
 			}
            PlayerPrefs.SetInt("SaveBeatGameUltraHard", 1);
            PlayerPrefs.Save();
            GlobalStats.BeatGameUltraHard = true;
        }
        








        //=================================

        if(CharacterConfig.CharacterInPlay == 1)
        {
            CharHer.SetActive(true);
        }
        if(CharacterConfig.CharacterInPlay == 2)
        {
            CharBal.SetActive(true);
        }
        if(CharacterConfig.CharacterInPlay == 3)
        {
            CharAna.SetActive(true);
        }
        if(CharacterConfig.CharacterInPlay == 4)
        {
            CharAld.SetActive(true);
        }
        if(CharacterConfig.CharacterInPlay == 9)
        {
            CharTob.SetActive(true);
        }
        if(CharacterConfig.CharacterInPlay == 5)
        {
            CharDah.SetActive(true);
        }
        if(CharacterConfig.CharacterInPlay == 6)
        {
            CharMys.SetActive(true);
        }
        if(CharacterConfig.CharacterInPlay == 7)
        {
            CharKor.SetActive(true);
        }
        if(CharacterConfig.CharacterInPlay == 8)
        {
            CharCai.SetActive(true);
        }

        LevelTmp.SetActive(true);
        KillsTmp.SetActive(true);
        LevelNo.SetActive(true);
        KillsNo.SetActive(true);

        // Final kill count and level are read at this moment and shown as plain integers.
        iKills = GlobalStats.KillCount;
        GOKills.text = iKills.ToString();

        iLevel = GlobalStats.Level;
        GOLevel.text = iLevel.ToString();









        

        QuestManager.QuestComplete = true;

        TheBlackScreen.SetActive(true);
        // The clip must exist under this name on TheBlackScreen's Animation component. The
        // six-second wait below lets it play before the loading screen covers the view.
        TheBlackScreen.GetComponent<Animation>().Play("BlackFadeInAnim");

        MusicMenu.BeatTheGame = true;

        yield return new WaitForSeconds(6.0f);

        DummyCam.SetActive(true);
        LoadScreenX.SetActive(true);
        PlayerCameraControl.PlayerCamOff = true;

        // With activation off, Unity holds the load at progress 0.9. The shown value moves toward
        // the real progress by at most Time.deltaTime per frame, so a full bar takes at least
        // about 0.9 seconds. Example: at 60 fps each step adds about 0.0167; once the value
        // reaches 0.9 the bar snaps to 1 and activation is allowed, and isDone then ends the loop.
        AsyncOperation operation = SceneManager.LoadSceneAsync(3);
        operation.allowSceneActivation = false;
        float progress = 0f;
        while(!operation.isDone)
        {
            progress = Mathf.MoveTowards(progress, operation.progress, Time.deltaTime);
            progressSlider.value = progress;

            if(progress >= 0.9f)
            {
                progressSlider.value = 1f;
                operation.allowSceneActivation = true;
            }

            yield return null;
        }
    }

}
