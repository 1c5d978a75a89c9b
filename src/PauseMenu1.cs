/*
 * Drives the in-game pause screen and the level-up weapon upgrade screen by freezing play with
 * Time.timeScale 0, freeing the cursor and swapping the enabled input action map, then undoing all
 * three on the way out. The PauseMenu input callback toggles the pause screen, and on opening it
 * refreshes weapon groups, stat texts, curse messages, inventory icons and relic counts from
 * global static state. Update polls shared static flags every frame. It opens the upgrade screen
 * once when WeaponUpgradeActivate is raised, closes it when upgrade points run out, and otherwise
 * shows the sub-panel chosen by WeaponUpgradeSwitch, which the button handlers set. The public
 * static flags can be set from outside this class to raise the upgrade screen or to show or hide
 * the cheat button.
 */
using EFPController;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.InputSystem;
using System.Collections;


public class PauseMenu1 : MonoBehaviour
{
    /// <summary>
    /// Start replaces both references with tag lookups (PlayerMaster and CameraRoot), so anything
    /// assigned in the Inspector is overwritten. The camera object must carry a SmoothLook
    /// component, because pause, resume, the upgrade screen and MMButton all enable or disable it.
    /// </summary>
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    /// <summary>
    /// Hidden by the DisableFadeIn coroutine one second of scaled time after Start.
    /// </summary>
    public GameObject FadeIn;
    /// <summary>
    /// Static, so every instance and other scripts share it. It is true while the pause screen is
    /// open, is set only by PauseMenu, and is cleared by PauseMenu or ReturnButton. Update uses it
    /// to decide whether the options flag should hide or show the pause screen.
    /// </summary>
    public static bool PauseMenuActive;
    /// <summary>
    /// One-shot request. When it is set and the player is not dead, the next Update opens the
    /// upgrade screen and clears the flag inside the same branch.
    /// </summary>
    public static bool WeaponUpgradeActivate;
    /// <summary>
    /// True while the level-up upgrade screen is open. It blocks the pause input in PauseMenu and
    /// makes Update close the screen as soon as GlobalStats.WeaponUpgradePoints reaches 0.
    /// </summary>
    public static bool WeaponUpgradeOnLevelup;

    /// <summary>
    /// UISound plays when a click is accepted. DisableSound plays when a panel button targets the
    /// panel that is already selected.
    /// </summary>
    public AudioSource UISound;
    public AudioSource DisableSound;

    /// <summary>
    /// DummyCam and LoadScreenX are only ever switched on, in MMButton, just before the scene load.
    /// </summary>
    public GameObject DummyCam;
    public GameObject LoadScreenX;
    /// <summary>
    /// Stays false until the first OnDisable. Because of this, the OnEnable that runs right after
    /// Awake leaves the Awake setup alone. After any disable and enable cycle, it makes OnEnable
    /// turn the input maps back on.
    /// </summary>
    private bool doMenuCk;
    
    public GameObject ChatBox;

    public GameObject PauseScreen1;
    /// <summary>
    /// IconBolt and IconAxe are chosen from WeaponSwap.WeaponEquip each time the pause screen
    /// opens. Tutorial1 and Tutorial2 are hidden at that moment.
    /// </summary>
    public GameObject IconBolt;
    public GameObject IconAxe;
    public GameObject Tutorial1;
    public GameObject Tutorial2;

    /// <summary>
    /// While the upgrade screen is shown, EventSystemRegular and WFRollImages are switched off.
    /// Both exits switch them back on.
    /// </summary>
    public GameObject WeaponUpgradeScreen;
    public GameObject EventSystemRegular;
    public GameObject WFRollImages;

    /// <summary>
    /// Each number maps to one GlobalInventory weapon flag: 1 Crossbow, 2 MagicStaff, 3 GreatSword,
    /// 4 ThrowAxe, 5 PoleArm, 6 GhostSwords, 7 MagicBurst, 8 GhostFlame, 9 GhostSpirit and 10
    /// GhostDagger. These groups are refreshed only when the pause screen opens.
    /// </summary>
    public GameObject Weapon1Group;
    public GameObject Weapon2Group;
    public GameObject Weapon3Group;
    public GameObject Weapon4Group;
    public GameObject Weapon5Group;
    public GameObject Weapon6Group;
    public GameObject Weapon7Group;
    public GameObject Weapon8Group;
    public GameObject Weapon9Group;
    public GameObject Weapon10Group;

    /// <summary>
    /// Uses the same number-to-weapon mapping as the groups above, but for the level-up upgrade
    /// screen. These rows are refreshed only when Update opens that screen.
    /// </summary>
    public GameObject Weapon1lvlGroup;
    public GameObject Weapon2lvlGroup;
    public GameObject Weapon3lvlGroup;
    public GameObject Weapon4lvlGroup;
    public GameObject Weapon5lvlGroup;
    public GameObject Weapon6lvlGroup;
    public GameObject Weapon7lvlGroup;
    public GameObject Weapon8lvlGroup;
    public GameObject Weapon9lvlGroup;
    public GameObject Weapon10lvlGroup;

    /// <summary>
    /// Sub-panels of the pause screen. For switch values 0 to 7, Update leaves at most one of them
    /// active.
    /// </summary>
    public GameObject WeaponUpgradeMenu;
    public GameObject StatsMenu;
    public GameObject MapMenu;
    public GameObject InventoryMenu;
    public GameObject ControlsMenu;
    public GameObject QuitMenu;
    public GameObject CheatMenu;

    /// <summary>
    /// Static, so the chosen panel survives closing the pause screen and is shown again on the next
    /// open. For value 1 Update hides every panel. Values outside 0 to 7 leave the panels as they
    /// were.
    /// </summary>
    public static int WeaponUpgradeSwitch; // 0 = Weapon Upgrades, 1 = Options, 2 = Quit, 3 = Inventory, 4 = Stats, 5 = Cheat, 6 = Controls, 7 = Map

