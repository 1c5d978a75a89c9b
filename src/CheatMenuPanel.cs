/*
 * Grants one-time cheats and records their use in PlayerPrefs. Each cheat keeps a static flag: 0
 * means unused, 1 means granted and waiting to be applied, and 2 means applied or loaded from the
 * save. Start reloads the flags, and the buttons only act while a flag is 0. Update applies the
 * experience and weapon-find effects once the pause menu is closed. Potions are added at once by
 * their button.
 */
using UnityEngine;

public class CheatMenuPanel : MonoBehaviour
{

    public static int LoadCheatUse;

    public GameObject CheatScreen;

    public AudioSource Select;
    public AudioSource Select2;
    public AudioSource Deny;

    public static int Level5Cheat;
    public static int WeaponRollCheat;
    public static int PotionsCheat;


    void Start()
    {
        // Any positive saved value reopens the cheat screen and sets PauseMenu1.CheatMenuOn, so a
        // save that has used any cheat shows it from the start.
        LoadCheatUse = PlayerPrefs.GetInt("SaveUsedCheat");

        Level5Cheat = PlayerPrefs.GetInt("SaveCheatBoost");
        WeaponRollCheat = PlayerPrefs.GetInt("SaveCheatWeapon");
        PotionsCheat = PlayerPrefs.GetInt("SaveCheatPotions");

        if (LoadCheatUse > 0)
        {
            PauseMenu1.CheatMenuOn = true;
            CheatScreen.SetActive(true);
        }
    }
    void Update()
    {
        // The effect waits until the pause menu is closed. Moving the flag from 1 to 2 makes sure
        // the 1000 experience is added exactly once.
        if (Level5Cheat == 1 && !PauseMenu1.PauseMenuActive)
        {
            GlobalStats.Experience += 1000;
            Level5Cheat = 2;
        }
        if (WeaponRollCheat == 1 && !PauseMenu1.PauseMenuActive)
        {
            WeaponFindRoll.WeaponFind = true;
            WeaponRollCheat = 2;
        }
    }

    public void Level5CheatButton()
    {
        if (Level5Cheat == 0)
        {
            // Saving 2 rather than 1 means a reload restores the flag as already applied. Update
            // then never grants the experience again, and the button plays Deny.
            PlayerPrefs.SetInt("SaveUsedCheat", 1);
            PlayerPrefs.SetInt("SaveCheatBoost", 2);

            CheatScreen.SetActive(true);
            Select.Play();
            Select2.Play();
            Level5Cheat = 1;
        }
        else
        {
            Deny.Play();
        }
    }
    public void WeaponRollCheatButton()
    {
        if (WeaponRollCheat == 0)
        {
            PlayerPrefs.SetInt("SaveUsedCheat", 1);
            PlayerPrefs.SetInt("SaveCheatWeapon", 2);

            CheatScreen.SetActive(true);
            Select.Play();
            Select2.Play();
            WeaponRollCheat = 1;
        }
        else
        {
            Deny.Play();
        }
    }
    public void PotionCheatButton()
    {
        if (PotionsCheat == 0)
        {

            PlayerPrefs.SetInt("SaveUsedCheat", 1);
            PlayerPrefs.SetInt("SaveCheatPotions", 2);


            CheatScreen.SetActive(true);
            // Potions need no Update step, so they are added right here, and the flag still goes
            // to 1 to block a second use.
            GlobalInventory.LifePotion += 5;
            GlobalInventory.ManaPotion += 5;
            Select.Play();
            Select2.Play();
            PotionsCheat = 1;
        }
        else
        {
            Deny.Play();
        }
    }
}
