/*
 * Runs the game-over screen. Start parks the player object at FromX and counts the death, pushing
 * it to Steam stats when Steam is initialized. After five deaths it turns on easy mode. It shows
 * the kill count and writes souls and every upgrade level to PlayerPrefs before raising
 * RESET.DoReset. The buttons then either load scene 4 in the background behind a loading screen
 * with a progress bar, load scene 1 directly, or quit. Menu input is created in Awake and follows
 * the component's enable state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Steamworks;

public class GameOverMenu : MonoBehaviour
{
    private PlayerInputActions obj_PlayerInputActions;

    public GameObject ThePlayer;
    public Transform FromX;
    public AudioSource ButtonClick;
    public GameObject GameOverCanvas;
    public TMP_Text GOKills;
    int iKills;
    public GameObject LoaderUI;
    public Slider progressSlider;
    int loadGen;
    public GameObject LoadImage1;
    public GameObject LoadImage2;
    public GameObject LoadImage3;
    public GameObject LoadImage4;

    int saveSouls;
    int savePLife;
    int savePMana;
    int savePLifePotion;
    int savePManaPotion;
    int savePMagicSword;
    int savePMeleeDef;
    int savePMagicDef;
    int savePReroll;
    int savePSoulFind;
    int savePItemFind;
    int saveDeaths;

    void Start()
    {
        // Parks the player at a fixed spot with the camera control flag set off, so the scene
        // behind the menu stays still.
        CharacterConfig.CharacterInPlay = 0;
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayer.transform.position = FromX.transform.position;
        ThePlayer.transform.eulerAngles = FromX.transform.eulerAngles;
        PlayerCameraControl.PlayerCamOff = true;

        // The increment comes before the save, so Steam and PlayerPrefs both receive the new
        // total, for example 4 becomes 5.
        GlobalStats.DeathCount++;
        saveDeaths = GlobalStats.DeathCount;
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetStat("NECROSLAYER_DEATHS", saveDeaths);
            SteamUserStats.StoreStats();
        }
        PlayerPrefs.SetInt("SaveDeaths", saveDeaths);

        // This uses >= rather than ==, so every game over from the fifth on sets easy mode and the
        // achievement again, which leaves the same result.
        if (GlobalStats.DeathCount >= 5)
        {
            if (SteamManager.Initialized)
            {
                SteamUserStats.SetAchievement("NECROSLAYER_EASYMODE");
                SteamUserStats.StoreStats();
            }
            PlayerPrefs.SetInt("SaveEasyMode", 1);
            GlobalStats.EasyMode = true;
        }

        // The cursor is freed so the menu buttons can be clicked. The button coroutines lock it
        // again.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        iKills = GlobalStats.KillCount;
        GOKills.text = iKills.ToString();

        // Each value is copied to a field and written under its own key. A new upgrade stat needs
        // its own pair of lines here to survive the reset that follows.
        saveSouls = GlobalInventory.Souls;
        PlayerPrefs.SetInt("SaveSouls", saveSouls);
        savePLife = GlobalStats.PLifeUpgrade;
        PlayerPrefs.SetInt("SavePLife", savePLife);
        savePMana = GlobalStats.PManaUpgrade;
        PlayerPrefs.SetInt("SavePMana", savePMana);
        savePLifePotion = GlobalStats.PLifePotionPotencyUpgrade;
        PlayerPrefs.SetInt("SavePLifePotion", savePLifePotion);
        savePManaPotion = GlobalStats.PManaPotionPotencyUpgrade;
        PlayerPrefs.SetInt("SavePManaPotion", savePManaPotion);
        savePMagicSword = GlobalStats.PMagicSwordUpgrade;
        PlayerPrefs.SetInt("SavePMagicSword", savePMagicSword);
        savePMeleeDef = GlobalStats.PMeleeDef;
        PlayerPrefs.SetInt("SavePMeleeDef", savePMeleeDef);
        savePMagicDef = GlobalStats.PMagicDef;
        PlayerPrefs.SetInt("SavePMagicDef", savePMagicDef);
        savePReroll = GlobalStats.PWeaponRerollMax;
        PlayerPrefs.SetInt("SavePReroll", savePReroll);
        savePSoulFind = GlobalStats.PSoulFindUpgrade;
        PlayerPrefs.SetInt("SavePSoulFind", savePSoulFind);
        savePItemFind = GlobalStats.PItemFindUpgrade;
        PlayerPrefs.SetInt("SavePItemFind", savePItemFind);

        // Raised last, after every stat above has already been read and saved.
        RESET.DoReset = true;
    }
    private void Awake()
    {

        // Awake runs before OnEnable, so the actions object already exists when OnEnable enables
        // it.
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Menu.Enable();
    }
    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();

    }
    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    public void NewGameButton()
    {
        StartCoroutine(NewGameStart());
    }

    IEnumerator NewGameStart()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        GameOverCanvas.SetActive(false);
        ButtonClick.Play();

        LoaderUI.SetActive(true);
        progressSlider.value = 0;
        // The integer Random.Range excludes its maximum, so this gives 1 to 4 and exactly one of
        // the four images is shown.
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

        // The short wait lets the click sound start before menu input is disabled and loading
        // begins.
        yield return new WaitForSeconds(0.1f);
        obj_PlayerInputActions.Menu.Disable();

        AsyncOperation operation = SceneManager.LoadSceneAsync(4);
        // While activation is held back, Unity stops the reported progress at 0.9. That is why the
        // loop treats 0.9 as finished and only then allows the switch.
        operation.allowSceneActivation = false;

        float progress = 0;
        while (!operation.isDone)
        {
            // MoveTowards limits the bar to 1 unit per second of game time. At 60 fps each frame
            // adds about 0.017, so reaching 0.9 takes at least about 0.9 s even if loading is
            // instant.
            progress = Mathf.MoveTowards(progress, operation.progress, Time.deltaTime);
            progressSlider.value = progress;

            if (progress >= 0.9f)
            {
                progressSlider.value = 1;
                operation.allowSceneActivation = true;
            }

            yield return null;
        }
    }

    public void GOMMButton()
    {
        StartCoroutine(GOMMStart());
    }

    IEnumerator GOMMStart()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        ButtonClick.Play();
        yield return new WaitForSeconds(0.1f);
        // Loads the scene synchronously after the same short sound delay, with no loading screen.
        SceneManager.LoadScene(1);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