    //Inventory UI
    public GameObject IcHerwigSword;
    /// <summary>
    /// These inventory icons, together with IcHerwigSword above, are all hidden on each pause open.
    /// Only the ones matching the current character or a GlobalInventory flag are then shown again.
    /// </summary>
    public GameObject IcHerwigShield;
    public GameObject IcBalthorAxe;
    public GameObject IcBalthorShield;
    public GameObject IcAnamusFists;
    public GameObject IcAnamusClub;
    public GameObject IcAldrenDaggers;
    public GameObject IcTobiasSword;
    public GameObject IcTobiasHammer;
    public GameObject IcDahkilMace;
    public GameObject IcDahkilShield;
    public GameObject IcMysanaRelic;
    public GameObject IcMysanaSiphon;
    public GameObject IcMysanaShield;
    public GameObject IcMysanaMM;
    public GameObject IcKortakoshSword;
    public GameObject IcKortakoshMM;
    public GameObject IcDalrevioSword;
    public GameObject IcDalrevioShield;
    public GameObject IcTorch;
    public GameObject IcMageFlame;
    public GameObject IcCrossbow;
    public GameObject IcMagicStaff;
    public GameObject IcGreatsword;
    public GameObject IcThrowAxe;
    public GameObject IcPolearm;
    public GameObject IcGhostSwords;
    public GameObject IcGhostMagic;
    public GameObject IcGhostFlame;
    public GameObject IcGhostSpirit;
    public GameObject IcGhostDagger;

    /// <summary>
    /// Recounted from zero on each pause open by adding one for every true Gold1..Gold50 or
    /// Silver1..Silver50 flag, so each total ranges from 0 to 50.
    /// </summary>
    private int TotalGoldRelics;
    private int TotalSilverRelics;
    public TMP_Text GoldRelicTotalNo;
    private int iGoldRelicTotalNo;
    public TMP_Text SilverRelicTotalNo;
    private int iSilverRelicTotalNo;
    public GameObject IcRelicSword;
    public GameObject IcBoxofHerbs;
    public GameObject IcDeadCat;
    public GameObject IcAliveCat;
    public GameObject IcEmptyBottle;
    public GameObject IcFullBottle;
    public GameObject IcFamilyNecklace;
    public GameObject IcTavernKey;
    public GameObject IcQuestBook;
    public GameObject IcRope;
    public GameObject IcIceStaff;
    public GameObject IcMemoryShard;
    public GameObject IcGlyphKey;
    public GameObject IcIceShard;
    public GameObject IcFireShard;
    public GameObject IcThunderShard;
    public GameObject IcRevivePotion;
    public GameObject IcMushroom;
    public GameObject IcHerb;
    public GameObject IcFlower;

    //Stats UI
    public TMP_Text PMLevel;
    /// <summary>
    /// Each i- or ic-prefixed field holds the value last written to the text beside it and is read
    /// only to format that text. Nothing else reads it back.
    /// </summary>
    private int iLevel;
    public TMP_Text PMEnd;
    private int iEnd;
    public TMP_Text PMcEnd;
    private int icEnd;
    public TMP_Text PMMana;
    /// <summary>
    /// Max mana and max spirit are formatted from these floats as they are. Current mana and spirit
    /// are cast to int first, so the two texts of a pair can differ in form.
    /// </summary>
    private float iMana;
    public TMP_Text PMcMana;
    private float icMana;
    public TMP_Text PMSpirit;
    private float iSpirit;
    public TMP_Text PMcSpirit;
    private float icSpirit;

    public TMP_Text PMAttackDamage;
    private int iAttackDamage;
    public TMP_Text PMMagicDamage;
    private int iMagicDamage;
    public TMP_Text PMMeleeDefense;
    private int iMeleeDefense;
    public TMP_Text PMMagicDefense;
    private int iMagicDefense;

    /// <summary>
    /// Armor bonus texts. Several backing fields are floats, so a fractional bonus keeps its
    /// fractional part in the text instead of being cut to a whole number.
    /// </summary>
    public TMP_Text ArmorLife;
    private int iArmorLife;
    public TMP_Text ArmorMana;
    private float iArmorMana;
    public TMP_Text ArmorSpirit;
    private float iArmorSpirit;
    public TMP_Text ArmorAttack;
    private int iArmorAttack;
    public TMP_Text ArmorMagic;
    private float iArmorMagic;
    public TMP_Text ArmorMeleeDef;
    private float iArmorMeleeDef;
    public TMP_Text ArmorMagicDef;
    private float iArmorMagicDef;
    public TMP_Text ArmorGhostWeapon;
    private float iArmorGhostWeapon;
    public TMP_Text ArmorKnockback;
    private float iArmorKnockback;
    public TMP_Text ArmorManaRegen;
    private float iArmorManaRegen;

    /// <summary>
    /// Relic and soul-upgrade counts, read straight from GlobalStats and written to these texts
    /// only when the pause screen opens.
    /// </summary>
    public TMP_Text PMRelicLife;
    private int iRelicLife;
    public TMP_Text PMRelicMana;
    private int iRelicMana;
    public TMP_Text PMSoulLife;
    private int iSoulLife;
    public TMP_Text PMSoulMana;
    private int iSoulMana;
    public TMP_Text PMSoulPotLife;
    private int iSoulPotLife;
    public TMP_Text PMSoulPotMana;
    private int iSoulPotMana;
    public TMP_Text PMSoulMeleeDef;
    private int iSoulMeleeDef;
    public TMP_Text PMSoulMagicDef;
    private int iSoulMagicDef;
    public TMP_Text PMSoulGWDam;
    private int iSoulGWDam;

    /// <summary>
    /// The header and the four messages are picked from GlobalStats.TheCurse on each pause open.
    /// </summary>
    public GameObject CurseHeader;
    public GameObject Curse1Message;
    public GameObject Curse2Message;
    public GameObject Curse3Message;
    public GameObject Curse4Message;

    /// <summary>
    /// Shown only if GlobalStats.EvilMagicProtection is true at the moment the pause screen opens.
    /// </summary>
    public GameObject EvilMagicProtectionMessage;

    /// <summary>
    /// Copy of GlobalInventory.Souls, written to PlayerPrefs under the key SaveSouls each time the
    /// pause screen opens.
    /// </summary>
    private int saveSouls;

    /// <summary>
    /// CheatMenuOn and CheatMenuOff are one-shot requests. The next Update consumes each one, shows
    /// or hides this button, and clears the flag.
    /// </summary>
    public GameObject CheatMenuButton;
    public static bool CheatMenuOff;
    public static bool CheatMenuOn;

    //Players inputs
    PlayerInputActions obj_PlayerInputActions;

    /// <summary>
    /// Creates the generated input wrapper and enables only its Actions map. The Actions and Menu
    /// maps both route their PauseMenu action to PauseMenu, so the pause key works whichever of the
    /// two maps is currently enabled.
    /// </summary>
    void Awake()
    {
        //Intializing all the inputs at once like PlayerActions.SelectButton.performed
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        // Every performed event on either pause action calls PauseMenu, which decides by itself
        // whether to open, close or ignore the input.
        obj_PlayerInputActions.Actions.PauseMenu.performed += context => { PauseMenu(); };
        // The Menu map is not enabled here. Pause, the upgrade screen and their exits swap between
        // the two maps later.
        obj_PlayerInputActions.Menu.PauseMenu.performed += context => { PauseMenu(); };
    }

    /// <summary>
    /// On the first enable the flag is still false, so the Actions-only state set in Awake stays.
    /// After a disable, enabling the whole wrapper turns on both the Actions and the Menu map.
    /// </summary>
    void OnEnable()
    {
        if (doMenuCk == true)
        {
            // Enabling the whole wrapper at once puts both maps on until the next map swap narrows
            // it down again.
            obj_PlayerInputActions.Enable();
        }
    }

    /// <summary>
    /// Disables every map so a disabled or destroyed menu stops receiving pause callbacks. It also
    /// arms doMenuCk for the next OnEnable.
    /// </summary>
    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
        doMenuCk = true;
    }


    // Start is called before the first frame update
    void Start()
    {
        // Requests a soft save at scene start. The same flag is raised again each time the pause
        // screen opens.
        SOFTSAVE.DoSoftSave = true;
        // Objects tagged PlayerMaster and CameraRoot must exist when Start runs. Both are looked
        // up only once, and later code calls GetComponent on them without checks.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        // WaitForSeconds counts scaled time. If the game is paused with timeScale 0 within the
        // first second, the fade object stays up until play resumes.
        StartCoroutine(DisableFadeIn());

    }

    // Update is called once per frame
    void Update()
    {
        // Update keeps running while Time.timeScale is 0, which is what lets this polling work
        // during pause and on the upgrade screen. The cheat flags are handled first, on every
        // frame, before any branch can return early.
        if (CheatMenuOn == true)
        {
            CheatMenuButton.SetActive(true);
            CheatMenuOn = false;
        }
        // Checked after CheatMenuOn, so if both are raised in the same frame the button ends up
        // hidden. Resetting WeaponUpgradeSwitch to 0 moves the selection off the cheat panel (5),
        // so the chain below shows the upgrade panel instead.
        if (CheatMenuOff == true)
        {
            WeaponUpgradeSwitch = 0;
            CheatMenuButton.SetActive(false);
            CheatMenuOff = false; 
        }

        // One-shot opening of the level-up screen. The flag is cleared only inside this branch, so
        // while GlobalHealth.PlayerDied is true the request stays pending and opens once the
        // player is no longer dead.
        if (WeaponUpgradeActivate == true && GlobalHealth.PlayerDied == false)
        {
            // The cursor is freed so the upgrade screen can be clicked.
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;

            // Swapping to the Menu map stops gameplay actions while the screen is up. Both exit
            // paths swap back to Actions.
            obj_PlayerInputActions.Actions.Disable();
            obj_PlayerInputActions.Menu.Enable();
            
            WFRollImages.SetActive(false);
            ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
            // Freezes time-scaled gameplay. Update and UI input keep running.
            Time.timeScale = 0;

            // The regular event system is turned off while the upgrade screen is up, and both
            // exits turn it back on.
            EventSystemRegular.SetActive(false);
            WeaponUpgradeScreen.SetActive(true);
            
            // Shows the level row of each owned weapon, using the same numbering as the
            // pause-screen groups. For example, owning only Crossbow and GhostDagger shows rows 1
            // and 10 and hides the other eight.
            if (GlobalInventory.Crossbow == true)
            {
                Weapon1lvlGroup.SetActive(true);
            }
            else
            {
                Weapon1lvlGroup.SetActive(false);
            }
            if (GlobalInventory.MagicStaff == true)
            {
                Weapon2lvlGroup.SetActive(true);
            }
            else
            {
                Weapon2lvlGroup.SetActive(false);
            }
            if (GlobalInventory.GreatSword == true)
            {
                Weapon3lvlGroup.SetActive(true);
            }
            else
            {
                Weapon3lvlGroup.SetActive(false);
            }
            if (GlobalInventory.ThrowAxe == true)
            {
                Weapon4lvlGroup.SetActive(true);
            }
            else
            {
                Weapon4lvlGroup.SetActive(false);
            }
            if (GlobalInventory.PoleArm == true)
            {
                Weapon5lvlGroup.SetActive(true);
            }
            else
            {
                Weapon5lvlGroup.SetActive(false);
            }
            if (GlobalInventory.GhostSwords == true)
            {
                Weapon6lvlGroup.SetActive(true);
            }
            else
            {
                Weapon6lvlGroup.SetActive(false);
            }
            if (GlobalInventory.MagicBurst == true)
            {
                Weapon7lvlGroup.SetActive(true);
            }
            else
            {
                Weapon7lvlGroup.SetActive(false);
            }
            if (GlobalInventory.GhostFlame == true)
            {
                Weapon8lvlGroup.SetActive(true);
            }
            else
            {
                Weapon8lvlGroup.SetActive(false);
            }
            if (GlobalInventory.GhostSpirit == true)
            {
                Weapon9lvlGroup.SetActive(true);
            }
            else
            {
                Weapon9lvlGroup.SetActive(false);
            }
            if (GlobalInventory.GhostDagger == true)
            {
                Weapon10lvlGroup.SetActive(true);
            }
            else
            {
                Weapon10lvlGroup.SetActive(false);
            }

            // From here on the screen counts as open: PauseMenu ignores the pause input, and the
            // next branch closes the screen once points reach 0. The look component ends this
            // frame enabled. Returning skips the panel chain and the options checks for this
            // frame.
            WeaponUpgradeOnLevelup = true;
            ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
            WeaponUpgradeActivate = false;
            return;
        }

        else if (WeaponUpgradeOnLevelup == true && GlobalStats.WeaponUpgradePoints == 0)
        {
            // Auto-close once every upgrade point is spent, reversing each step of the opening
            // branch. While points are still above 0 the chain falls through to the panel
            // selection, so the screen stays open. For example, with 2 points left nothing closes,
            // and the frame after the second upgrade brings the points to 0, the screen closes.
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            EventSystemRegular.SetActive(true);
            // Hides the upgrade screen and brings back the regular event system and WFRollImages,
            // the reverse of the opening branch.
            WeaponUpgradeScreen.SetActive(false);
            WFRollImages.SetActive(true);
            // Time.timeScale is global, so this resumes all time-scaled gameplay.
            Time.timeScale = 1;
            obj_PlayerInputActions.Menu.Disable();
            obj_PlayerInputActions.Actions.Enable();
            // Clearing the flag lets the pause input through again and stops this branch from
            // running on later frames.
            WeaponUpgradeOnLevelup = false;
            return;
        }

        else if (WeaponUpgradeSwitch == 0)
        {
            // Panel selection runs on every frame where neither upgrade branch returned, not only
            // while the pause screen is open. Each case sets every panel explicitly, so a panel
            // left over from an earlier choice is hidden.
            CheatMenu.SetActive(false);
            WeaponUpgradeMenu.SetActive(true);
            InventoryMenu.SetActive(false);
            StatsMenu.SetActive(false);
            MapMenu.SetActive(false);
            ControlsMenu.SetActive(false);
            QuitMenu.SetActive(false);
        }

        else if (WeaponUpgradeSwitch == 1)
        {
            // Value 1 hides every panel.
            CheatMenu.SetActive(false);
            WeaponUpgradeMenu.SetActive(false);
            InventoryMenu.SetActive(false);
            StatsMenu.SetActive(false);
            MapMenu.SetActive(false);
            ControlsMenu.SetActive(false);
            QuitMenu.SetActive(false);
        }

        else if (WeaponUpgradeSwitch == 2)
        {
            // Quit panel only. Leaving the game or returning to the main scene happens through
            // ExitGame and MMButton.
            CheatMenu.SetActive(false);
            WeaponUpgradeMenu.SetActive(false);
            InventoryMenu.SetActive(false);
            StatsMenu.SetActive(false);
            MapMenu.SetActive(false);
            ControlsMenu.SetActive(false);
            QuitMenu.SetActive(true);
        }


        else if (WeaponUpgradeSwitch == 3)
        {
            // Inventory panel. Its icons were already refreshed when the pause screen opened.
            CheatMenu.SetActive(false);
            WeaponUpgradeMenu.SetActive(false);
            QuitMenu.SetActive(false);
            StatsMenu.SetActive(false);
            MapMenu.SetActive(false);
            ControlsMenu.SetActive(false);
            InventoryMenu.SetActive(true);
        }

        else if (WeaponUpgradeSwitch == 4)
        {
            // Stats panel. Its texts hold the values captured at the moment of pausing.
            CheatMenu.SetActive(false);
            WeaponUpgradeMenu.SetActive(false);
            QuitMenu.SetActive(false);
            InventoryMenu.SetActive(false);
            MapMenu.SetActive(false);
            ControlsMenu.SetActive(false);
            StatsMenu.SetActive(true);
        }

        else if (WeaponUpgradeSwitch == 5)
        {
            // Cheat panel. CheatMenuOff moves the selection away from this case by resetting the
            // switch to 0.
            WeaponUpgradeMenu.SetActive(false);
            QuitMenu.SetActive(false);
            StatsMenu.SetActive(false);
            InventoryMenu.SetActive(false);
            MapMenu.SetActive(false);
            ControlsMenu.SetActive(false);
            CheatMenu.SetActive(true);
        }

        else if (WeaponUpgradeSwitch == 6)
        {
            // Controls panel.
            CheatMenu.SetActive(false);
            WeaponUpgradeMenu.SetActive(false);
            QuitMenu.SetActive(false);
            StatsMenu.SetActive(false);
            MapMenu.SetActive(false);
            InventoryMenu.SetActive(false);
            ControlsMenu.SetActive(true);
        }

        else if (WeaponUpgradeSwitch == 7)
        {
            // Map panel. It is switched off and then on within the same case, so it ends up
            // active.
            CheatMenu.SetActive(false);
            WeaponUpgradeMenu.SetActive(false);
            QuitMenu.SetActive(false);
            StatsMenu.SetActive(false);
            MapMenu.SetActive(false);
            InventoryMenu.SetActive(false);
            ControlsMenu.SetActive(false);
            MapMenu.SetActive(true);
        }

        // While paused, the pause screen and the regular event system follow the options flag
        // every frame: options open hides both, and options closed shows both. When
        // PauseMenuActive is false, neither check changes anything.
        if (MainMenuFunction.OptionsButtonSwitch == false && PauseMenuActive == true)
        {
            EventSystemRegular.SetActive(true);
            PauseScreen1.SetActive(true);
        }

        if (MainMenuFunction.OptionsButtonSwitch == true && PauseMenuActive == true)
        {
            // Hiding the regular event system here leaves input to whatever event system the
            // options view uses.
            EventSystemRegular.SetActive(false);
            PauseScreen1.SetActive(false);
        }
    }

    /// <summary>
    /// Returns to the scene with build index 1. Cursor, input maps and timeScale are restored first
    /// because they are global and persist into the loaded scene. DummyCam and LoadScreenX are
    /// switched on while player look and weapon swapping are turned off.
    /// </summary>
    public void MMButton()
    {
        DummyCam.SetActive(true);
        LoadScreenX.SetActive(true);
        // CharacterInPlay 0 and RESET.DoReset are shared static state set before the load. With
        // CharacterInPlay 0, a later pause open would show no character kit.
        CharacterConfig.CharacterInPlay = 0;
        PlayerCameraControl.PlayerCamOff = true;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // The map swap matches the resume path: Actions on, Menu off.
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Menu.Disable();
        Time.timeScale = 1;
        RESET.DoReset = true;
        ThePlayer.GetComponent<WeaponSwap>().enabled = false;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
        // SceneManager.LoadScene with an index loads that scene from the build settings and
        // replaces the current one, which ends this component.
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Manual exit from the level-up screen. It performs the same restore as the auto-close branch
    /// in Update without waiting for upgrade points to reach 0, and any unspent points stay in
    /// GlobalStats.
    /// </summary>
    public void WUOnLevelExitButton()
    {

        // The cursor is locked again for play.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        EventSystemRegular.SetActive(true);
        WeaponUpgradeScreen.SetActive(false);
        WFRollImages.SetActive(true);
        Time.timeScale = 1;
        // The map swap mirrors the opening branch: Menu off, Actions on.
        obj_PlayerInputActions.Menu.Disable();
        obj_PlayerInputActions.Actions.Enable();
        WeaponUpgradeOnLevelup = false;
    }

    /// <summary>
    /// Application.Quit does nothing in the editor and closes the application in a built player.
    /// </summary>
    public void ExitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Toggles the pause screen from either input map. Opening refreshes every view from global
    /// state, while closing only restores play.
    /// </summary>
    void PauseMenu()
    {
        // The pause input is dropped while the player is dead or while the soul-stone menu, the
        // level-up screen, a weapon find, a weapon roll or the options view is active. As a
        // result, the pause screen never opens on top of those screens.
        if (GlobalHealth.PlayerDied == false && UpgradeMenu.SoulStoneActive == false && WeaponUpgradeOnLevelup == false &&
            WeaponFindManager.InWeaponFind == false && WeaponFindRoll.InWeaponRoll == false && MainMenuFunction.OptionsButtonSwitch == false)
        {
            // Opening path. All refresh work happens only here, so every view shows values as of
            // the moment of pausing and does not update while paused.
            if (PauseMenuActive == false)
            {
                // set correct weapons in player menu group on
                if (GlobalInventory.Crossbow == true)
                {
                    Weapon1Group.SetActive(true);
                }
                else
                {
                    Weapon1Group.SetActive(false);
                }
                if (GlobalInventory.MagicStaff == true)
                {
                    Weapon2Group.SetActive(true);
                }
                else
                {
                    Weapon2Group.SetActive(false);
                }
                if (GlobalInventory.GreatSword == true)
                {
                    Weapon3Group.SetActive(true);
                }
                else
                {
                    Weapon3Group.SetActive(false);
                }
                if (GlobalInventory.ThrowAxe == true)
                {
                    Weapon4Group.SetActive(true);
                }
                else
                {
                    Weapon4Group.SetActive(false);
                }
                if (GlobalInventory.PoleArm == true)
                {
                    Weapon5Group.SetActive(true);
                }
                else
                {
                    Weapon5Group.SetActive(false);
                }
                if (GlobalInventory.GhostSwords == true)
                {
                    Weapon6Group.SetActive(true);
                }
                else
                {
                    Weapon6Group.SetActive(false);
                }
                if (GlobalInventory.MagicBurst == true)
                {
                    Weapon7Group.SetActive(true);
                }
                else
                {
                    Weapon7Group.SetActive(false);
                }
                if (GlobalInventory.GhostFlame == true)
                {
                    Weapon8Group.SetActive(true);
                }
                else
                {
                    Weapon8Group.SetActive(false);
                }
                if (GlobalInventory.GhostSpirit == true)
                {
                    Weapon9Group.SetActive(true);
                }
                else
                {
                    Weapon9Group.SetActive(false);
                }
                if (GlobalInventory.GhostDagger == true)
                {
                    Weapon10Group.SetActive(true);
                }
                else
                {
                    Weapon10Group.SetActive(false);
                }

                // activate pause screen!
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
                // Time is frozen as the screen appears. The ChatBox is hidden whenever the pause
                // screen opens.
                Time.timeScale = 0;
                PauseScreen1.SetActive(true);
                ChatBox.SetActive(false);

                //button indicator
                if (WeaponSwap.WeaponEquip == 3)
                {
                    IconBolt.SetActive(true);
                }
                else
                {
                    IconBolt.SetActive(false);
                }

                // The two checks are independent, so at most one icon shows. For example,
                // WeaponEquip 3 shows the bolt, 6 shows the axe, and any other value shows
                // neither.
                if (WeaponSwap.WeaponEquip == 6)
                {
                    IconAxe.SetActive(true);
                }
                else
                {
                    IconAxe.SetActive(false);
                }

                Tutorial1.SetActive(false);
                Tutorial2.SetActive(false);

                //stats menu
                iLevel = GlobalStats.Level;
                PMLevel.text = iLevel.ToString();
                // Health values are ints shown as they are. For example, MaxHealth 120 and
                // CurrentHealth 87 give the texts 120 and 87.
                iEnd = GlobalHealth.MaxHealth;
                PMEnd.text = iEnd.ToString();
                icEnd = GlobalHealth.CurrentHealth;
                PMcEnd.text = icEnd.ToString();
                iMana = GlobalMana.MaxMana;
                PMMana.text = iMana.ToString();
                icMana = GlobalMana.CurrentMana;
                // The int cast truncates toward zero, so current mana 37.8 shows as 37, while max
                // mana above keeps its float form.
                int intCMana = (int)icMana;
                PMcMana.text = intCMana.ToString();
                iSpirit = SpiritBarManager.MaxSpirit;
                PMSpirit.text = iSpirit.ToString();
                icSpirit = SpiritBarManager.CurrentSpirit;
                // Current spirit is truncated the same way: 12.99 shows as 12.
                int intcsp = (int)icSpirit;
                PMcSpirit.text = intcsp.ToString();

                // Total attack, magic and defense values from GlobalStats, shown as ints.
                iAttackDamage = GlobalStats.BaseDamage;
                PMAttackDamage.text = iAttackDamage.ToString();
                iMagicDamage = GlobalStats.MagicDamage;
                PMMagicDamage.text = iMagicDamage.ToString();
                iMeleeDefense = GlobalStats.TotalMeleeDefense;
                PMMeleeDefense.text = iMeleeDefense.ToString();
                iMagicDefense = GlobalStats.TotalMagicDefense;
                PMMagicDefense.text = iMagicDefense.ToString();

                // Armor bonuses. Fields typed float keep any fractional part in the text.
                iArmorLife = GlobalStats.ArmorLife;
                ArmorLife.text = iArmorLife.ToString();
                iArmorMana = GlobalStats.ArmorMana;
                ArmorMana.text = iArmorMana.ToString();
                iArmorSpirit = GlobalStats.ArmorSpirit;
                ArmorSpirit.text = iArmorSpirit.ToString();
                iArmorAttack = GlobalStats.ArmorAttack;
                ArmorAttack.text = iArmorAttack.ToString();
                iArmorMagic = GlobalStats.ArmorMagic;
                ArmorMagic.text = iArmorMagic.ToString();
                iArmorMeleeDef = GlobalStats.ArmorMeleeDef;
                ArmorMeleeDef.text = iArmorMeleeDef.ToString();
                iArmorMagicDef = GlobalStats.ArmorMagicDef;
                ArmorMagicDef.text = iArmorMagicDef.ToString();
                iArmorGhostWeapon = GlobalStats.ArmorGhostWeapon;
                ArmorGhostWeapon.text = iArmorGhostWeapon.ToString();
                iArmorKnockback = GlobalStats.KnockbackBonus;
                ArmorKnockback.text = iArmorKnockback.ToString();
                iArmorManaRegen = GlobalStats.ManaRegenBonus;
                ArmorManaRegen.text = iArmorManaRegen.ToString();


                // Relic bonuses and soul-stone upgrade levels.
                iRelicLife = GlobalStats.RelicLife;
                PMRelicLife.text = iRelicLife.ToString();
                iRelicMana = GlobalStats.RelicMana;
                PMRelicMana.text = iRelicMana.ToString();
                iSoulLife = GlobalStats.PLifeUpgrade;
                PMSoulLife.text = iSoulLife.ToString();
                iSoulMana = GlobalStats.PManaUpgrade;
                PMSoulMana.text = iSoulMana.ToString();
                iSoulPotLife = GlobalStats.PLifePotionPotencyUpgrade;
                PMSoulPotLife.text = iSoulPotLife.ToString();
                iSoulPotMana = GlobalStats.PManaPotionPotencyUpgrade;
                PMSoulPotMana.text = iSoulPotMana.ToString();
                iSoulMeleeDef = GlobalStats.PMeleeDef;
                PMSoulMeleeDef.text = iSoulMeleeDef.ToString();
                iSoulMagicDef = GlobalStats.PMagicDef;
                PMSoulMagicDef.text = iSoulMagicDef.ToString();
                iSoulGWDam = GlobalStats.PMagicSwordUpgrade;
                PMSoulGWDam.text = iSoulGWDam.ToString();

                // TheCurse selects the message. Values 1 to 4 show the header plus that message, a
                // value above 4 shows only the header, and 0 or below hides the header and all
                // four messages.
                if (GlobalStats.TheCurse > 0)
                {
                    CurseHeader.SetActive(true);
                    if (GlobalStats.TheCurse == 1)
                    {
                        Curse1Message.SetActive(true);
                    }
                    if (GlobalStats.TheCurse == 2)
                    {
                        Curse2Message.SetActive(true);
                    }
                    if (GlobalStats.TheCurse == 3)
                    {
                        Curse3Message.SetActive(true);
                    }
                    if (GlobalStats.TheCurse == 4)
                    {
                        Curse4Message.SetActive(true);
                    }
                }
                else
                {
                    CurseHeader.SetActive(false);
                    Curse1Message.SetActive(false);
                    Curse2Message.SetActive(false);
                    Curse3Message.SetActive(false);
                    Curse4Message.SetActive(false);
                }

                if (GlobalStats.EvilMagicProtection == true)
                {
                    EvilMagicProtectionMessage.SetActive(true);
                }
                else
                {
                    EvilMagicProtectionMessage.SetActive(false);
                }

                //Inventory
                IcHerwigSword.SetActive(false);
                // Every icon is hidden first, so an item lost since the last pause does not keep
                // its icon. The checks below then show again only what is currently owned.
                IcHerwigShield.SetActive(false);
                IcBalthorAxe.SetActive(false);
                IcBalthorShield.SetActive(false);
                IcAnamusFists.SetActive(false);
                IcAnamusClub.SetActive(false);
                IcAldrenDaggers.SetActive(false);
                IcTobiasSword.SetActive(false);
                IcTobiasHammer.SetActive(false);
                IcDahkilMace.SetActive(false);
                IcDahkilShield.SetActive(false);
                IcMysanaRelic.SetActive(false);
                IcMysanaSiphon.SetActive(false);
                IcMysanaShield.SetActive(false);
                IcMysanaMM.SetActive(false);
                IcKortakoshSword.SetActive(false);
                IcKortakoshMM.SetActive(false);
                IcDalrevioSword.SetActive(false);
                IcDalrevioShield.SetActive(false);
                IcTorch.SetActive(false);
                IcMageFlame.SetActive(false);
                IcCrossbow.SetActive(false);
                IcMagicStaff.SetActive(false);
                IcGreatsword.SetActive(false);
                IcThrowAxe.SetActive(false);
                IcPolearm.SetActive(false);
                IcGhostSwords.SetActive(false);
                IcGhostMagic.SetActive(false);
                IcGhostFlame.SetActive(false);
                IcGhostSpirit.SetActive(false);
                IcGhostDagger.SetActive(false);
                IcRelicSword.SetActive(false);
                IcBoxofHerbs.SetActive(false);
                IcDeadCat.SetActive(false);
                IcAliveCat.SetActive(false);
                IcEmptyBottle.SetActive(false);
                IcFullBottle.SetActive(false);
                IcFamilyNecklace.SetActive(false);
                IcTavernKey.SetActive(false);
                IcQuestBook.SetActive(false);
                IcRope.SetActive(false);
                IcIceStaff.SetActive(false);
                IcMemoryShard.SetActive(false);
                IcGlyphKey.SetActive(false);
                IcIceShard.SetActive(false);
                IcFireShard.SetActive(false);
                IcThunderShard.SetActive(false);
                IcRevivePotion.SetActive(false);
                IcMushroom.SetActive(false);
                IcHerb.SetActive(false);
                IcFlower.SetActive(false);

                // The counters restart at zero so repeated pauses do not add onto the previous
                // totals.
                TotalGoldRelics = 0;
                TotalSilverRelics = 0;



                // Starting-kit icons by CharacterInPlay. Characters 1, 2, 3, 4, 5, 8 and 9 get the
                // torch, while 6 and 7 get the mage flame instead. Any other value, such as 0
                // after MMButton, shows no kit.
                if (CharacterConfig.CharacterInPlay == 1)
                {
                    IcHerwigSword.SetActive(true);
                    IcHerwigShield.SetActive(true);
                    IcTorch.SetActive(true);
                }

                if (CharacterConfig.CharacterInPlay == 2)
                {
                    IcBalthorAxe.SetActive(true);
                    IcBalthorShield.SetActive(true);
                    IcTorch.SetActive(true);
                }
                if (CharacterConfig.CharacterInPlay == 3)
                {
                    IcAnamusFists.SetActive(true);
                    IcAnamusClub.SetActive(true);
                    IcTorch.SetActive(true);
                }
                if (CharacterConfig.CharacterInPlay == 4)
                {
                    IcAldrenDaggers.SetActive(true);
                    IcTorch.SetActive(true);
                }
                if (CharacterConfig.CharacterInPlay == 9)
                {
                    IcTobiasSword.SetActive(true);
                    IcTobiasHammer.SetActive(true);
                    IcTorch.SetActive(true);
                }
                if (CharacterConfig.CharacterInPlay == 5)
                {
                    IcDahkilMace.SetActive(true);
                    IcDahkilShield.SetActive(true);
                    IcTorch.SetActive(true);
                }
                if (CharacterConfig.CharacterInPlay == 6)
                {
                    // Character 6 has no sword icon. Its relic icon is handled separately just
                    // below.
                    IcMysanaSiphon.SetActive(true);
                    IcMysanaShield.SetActive(true);
                    IcMysanaMM.SetActive(true);
                    IcMageFlame.SetActive(true);
                }
                // The Mysana relic is checked apart from the character, so it shows for any
                // character whenever GlobalInventory.MysanaRelic is 1.
                if (GlobalInventory.MysanaRelic == 1)
                {
                    IcMysanaRelic.SetActive(true);
                }
                if (CharacterConfig.CharacterInPlay == 7)
                {
                    IcKortakoshSword.SetActive(true);
                    IcKortakoshMM.SetActive(true);
                    IcMageFlame.SetActive(true);
                }
                if (CharacterConfig.CharacterInPlay == 8)
                {
                    IcDalrevioSword.SetActive(true);
                    IcDalrevioShield.SetActive(true);
                    IcTorch.SetActive(true);
                }

                // Collectable weapons use the same flags as the pause and upgrade weapon groups.
                // MagicBurst drives the IcGhostMagic icon.
                if (GlobalInventory.Crossbow == true)
                {
                    IcCrossbow.SetActive(true);
                }
                if (GlobalInventory.MagicStaff == true)
                {
                    IcMagicStaff.SetActive(true);
                }
                if (GlobalInventory.GreatSword == true)
                {
                    IcGreatsword.SetActive(true);
                }
                if (GlobalInventory.ThrowAxe == true)
                {
                    IcThrowAxe.SetActive(true);
                }
                if (GlobalInventory.PoleArm == true)
                {
                    IcPolearm.SetActive(true);
                }
                if (GlobalInventory.GhostSwords == true)
                {
                    IcGhostSwords.SetActive(true);
                }
                if (GlobalInventory.MagicBurst == true)
                {
                    IcGhostMagic.SetActive(true);
                }
                if (GlobalInventory.GhostFlame == true)
                {
                    IcGhostFlame.SetActive(true);
                }
                if (GlobalInventory.GhostSpirit == true)
                {
                    IcGhostSpirit.SetActive(true);
                }
                if (GlobalInventory.GhostDagger == true)
                {
                    IcGhostDagger.SetActive(true);
                }

                // Boolean quest-item flags show their icon when true.
                if (GlobalInventory.RelicSword == true)
                {
                    IcRelicSword.SetActive(true);
                }
                if (GlobalInventory.BoxofHerbs == true)
                {
                    IcBoxofHerbs.SetActive(true);
                }
                if (GlobalInventory.DeadCat == true)
                {
                    IcDeadCat.SetActive(true);
                }
                if (GlobalInventory.AliveCat == true)
                {
                    IcAliveCat.SetActive(true);
                }
                if (GlobalInventory.EmptyBottle == true)
                {
                    IcEmptyBottle.SetActive(true);
                }
                if (GlobalInventory.FullBottle == true)
                {
                    IcFullBottle.SetActive(true);
                }
                if (GlobalInventory.FamilyNecklace == true)
                {
                    IcFamilyNecklace.SetActive(true);
                }
                // Integer flags such as TavernKey, QuestBook, Rope, GlyphKey, the three shards and
                // RevivePotion show their icon only when equal to 1. Zero or any other value
                // leaves the icon hidden.
                if (GlobalInventory.TavernKey == 1)
                {
                    IcTavernKey.SetActive(true);
                }
                if (GlobalInventory.QuestBook == 1)
                {
                    IcQuestBook.SetActive(true);
                }
                if (GlobalInventory.Rope == 1)
                {
                    IcRope.SetActive(true);
                }
                if (GlobalInventory.IceStaff == true)
                {
                    IcIceStaff.SetActive(true);
                }
                if (GlobalInventory.MemoryShard == true)
                {
                    IcMemoryShard.SetActive(true);
                }
                if (GlobalInventory.GlyphKey == 1)
                {
                    IcGlyphKey.SetActive(true);
                }
                if (GlobalInventory.IceShard == 1)
                {
                    IcIceShard.SetActive(true);
                }
                if (GlobalInventory.FireShard == 1)
                {
                    IcFireShard.SetActive(true);
                }
                if (GlobalInventory.ThunderShard == 1)
                {
                    IcThunderShard.SetActive(true);
                }
                if (GlobalInventory.RevivePotion == 1)
                {
                    IcRevivePotion.SetActive(true);
                }
                // The alchemy ingredients use the same equal-to-1 test.
                if (GlobalInventory.AlchMushroom == 1)
                {
                    IcMushroom.SetActive(true);
                }
                if (GlobalInventory.AlchHerb == 1)
                {
                    IcHerb.SetActive(true);
                }
                if (GlobalInventory.AlchFlower == 1)
                {
                    IcFlower.SetActive(true);
                }


                // Each of the 50 gold flags adds one. For example, if only Gold1, Gold7 and Gold50
                // are true, TotalGoldRelics is 3 and the text shows 3.
                if (GlobalInventory.Gold1 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold2 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold3 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold4 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold5 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold6 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold7 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold8 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold9 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold10 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold11 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold12 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold13 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold14 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold15 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold16 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold17 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold18 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold19 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold20 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold21 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold22 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold23 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold24 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold25 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold26 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold27 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold28 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold29 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold30 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold31 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold32 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold33 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold34 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold35 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold36 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold37 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold38 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold39 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold40 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold41 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold42 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold43 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold44 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold45 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold46 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold47 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold48 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold49 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }
                if (GlobalInventory.Gold50 == true)
                {
                    TotalGoldRelics = TotalGoldRelics + 1;
                }



                // Silver relics are counted the same way across Silver1 to Silver50, giving 0 to
                // 50.
                if (GlobalInventory.Silver1 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver2 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver3 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver4 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver5 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver6 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver7 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver8 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver9 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver10 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver11 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver12 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver13 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver14 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver15 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver16 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver17 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver18 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver19 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver20 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver21 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver22 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver23 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver24 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver25 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver26 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver27 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver28 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver29 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver30 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver31 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver32 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver33 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver34 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver35 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver36 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver37 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver38 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver39 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver40 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver41 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver42 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver43 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver44 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver45 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver46 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver47 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver48 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver49 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }
                if (GlobalInventory.Silver50 == true)
                {
                    TotalSilverRelics = TotalSilverRelics + 1;
                }

                // Both totals are written to their texts only after both counts finish.
                iGoldRelicTotalNo = TotalGoldRelics;
                GoldRelicTotalNo.text = iGoldRelicTotalNo.ToString();

                iSilverRelicTotalNo = TotalSilverRelics;
                SilverRelicTotalNo.text = iSilverRelicTotalNo.ToString();

                // Each pause open requests a soft save and stores the soul count. PlayerPrefs.Save
                // writes the stored preferences to storage right away rather than waiting for the
                // application to quit.
                SOFTSAVE.DoSoftSave = true;
                
                saveSouls = GlobalInventory.Souls;
                PlayerPrefs.SetInt("SaveSouls", saveSouls);
                PlayerPrefs.Save();
                
                // The flag and the map swap come last, after all refreshes. With the Menu map
                // enabled, its pause action calls back into this method, which then takes the
                // close path below.
                PauseMenuActive = true;
                ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
                obj_PlayerInputActions.Actions.Disable();
                obj_PlayerInputActions.Menu.Enable();
            }
            else
            {
                // Closing path. It does the same restore as ReturnButton, minus the click sound.
                // The panel selection in WeaponUpgradeSwitch is kept for the next open.
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
                Time.timeScale = 1;
                PauseScreen1.SetActive(false);
                PauseMenuActive = false;
                ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
                // Menu off and Actions on again, so gameplay input works as soon as time resumes.
                obj_PlayerInputActions.Menu.Disable();
                obj_PlayerInputActions.Actions.Enable();
            }
        }
    }

    /// <summary>
    /// Resume button that mirrors the close path of PauseMenu. It does not check the guard
    /// conditions that PauseMenu checks before toggling.
    /// </summary>
    public void ReturnButton()
    {
        UISound.Play();

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Menu.Disable();
        ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
        Time.timeScale = 1;
        // Clearing PauseMenuActive stops the options checks in Update from showing the pause
        // screen again.
        PauseScreen1.SetActive(false);
        PauseMenuActive = false;
    }

    /// <summary>
    /// All the panel buttons follow this pattern. A new choice resets InventoryUI.InventoryDescNo
    /// to 0, plays UISound and stores the panel number, which Update applies when it next runs.
    /// Choosing the panel already selected only plays DisableSound.
    /// </summary>
    public void WeaponUpgradeButton()
    {
        if (WeaponUpgradeSwitch != 0)
        {
            InventoryUI.InventoryDescNo = 0;
            UISound.Play();
            // For example, with Stats (4) selected, pressing this sets 0, and pressing it again
            // leaves 0 and plays the disable sound.
            WeaponUpgradeSwitch = 0;
        }
        else
        {
            DisableSound.Play();
        }
    }

    /// <summary>
    /// Toggles the options view. Update reads OptionsButtonSwitch to hide or show the pause screen,
    /// and PauseMenu ignores the pause input while it is on. The cursor stays free when options
    /// close, for the pause screen that is still open.
    /// </summary>
    public void SettingsButton()
    {
        // Only the opening branch resets InventoryUI.InventoryDescNo. The flag lives on
        // MainMenuFunction, so this toggle shares its state with that class.
        if (MainMenuFunction.OptionsButtonSwitch == false)

        {
            InventoryUI.InventoryDescNo = 0;
            UISound.Play();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            MainMenuFunction.OptionsButtonSwitch = true;
           
        }
        else
        {
            UISound.Play();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            MainMenuFunction.OptionsButtonSwitch = false;
        }
    }

    public void InventoryButton()
    {
        if (WeaponUpgradeSwitch != 3)
        {
            InventoryUI.InventoryDescNo = 0;
            UISound.Play();
            // Switching to Inventory (3). If 3 is already selected, only the disable sound plays.
            WeaponUpgradeSwitch = 3;
        }
        else
        {
            DisableSound.Play();
        }
    }

    public void CheatButton()
    {
        if (WeaponUpgradeSwitch != 5)
        {
            InventoryUI.InventoryDescNo = 0;
            UISound.Play();
            // Switching to the cheat panel (5). CheatMenuOff later forces the selection back to 0.
            WeaponUpgradeSwitch = 5;
        }
        else
        {
            DisableSound.Play();
        }
    }

    public void StatsButton()
    {
        if (WeaponUpgradeSwitch != 4)
        {
            InventoryUI.InventoryDescNo = 0;
            UISound.Play();
            // Switching to Stats (4). The stat texts already hold the values captured when the
            // pause screen opened.
            WeaponUpgradeSwitch = 4;
        }
        else
        {
            DisableSound.Play();
        }
    }

    public void MapButton()
    {
        if (WeaponUpgradeSwitch != 7)
        {
            InventoryUI.InventoryDescNo = 0;
            UISound.Play();
            // Switching to the map panel (7).
            WeaponUpgradeSwitch = 7;
        }
        else
        {
            DisableSound.Play();
        }
    }

    public void ControlsButton()
    {
        if (WeaponUpgradeSwitch != 6)
        {
            InventoryUI.InventoryDescNo = 0;
            UISound.Play();
            // Switching to the controls panel (6).
            WeaponUpgradeSwitch = 6;
        }
        else
        {
            DisableSound.Play();
        }
    }

    public void QuittingButton()
    {
        if (WeaponUpgradeSwitch != 2)
        {
            InventoryUI.InventoryDescNo = 0;
            UISound.Play();
            // Switching to the quit panel (2).
            WeaponUpgradeSwitch = 2;
        }
        else
        {
            DisableSound.Play();
        }
    }


    // FADE OUT START SCREEN

    IEnumerator DisableFadeIn()
    {
        // Yielding a new WaitForSeconds suspends the coroutine without blocking the frame. After
        // the wait, the fade object is hidden once and the coroutine ends.
        yield return new WaitForSeconds(1);
        FadeIn.SetActive(false);
    }

}
