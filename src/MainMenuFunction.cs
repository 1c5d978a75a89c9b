/*
 * Runs the main menu. On start it moves the object tagged PlayerMaster to the FromX pose and frees
 * the cursor; each button handler then starts a coroutine. New Game, when no soft save exists, and
 * Don't Continue both zero the cheat-related PlayerPrefs keys and load build index 4. Continue
 * first copies the soft save from the SS-prefixed PlayerPrefs keys into static fields on many
 * other game classes, then loads the saved scene. All three loaders hold scene activation, ease a
 * slider toward the load progress, and release activation once the slider reaches 0.9, while
 * Update polls the static OptionsButtonSwitch each frame to show or hide MMCanvas.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.InputSystem;


/// <summary>
/// Relies on the Inspector references used below (FromX, MMCanvas, both button groups, ButtonClick,
/// LoaderUI and progressSlider) being assigned, because the code dereferences them without null
/// checks.
/// </summary>
public class MainMenuFunction : MonoBehaviour
{
    /// <summary>
    /// Public, but Start overwrites it with the object found by the PlayerMaster tag, so any value
    /// set in the Inspector is replaced before use.
    /// </summary>
    public GameObject ThePlayer;
    /// <summary>
    /// Only its position and Euler angles are read: Start copies both onto the player so the menu
    /// always shows the player at this pose.
    /// </summary>
    public Transform FromX;
    /// <summary>
    /// Update toggles this every frame from OptionsButtonSwitch, and each loading path also
    /// deactivates it before the loader appears.
    /// </summary>
    public GameObject MMCanvas;
    /// <summary>
    /// Hidden only by NewGameStart, in both the saved and the unsaved branch.
    /// </summary>
    public GameObject ButtonsDisableOnLoad;
    /// <summary>
    /// Shown by NewGameStart when a soft save exists, and hidden again when ContinueStart or
    /// DontContinueStart begins loading.
    /// </summary>
    public GameObject ButtonsDisableOnLoad2;
    public GameObject FadeOut;
    /// <summary>
    /// Played by the New Game, Continue, Don't Continue, Credits and Options handlers; ExitGame and
    /// LoadSite play nothing.
    /// </summary>
    public AudioSource ButtonClick;
    /// <summary>
    /// Static, so any script can change it and the value outlives this component and scene reloads;
    /// Update reads it every frame.
    /// </summary>
    public static bool OptionsButtonSwitch;

    /// <summary>
    /// Activated just before an async load begins, so the player sees progressSlider while the next
    /// scene loads.
    /// </summary>
    public GameObject LoaderUI;
    /// <summary>
    /// Driven from 0 to 1 by the load loops; the value is eased rather than raw, and it jumps to 1
    /// when activation is released.
    /// </summary>
    public Slider progressSlider;

    /// <summary>
    /// Created in Awake and enabled or disabled along with this component; each load path turns off
    /// its Menu map before the scene switch.
    /// </summary>
    PlayerInputActions obj_PlayerInputActions;

    //Saves
    int SoftSavedCk;
    //Scene
    int SSCurrentScene;
    /// <summary>
    /// Saved scene build index and portal code, both read from PlayerPrefs in ContinueStart;
    /// SSCurrentScene may be rewritten from SSPortalScene before the load.
    /// </summary>
    int SSPortalScene;

    /// <summary>
    /// Scratch holders for stored flags: ContinueStart reads each key here as an int and turns a
    /// stored 1 into a true on the matching static bool.
    /// </summary>
    int CrossbowCk, MagicStaffCk, GreatSwordCk, ThrowAxeCk, PoleArmCk, GhostSwordsCk, MagicBurstCk, GhostFlameCk, GhostSpiritCk, GhostDaggerCk;
    int RelicSwordCk, BoxofHerbsCk, DeadCatCk, AliveCatCk, EmptyBottleCk, FullBottleCk, FamilyNecklaceCk, IceStaffCk;
    int MemoryShardCk;
    //Locked Locations
    int AshlandsDoOnceCk, AshlandsPortalGateEnteredCk;
    int BeachCaveDoOnceCk;
    int CanyonDoOnceCk;
    int CryptsDoOnceCk, CryptsPortalGateEnteredCk;
    int DITowerNecroMonsterCk;
    int DIUpperDoorOpenCk;
    int FairyDungeonDoOnceCk, FairyDungeonMonsterDeathCk;
    int FayMeadowsPortalGateEnteredCk;
    int ForestDoOnceCk, ForestVanquishedCk, ForestPortalGateEnteredCk;
    int FrostCaveDoOnceCk;
    int GraveyardVanquishedCk, GraveyardNecroDeath1Ck;
    int GYDungeonDoOnceCk, GYDungeonNecroDeathCk, GYDungeonVanquishedCk;
    int HinterlandsVanquishedCk, HinterlandsPortalGateEnteredCk;
    int NekroInnerDoOnceCk, NekroInnerVanquishedCk, NekroInnerNecroDeathCk;
    int NorthPlainsVanquishedCk, NorthPlainsPortalGateEnteredCk;
    int NorthRoadVanquishedCk, NorthRoadPortalGateEnteredCk, NorthRoadStormholdBackExitCk;
    int OldRoadVanquishedCk, OldRoadPortalGateEnteredCk;
    int RedMagicCaveDoOnceCk, RedMagicCaveVanquishedCk, RedMagicCaveNecroDeathCk;
    int RuinsCircle1Ck, RuinsCircle2Ck, RuinsDoOnceCk, RuinsVanquishedCk, RuinsNecroDeathCk;
    int SHKeepNecroDeathCk;
    int SkyCastleDoOnceCk, SkyCastleVanquishedCk, SkyCastleNecroDeathCk;
    int SnowSpireDoOnceCk, SnowSpireVanquishedCk, SnowSpireNecroDeathCk;
    int StormholdDoOnceCk, StormholdVanquishedCk;

    /// <summary>
    /// More scratch ints of the same kind, used only to convert stored 1 values into true on the
    /// GlobalStats and GlobalHealth bools.
    /// </summary>
    int EvilMagicProtectionCk;
    int DefeatedDICk;
    int DragonBreathImmunityCk;
    int GlobalHealthSpecialEventCk;

    /// <summary>
    /// Runs each time the menu scene starts, after Awake and OnEnable, and resets the active
    /// character to 0 before any button is pressed.
    /// </summary>
    void Start()
    {
        CharacterConfig.CharacterInPlay = 0;

        // Read once here, so NewGameStart acts on the value stored when the menu opened; GetInt
        // returns 0 for a missing key, so a first run behaves as if there is no save, and only
        // exactly 1 counts as one.
        SoftSavedCk = PlayerPrefs.GetInt("SoftSaved");
        // Requires an object tagged PlayerMaster to exist; if FindGameObjectWithTag finds none it
        // returns null and the next line throws.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayer.transform.position = FromX.transform.position;
        ThePlayer.transform.eulerAngles = FromX.transform.eulerAngles;

        // Frees and shows the cursor so the menu buttons can be clicked; every loading path locks
        // and hides it again before switching scenes.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    /// <summary>
    /// Unity calls Awake before OnEnable, so the actions object exists by the time OnEnable calls
    /// Enable on it.
    /// </summary>
    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        // Switches on the Menu map straight away; the Enable in OnEnable then enables the whole
        // generated asset, Menu included.
        obj_PlayerInputActions.Menu.Enable();
    }

    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }

    /// <summary>
    /// Pairs with OnEnable so the actions stop receiving input once this component is disabled or
    /// destroyed by a scene change.
    /// </summary>
    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    /// <summary>
    /// Polling the static flag lets OptionsButton, or any other script that writes
    /// OptionsButtonSwitch, hide the menu canvas without holding a reference to MMCanvas.
    /// </summary>
    public void Update()
    {
        if (OptionsButtonSwitch)
        {
            MMCanvas.SetActive(false); //Disables UI
        }
        else
        {
            MMCanvas.SetActive(true); //Enables UI
        }
    }

    /// <summary>
    /// A UI entry point that starts the coroutine, because loading has to span many frames and
    /// button callbacks cannot yield.
    /// </summary>
    public void NewGameButton()
    {
        StartCoroutine(NewGameStart());
    }
    /// <summary>
    /// Takes one of two paths, decided by the SoftSaved value read in Start: with a save present it
    /// only swaps button groups, and without one it clears the cheat keys and loads build index 4.
    /// </summary>
    IEnumerator NewGameStart()
    {
        // This branch loads nothing and has no yield, so the coroutine ends in the same frame
        // after showing the second button group.
        if (SoftSavedCk == 1)
        {
            ButtonClick.Play();
            ButtonsDisableOnLoad.SetActive(false);
            ButtonsDisableOnLoad2.SetActive(true);
        }
        else
        {
            //Disable Cursor
            Cursor.visible = false;
            // Locks and hides the cursor for gameplay before the load; Start frees it again if the
            // menu is ever reloaded.
            Cursor.lockState = CursorLockMode.Locked;
            // Sets the static flag on PauseMenu1 before the new scene exists, so scripts there see
            // it from their first frame.
            PauseMenu1.CheatMenuOff = true;

            // Zeroes the cheat toggle and counters, so a fresh game starts without cheat history
            // and a later Continue that restores these keys reads 0.
            PlayerPrefs.SetInt("cheatmenuToggle", 0);
            PlayerPrefs.SetInt("SaveUsedCheat", 0);
            PlayerPrefs.SetInt("SaveCheatBoost", 0);
            PlayerPrefs.SetInt("SaveCheatWeapon", 0);
            PlayerPrefs.SetInt("SaveCheatPotions", 0);

            // Hides the menu and the first button group before the loader is shown, so only the
            // progress UI stays visible during the load.
            MMCanvas.SetActive(false);
            ButtonsDisableOnLoad.SetActive(false);
            ButtonClick.Play();

            // The slider starts at 0 and is raised only by the loop below.
            LoaderUI.SetActive(true);
            progressSlider.value = 0;

            // The 0.1 s wait lets at least one frame render the loader and start the click sound
            // before background loading competes for the frame.
            yield return new WaitForSeconds(0.1f);
            // Turns off menu input, so the menu actions stop firing while the next scene loads.
            obj_PlayerInputActions.Menu.Disable();

            // Starts a background load of build index 4; with the default single mode the current
            // scene is unloaded once activation happens.
            AsyncOperation operation = SceneManager.LoadSceneAsync(4);

            // While activation is held, operation.progress stops at 0.9, which lets the loop
            // animate the slider before the scene switch.
            operation.allowSceneActivation = false;

            float progress = 0;

            // isDone stays false until activation is released, so the loop must reach the 0.9
            // check below or it would spin forever.
            while (!operation.isDone)
            {
                // MoveTowards moves at most Time.deltaTime per frame, about 1 unit per second: at
                // 60 fps each step is roughly 0.0167, so reaching 0.9 takes about 54 frames (0.9
                // s) even if the load finishes at once.
                progress = Mathf.MoveTowards(progress, operation.progress, Time.deltaTime);
                progressSlider.value = progress;

                // The threshold equals the cap on operation.progress; testing for 1.0 instead
                // would never pass, because progress cannot rise past the value it is moving
                // toward.
                if (progress >= 0.9f)
                {
                    // Snaps the slider to full, since the eased value stops near 0.9 and the bar
                    // would otherwise never look complete.
                    progressSlider.value = 1;
                    // Releasing activation lets the load finish; isDone then turns true and the
                    // scene switch unloads the menu, ending this coroutine.
                    operation.allowSceneActivation = true;  
                }

                // Waits one frame between steps, so the slider animates and Time.deltaTime
                // reflects real frame time.
                yield return null;
            }
        }
    }

    /// <summary>
    /// A UI entry point that starts ContinueStart, which restores the soft save and then loads the
    /// saved scene.
    /// </summary>
    public void ContinueButton()
    {
        StartCoroutine(ContinueStart());
    }
    /// <summary>
    /// Does all the restoring first and loads last: the values go into static fields, which outlive
    /// the scene change, so they must be set before activation for the new scene's scripts to read
    /// them.
    /// </summary>
    IEnumerator ContinueStart()
    {
        //Disable Cursor
        Cursor.visible = false;
        // Locked before the scene switch, the same as the New Game path.
        Cursor.lockState = CursorLockMode.Locked;

        // Set true only on this path; the New Game paths leave it as it is.
        UpgradeMenu.SoulStoneActive = true;

        //Load SS First. Then get grabbed by Save Space in Each Scene
        CharacterConfig.CharacterInPlay = PlayerPrefs.GetInt("SSCharacterInPlay");
        // GetInt returns 0 for missing keys, so a save without SSCurrentScene ends up loading
        // build index 0.
        SSCurrentScene = PlayerPrefs.GetInt("SSCurrentScene");
        SSPortalScene = PlayerPrefs.GetInt("SSPortalScene");

        //Disables Beast Warn
        CharacterSelect.doOnce = true;

        ////Restores Movement Script to ThePlayer
        ThePlayer.GetComponent<WeaponSwap>().enabled = true;
        // Turns the movement and weapon-swap components on the player back on; like the player
        // itself, they are found through the object tagged in Start.
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        // Both static flags are raised before loading, so the first frame of the restored scene
        // sees a pending character change.
        WeaponSwap.NewCharacterFlip = true;
        CharacterConfig.ChangeCharacter = true;

        //Start from scene before portal
        if (SSCurrentScene >= 32 && SSCurrentScene <= 40)
        {
            // Saved indices from 32 to 40 inclusive are never loaded directly; SSPortalScene picks
            // a fallback index. For example, SSCurrentScene 36 with SSPortalScene 2 becomes 9,
            // while a negative SSPortalScene matches no branch and the 32–40 index is loaded
            // unchanged.
            if (SSPortalScene == 0)
            {
                SSCurrentScene = 31;
            }

            // The checks are separate ifs, not else-if, but they test SSPortalScene, which never
            // changes, so at most one branch runs for any value.
            if (SSPortalScene == 1)
            {
                SSCurrentScene = 5;
            }

            if (SSPortalScene == 2)
            {
                SSCurrentScene = 9;
            }

            if (SSPortalScene == 3)
            {
                SSCurrentScene = 10;
            }

            if (SSPortalScene == 4)
            {
                SSCurrentScene = 11;
            }

            if (SSPortalScene == 5)
            {
                SSCurrentScene = 17;
            }

            if (SSPortalScene == 6)
            {
                SSCurrentScene = 19;
            }

            if (SSPortalScene == 7)
            {
                // Codes 7 and 8 both give 4, and so does every code from 11 up, handled below.
                SSCurrentScene = 4;
            }

            if (SSPortalScene == 8)
            {
                SSCurrentScene = 4;
            }

            if (SSPortalScene == 9)
            {
                SSCurrentScene = 24;
            }

            if (SSPortalScene == 10)
            {
                SSCurrentScene = 29;
            }

            // A catch-all for codes of 11 and higher; all of them give build index 4.
            if (SSPortalScene >= 11)
            {
                SSCurrentScene = 4;
            }
        }

        //Restores Couter on Cheat Menu
        CheatMenuPanel.LoadCheatUse = PlayerPrefs.GetInt("SaveUsedCheat");
        // Restores the cheat counters that the New Game and Don't Continue paths reset to 0, so a
        // continued game keeps its cheat history.
        CheatMenuPanel.Level5Cheat = PlayerPrefs.GetInt("SaveCheatBoost");
        CheatMenuPanel.WeaponRollCheat = PlayerPrefs.GetInt("SaveCheatWeapon");
        CheatMenuPanel.PotionsCheat = PlayerPrefs.GetInt("SaveCheatPotions");

        // Mana, spirit and ManaRegenBonus below are read with GetFloat and the rest with GetInt;
        // each key's name and type must match what the save stored, or the default 0 is read.
        GlobalHealth.MaxHealth = PlayerPrefs.GetInt("SSMaxHealth");
        GlobalHealth.CurrentHealth = PlayerPrefs.GetInt("SSCurrentHealth");
        GlobalMana.MaxMana = PlayerPrefs.GetFloat("SSMaxMana");
        GlobalMana.CurrentMana = PlayerPrefs.GetFloat("SSCurrentMana");
        SpiritBarManager.MaxSpirit = PlayerPrefs.GetFloat("SSMaxSpirit");
        SpiritBarManager.CurrentSpirit = PlayerPrefs.GetFloat("SSCurrentSpirit");

        // Weapon levels and ammo counts are copied straight over, so a missing key sets that level
        // or count to 0.
        FireCrossbow.CrossbowLevel = PlayerPrefs.GetInt("SSCrossbowLevel");
        FireCrossbow.BoltCount = PlayerPrefs.GetInt("SSBoltCount");
        SwingWand.WandLevel = PlayerPrefs.GetInt("SSWandLevel");
        SwingSword.GreatswordLevel = PlayerPrefs.GetInt("SSGreatswordLevel");
        ThrowAxe.AxeLevel = PlayerPrefs.GetInt("SSAxeLevel");
        ThrowAxe.AxeCount = PlayerPrefs.GetInt("SSAxeCount");
        SwingPolearm.PolearmLevel = PlayerPrefs.GetInt("SSPolearmLevel");
        GhostWeapons.GhostSwordLevel = PlayerPrefs.GetInt("SSGhostSwordLevel");
        GhostWeapons.GhostFlameLevel = PlayerPrefs.GetInt("SSGhostFlameLevel");
        GhostMagic.GhostMagicLevel = PlayerPrefs.GetInt("SSGhostMagicLevel");
        GhostDaggers.GhostDaggerLevel = PlayerPrefs.GetInt("SSGhostDaggerLevel");
        GhostWeapons.GhostSpiritLevel = PlayerPrefs.GetInt("SSGhostSpiritLevel");

        // Restores which weapon is equipped; the WeaponSwap component enabled above reads this
        // static.
        WeaponSwap.WeaponEquip = PlayerPrefs.GetInt("SSWeaponEquip");

        //Get Weapons
        CrossbowCk = PlayerPrefs.GetInt("SSCrossbow");
        // Each flag read this way becomes true only when the stored int is exactly 1; any other
        // value, or a missing key, leaves the static as it is rather than clearing it.
        if (CrossbowCk == 1)
        {
            GlobalInventory.Crossbow = true;
        }

        MagicStaffCk = PlayerPrefs.GetInt("SSMagicStaff");
        if (MagicStaffCk == 1)
        {
            GlobalInventory.MagicStaff = true;
        }

        GreatSwordCk = PlayerPrefs.GetInt("SSGreatSword");
        if (GreatSwordCk == 1)
        {
            GlobalInventory.GreatSword = true;
        }

        ThrowAxeCk = PlayerPrefs.GetInt("SSThrowAxe");
        if (ThrowAxeCk == 1)
        {
            GlobalInventory.ThrowAxe = true;
        }

        PoleArmCk = PlayerPrefs.GetInt("SSPoleArm");
        if (PoleArmCk == 1)
        {
            GlobalInventory.PoleArm = true;
        }

        GhostSwordsCk = PlayerPrefs.GetInt("SSGhostSwords");
        if (GhostSwordsCk == 1)
        {
            GlobalInventory.GhostSwords = true;
        }

        MagicBurstCk = PlayerPrefs.GetInt("SSMagicBurst");
        if (MagicBurstCk == 1)
        {
            GlobalInventory.MagicBurst = true;
        }

        GhostFlameCk = PlayerPrefs.GetInt("SSGhostFlame");
        if (GhostFlameCk == 1)
        {
            GlobalInventory.GhostFlame = true;
        }

        GhostSpiritCk = PlayerPrefs.GetInt("SSGhostSpirit");
        if (GhostSpiritCk == 1)
        {
            GlobalInventory.GhostSpirit = true;
        }

        GhostDaggerCk = PlayerPrefs.GetInt("SSGhostDagger");
        if (GhostDaggerCk == 1)
        {
            GlobalInventory.GhostDagger = true;
        }

        // Potion counts, unlike the weapon flags, are assigned directly, so a stored 0 overwrites
        // any count already held.
        GlobalInventory.LifePotion = PlayerPrefs.GetInt("SSLifePotion");
        GlobalInventory.ManaPotion = PlayerPrefs.GetInt("SSManaPotion");
        GlobalInventory.RevivePotion = PlayerPrefs.GetInt("SSRevivePotion");


        //Quest Items
        RelicSwordCk = PlayerPrefs.GetInt("SSRelicSword");
        // Quest items use the same rule as the weapons: a stored 1 sets the item true and anything
        // else leaves it untouched.
        if (RelicSwordCk == 1)
        {
            GlobalInventory.RelicSword = true;
        }

        BoxofHerbsCk = PlayerPrefs.GetInt("SSBoxofHerbs");
        if (BoxofHerbsCk == 1)
        {
            GlobalInventory.BoxofHerbs = true;
        }

        DeadCatCk = PlayerPrefs.GetInt("SSDeadCat");
        if (DeadCatCk == 1)
        {
            GlobalInventory.DeadCat = true;
        }

        AliveCatCk = PlayerPrefs.GetInt("SSAliveCat");
        if (AliveCatCk == 1)
        {
            GlobalInventory.AliveCat = true;
        }

        EmptyBottleCk = PlayerPrefs.GetInt("SSEmptyBottle");
        if (EmptyBottleCk == 1)
        {
            GlobalInventory.EmptyBottle = true;
        }

        FullBottleCk = PlayerPrefs.GetInt("SSFullBottle");
        if (FullBottleCk == 1)
        {
            GlobalInventory.FullBottle = true;
        }

        FamilyNecklaceCk = PlayerPrefs.GetInt("SSFamilyNecklace");
        if (FamilyNecklaceCk == 1)
        {
            GlobalInventory.FamilyNecklace = true;
        }

        IceStaffCk = PlayerPrefs.GetInt("SSIceStaff");
        if (IceStaffCk == 1)
        {
            GlobalInventory.IceStaff = true;
        }

        MemoryShardCk = PlayerPrefs.GetInt("SSMemoryShard");
        if (MemoryShardCk == 1)
        {
            GlobalInventory.MemoryShard = true;
        }

        // Key items and relics are restored as plain ints, so each is overwritten with the stored
        // value, or with 0 if the key is missing.
        GlobalInventory.GlyphKey = PlayerPrefs.GetInt("SSGlyphKey");
        GlobalInventory.TavernKey = PlayerPrefs.GetInt("SSTavernKey");
        GlobalInventory.QuestBook = PlayerPrefs.GetInt("SSQuestBook");
        GlobalInventory.Rope = PlayerPrefs.GetInt("SSRope");
        GlobalInventory.AlchMushroom = PlayerPrefs.GetInt("SSAlchMushroom");
        GlobalInventory.AlchHerb = PlayerPrefs.GetInt("SSAlchHerb");
        GlobalInventory.AlchFlower = PlayerPrefs.GetInt("SSAlchFlower");
        GlobalInventory.HerwigRelic = PlayerPrefs.GetInt("SSHerwigRelic");
        GlobalInventory.AnamusRelic = PlayerPrefs.GetInt("SSAnamusRelic");
        GlobalInventory.MysanaRelic = PlayerPrefs.GetInt("SSMysanaRelic");

        // Each shop's stored genWeapon value is put back, so the shops resume with what the save
        // held.
        GhostWeaponShop.genWeapon = PlayerPrefs.GetInt("SSGhostWeaponShop");
        WeaponShop.genWeapon = PlayerPrefs.GetInt("SSWeaponShop");

        //Abandoned City
        AbandonedCityManager.DoOnce = PlayerPrefs.GetInt("SSAbandonedCityDoOnce");
        // The numbered RelicChance values are copied as ints, one key per numbered field, both
        // here and for each later area.
        AbandonedCityManager.RelicChance1 = PlayerPrefs.GetInt("SSAbandonedCityR1");
        AbandonedCityManager.RelicChance2 = PlayerPrefs.GetInt("SSAbandonedCityR2");
        AbandonedCityManager.RelicChance3 = PlayerPrefs.GetInt("SSAbandonedCityR3");
        AbandonedCityManager.RelicChance4 = PlayerPrefs.GetInt("SSAbandonedCityR4");
        AbandonedCityManager.RelicChance5 = PlayerPrefs.GetInt("SSAbandonedCityR5");

        // Per-area enemy counters are copied straight back; a missing key resets that counter to
        // 0.
        AbandonedCityManager.EnemyCountZombie = PlayerPrefs.GetInt("SSAbandonedCityECZombie");
        AbandonedCityManager.EnemyCountCreep = PlayerPrefs.GetInt("SSAbandonedCityECCreep");
        AbandonedCityManager.EnemyCountSkeleMelee = PlayerPrefs.GetInt("SSAbandonedCityECSkeleMelee");
        AbandonedCityManager.EnemyCountSkeleMagic = PlayerPrefs.GetInt("SSAbandonedCityECSkeleMagic");
        AbandonedCityManager.EnemyCountH = PlayerPrefs.GetInt("SSAbandonedCityECH");
        AbandonedCityManager.EnemyHardCt1 = PlayerPrefs.GetInt("SSAbandonedCityEnemyHardCt1");
        AbandonedCityManager.EnemyUHardCt1 = PlayerPrefs.GetInt("SSAbandonedCityEnemyUHardCt1");
        //Undead Mage Voice
        AbandonedCityManager.UndeadMageX = PlayerPrefs.GetInt("SSAbandonedCityUndeadMageX");


        //Ashlands
        AshlandsDoOnceCk = PlayerPrefs.GetInt("SSAshlandsDoOnce");
        // Each area's DoOnce and PortalGateEntered flags follow the exactly-1 rule, so a true
        // value already in memory survives a stored 0.
        if (AshlandsDoOnceCk == 1)
        {
            AshlandsManager.DoOnce = true;
        }

        AshlandsPortalGateEnteredCk = PlayerPrefs.GetInt("SSAshlandsPortalGateEntered");
        if (AshlandsPortalGateEnteredCk == 1)
        {
            AshlandsManager.PortalGateEntered = true;
        }

        // Ashlands restores two relic values, fewer than Abandoned City's five; each area restores
        // only the fields read for it here.
        AshlandsManager.RelicChance1 = PlayerPrefs.GetInt("SSAshlandsR1");
        AshlandsManager.RelicChance2 = PlayerPrefs.GetInt("SSAshlandsR2");

        AshlandsManager.EnemyCountZombie = PlayerPrefs.GetInt("SSAshlandsECZombie");
        AshlandsManager.EnemyCountCreep = PlayerPrefs.GetInt("SSAshlandsECCreep");
        AshlandsManager.EnemyCountSkeleMelee = PlayerPrefs.GetInt("SSAshlandsECSkeleMelee");
        AshlandsManager.EnemyCountSkeleMagic = PlayerPrefs.GetInt("SSAshlandsECSkeleMagic");
        AshlandsManager.EnemyCountH = PlayerPrefs.GetInt("SSAshlandsECH");
        AshlandsManager.EnemyHardCt1 = PlayerPrefs.GetInt("SSAshlandsEnemyHardCt1");
        AshlandsManager.EnemyUHardCt1 = PlayerPrefs.GetInt("SSAshlandsEnemyUHardCt1");

        //Beach Cave
        BeachCaveDoOnceCk = PlayerPrefs.GetInt("SSBeachCaveDoOnce");
        if (BeachCaveDoOnceCk == 1)
        {
            BeachCaveManager.DoOnce = true;
        }

        BeachCaveManager.RelicChance1 = PlayerPrefs.GetInt("SSBeachCaveR1");
        BeachCaveManager.RelicChance2 = PlayerPrefs.GetInt("SSBeachCaveR2");
        BeachCaveManager.RelicChance3 = PlayerPrefs.GetInt("SSBeachCaveR3");

        // Beach Cave keeps a single enemy counter rather than per-type ones.
        BeachCaveManager.EnemyCount = PlayerPrefs.GetInt("SSBeachCaveEC");

        //Canyon
        CanyonManager.RelicChance1 = PlayerPrefs.GetInt("SSCanyonR1");
        // Canyon reads its relic values before its DoOnce flag; the order between areas does not
        // matter, since every assignment is independent.
        CanyonManager.RelicChance2 = PlayerPrefs.GetInt("SSCanyonR2");
        CanyonDoOnceCk = PlayerPrefs.GetInt("SSCanyonDoOnce");

        if (CanyonDoOnceCk == 1)
        {
            CanyonManager.DoOnce = true;
        }

        //Crypts
        CryptsManager.RelicChance1 = PlayerPrefs.GetInt("SSCryptsR1");

        // The Crypts flags go through scratch ints and set true only on a stored 1, like the other
        // bool flags.
        CryptsDoOnceCk = PlayerPrefs.GetInt("SSCryptsDoOnce");

        if (CryptsDoOnceCk == 1)
        {
            CryptsManager.DoOnce = true;
        }

        CryptsPortalGateEnteredCk = PlayerPrefs.GetInt("SSCryptsPortalGateEntered");

        if (CryptsPortalGateEnteredCk == 1)
        {
            CryptsManager.PortalGateEntered = true;
        }

        //Dark Iron Tower
        DITowerNecroMonsterCk = PlayerPrefs.GetInt("SSDITowerNecroMonster");
        // The Dark Iron Tower monster flag uses the exactly-1 rule; the lever and chest values
        // below are copied as ints.
        if (DITowerNecroMonsterCk == 1)
        {
            DITowerManager.NecroMonster = true;
        }

        // Hard and ultra-hard counters, copied directly, as they are for several other areas.
        DITowerManager.EnemyHardCt1 = PlayerPrefs.GetInt("SSDITowerEnemyHardCt1");
        DITowerManager.EnemyUHardCt1 = PlayerPrefs.GetInt("SSDITowerEnemyUHardCt1");
        DITowerManager.EnemyCountD = PlayerPrefs.GetInt("SSDITowerEnemyCountD");

        // LeverPulled and DITowerRelicChest are assigned from GetInt as plain ints, so a stored 0
        // overwrites them.
        DITowerManager.LeverPulled = PlayerPrefs.GetInt("SSDITowerLeverPulled");
        DITowerManager.DITowerRelicChest = PlayerPrefs.GetInt("SSDITowerDITowerRelicChest");

        //Dark Iron Tower Upper
        DIUpperDoorOpenCk = PlayerPrefs.GetInt("SSDIUpperDoorOpen");

        // Only a stored 1 opens the upper door flag; the door is never closed here.
        if (DIUpperDoorOpenCk == 1)
        {
            DIUpperTowerManager.DoorOpen = true;
        }

        //Fairy Dungeon
        FairyDungeonManager.RelicChance1 = PlayerPrefs.GetInt("SSFairyDungeonR1");
        // Fairy Dungeon restores three relic values and one enemy counter before its two flags.
        FairyDungeonManager.RelicChance2 = PlayerPrefs.GetInt("SSFairyDungeonR2");
        FairyDungeonManager.RelicChance3 = PlayerPrefs.GetInt("SSFairyDungeonR3");
        FairyDungeonManager.EnemyCount = PlayerPrefs.GetInt("SSFairyDungeonEC");

        FairyDungeonDoOnceCk = PlayerPrefs.GetInt("SSFairyDungeonDoOnce");

        if (FairyDungeonDoOnceCk == 1)
        {
            FairyDungeonManager.DoOnce = true;
        }

        FairyDungeonMonsterDeathCk = PlayerPrefs.GetInt("SSFairyDungeonMonsterDeath");
        if (FairyDungeonMonsterDeathCk == 1)
        {
            FairyDungeonManager.MonsterDeath = true;
        }

        //Fay Meadows
        FayMeadowsPortalGateEnteredCk = PlayerPrefs.GetInt("SSFayMeadowsPortalGateEntered");

        // Fay Meadows restores only its portal flag.
        if (FayMeadowsPortalGateEnteredCk == 1)
        {
            FayMeadowsManager.PortalGateEntered = true;
        }

        //Forest
        ForestDoOnceCk = PlayerPrefs.GetInt("SSForestDoOnce");
        // Forest has three flags, all set only on a stored 1.
        if (ForestDoOnceCk == 1)
        {
            ForestManager.DoOnce = true;
        }

        ForestVanquishedCk = PlayerPrefs.GetInt("SSForestVanquished");
        if (ForestVanquishedCk == 1)
        {
            ForestManager.Vanquished = true;
        }
        // The Forest portal flag, read the same way as the other portal flags.
        ForestPortalGateEnteredCk = PlayerPrefs.GetInt("SSForestPortalGateEntered");
        if (ForestPortalGateEnteredCk == 1)
        {
            ForestManager.PortalGateEntered = true;
        }

        // Five relic values for Forest, copied directly.
        ForestManager.RelicChance1 = PlayerPrefs.GetInt("SSForestR1");
        ForestManager.RelicChance2 = PlayerPrefs.GetInt("SSForestR2");
        ForestManager.RelicChance3 = PlayerPrefs.GetInt("SSForestR3");
        ForestManager.RelicChance4 = PlayerPrefs.GetInt("SSForestR4");
        ForestManager.RelicChance5 = PlayerPrefs.GetInt("SSForestR5");

        // Forest splits its enemy counters by type and adds the hard and ultra-hard counters.
        ForestManager.EnemyCountSkMelee = PlayerPrefs.GetInt("SSForestECSkMelee");
        ForestManager.EnemyCountSkMagic = PlayerPrefs.GetInt("SSForestECSkMagic");
        ForestManager.EnemyCountCreep = PlayerPrefs.GetInt("SSForestECCreep");
        ForestManager.EnemyHardCt1 = PlayerPrefs.GetInt("SSForestEnemyHardCt1");
        ForestManager.EnemyUHardCt1 = PlayerPrefs.GetInt("SSForestEnemyUHardCt1");

        //Frost Cave
        FrostCaveDoOnceCk = PlayerPrefs.GetInt("SSFrostCaveDoOnce");

        // The Frost Cave DoOnce flag is converted from a stored 1.
        if (FrostCaveDoOnceCk == 1)
        {
            FrostCaveManager.DoOnce = true;
        }

        // Frost Cave relic values and its single enemy counter, copied as ints.
        FrostCaveManager.RelicChance1 = PlayerPrefs.GetInt("SSFrostCaveR1");
        FrostCaveManager.RelicChance2 = PlayerPrefs.GetInt("SSFrostCaveR2");
        FrostCaveManager.RelicChance3 = PlayerPrefs.GetInt("SSFrostCaveR3");
        FrostCaveManager.RelicChance4 = PlayerPrefs.GetInt("SSFrostCaveR4");
        FrostCaveManager.RelicChance5 = PlayerPrefs.GetInt("SSFrostCaveR5");

        FrostCaveManager.EnemyCount = PlayerPrefs.GetInt("SSFrostCaveEC");

        //Nordskaer/Frozen North
        FrozenNorthManager.WestSpireChest = PlayerPrefs.GetInt("SSFrozenNorthR1");
        // The West Spire chest value is stored under the R1 key name, and the dragon value is
        // restored as an int rather than through the exactly-1 rule.
        FrozenNorthManager.EnemyCount = PlayerPrefs.GetInt("SSFrozenNorthEC");
        FrozenNorthManager.IceDragonDefeated = PlayerPrefs.GetInt("SSFrozenNorthIceDragon");

        //Graveyard
        GraveyardManager.EnemyCount = PlayerPrefs.GetInt("SSGraveyardEC");

        // The Graveyard enemy counter is copied above; its two flags set true only on a stored 1.
        GraveyardVanquishedCk = PlayerPrefs.GetInt("SSGraveyardVanquished");
        if (GraveyardVanquishedCk == 1)
        {
            GraveyardManager.Vanquished = true;
        }

        GraveyardNecroDeath1Ck = PlayerPrefs.GetInt("SSGraveyardNecroDeath1");
        if (GraveyardNecroDeath1Ck == 1)
        {
            GraveyardManager.NecroDeath1 = true;
        }

        //Grayrock
        GrayrockManager.DoOnce = PlayerPrefs.GetInt("SSGrayrockDoOnce");
        // Unlike the flag-style DoOnce fields, GrayrockManager.DoOnce is assigned directly from
        // GetInt, so a stored 0 overwrites it.
        GrayrockManager.EnemyCount = PlayerPrefs.GetInt("SSGrayrockEC");

        GrayrockManager.RelicChance1 = PlayerPrefs.GetInt("SSGrayrockR1");
        GrayrockManager.RelicChance2 = PlayerPrefs.GetInt("SSGrayrockR2");
        GrayrockManager.RelicChance3 = PlayerPrefs.GetInt("SSGrayrockR3");
        GrayrockManager.RelicChance4 = PlayerPrefs.GetInt("SSGrayrockR4");
        GrayrockManager.RelicChance5 = PlayerPrefs.GetInt("SSGrayrockR5");

        // The five fire crystal values are copied as ints, each with its own key.
        GrayrockManager.FireCrystal1 = PlayerPrefs.GetInt("SSGrayrockFireCrystal1");
        GrayrockManager.FireCrystal2 = PlayerPrefs.GetInt("SSGrayrockFireCrystal2");
        GrayrockManager.FireCrystal3 = PlayerPrefs.GetInt("SSGrayrockFireCrystal3");
        GrayrockManager.FireCrystal4 = PlayerPrefs.GetInt("SSGrayrockFireCrystal4");
        GrayrockManager.FireCrystal5 = PlayerPrefs.GetInt("SSGrayrockFireCrystal5");

        //Gravedigger Dungeon
        GYDungeonManager.RelicChance1 = PlayerPrefs.GetInt("SSGYDungeonR1");
        // The Gravedigger Dungeon state goes into GYDungeonManager through the SSGYDungeon keys.
        GYDungeonManager.RelicChance2 = PlayerPrefs.GetInt("SSGYDungeonR2");
        GYDungeonManager.RelicChance3 = PlayerPrefs.GetInt("SSGYDungeonR3");
        GYDungeonManager.RelicChance4 = PlayerPrefs.GetInt("SSGYDungeonR4");
        GYDungeonManager.RelicChance5 = PlayerPrefs.GetInt("SSGYDungeonR5");
        GYDungeonManager.EnemyCount = PlayerPrefs.GetInt("SSGYDungeonEC");

        GYDungeonDoOnceCk = PlayerPrefs.GetInt("SSGYDungeonDoOnce");

        if (GYDungeonDoOnceCk == 1)
        {
            GYDungeonManager.DoOnce = true;
        }

        GYDungeonNecroDeathCk = PlayerPrefs.GetInt("SSGYDungeonNecroDeath");

        if (GYDungeonNecroDeathCk == 1)
        {
            GYDungeonManager.NecroDeath = true;
        }

        GYDungeonVanquishedCk = PlayerPrefs.GetInt("SSGYDungeonVanquished");

        if (GYDungeonVanquishedCk == 1)
        {
            GYDungeonManager.Vanquished = true;
        }

        //Hinterlands
        HinterlandsManager.EnemyCount1 = PlayerPrefs.GetInt("SSHinterlandsEC1");
        // Hinterlands keeps five numbered enemy counters rather than per-type counters.
        HinterlandsManager.EnemyCount2 = PlayerPrefs.GetInt("SSHinterlandsEC2");
        HinterlandsManager.EnemyCount3 = PlayerPrefs.GetInt("SSHinterlandsEC3");
        HinterlandsManager.EnemyCount4 = PlayerPrefs.GetInt("SSHinterlandsEC4");
        HinterlandsManager.EnemyCount5 = PlayerPrefs.GetInt("SSHinterlandsEC5");

        // The Hinterlands flags use the same exactly-1 conversion as the other areas.
        HinterlandsVanquishedCk = PlayerPrefs.GetInt("SSHinterlandsVanquished");
        if (HinterlandsVanquishedCk == 1)
        {
            HinterlandsManager.Vanquished = true;
        }

        HinterlandsPortalGateEnteredCk = PlayerPrefs.GetInt("SSHinterlandsPortalGateEntered");
        if (HinterlandsPortalGateEnteredCk == 1)
        {
            HinterlandsManager.PortalGateEntered = true;
        }

        HinterlandsManager.EnemyHardCt1 = PlayerPrefs.GetInt("SSHinterlandsEnemyHardCt1");
        HinterlandsManager.EnemyUHardCt1 = PlayerPrefs.GetInt("SSHinterlandsEnemyUHardCt1");

        //Nekromancer Tower Gate
        NekroGateManager.EnemyCountZombie = PlayerPrefs.GetInt("SSNekroGateECZombie");
        // The Nekromancer gate restores counters only; it has no flags.
        NekroGateManager.EnemyCountCreep = PlayerPrefs.GetInt("SSNekroGateECCreep");
        NekroGateManager.EnemyCountSkeleMelee = PlayerPrefs.GetInt("SSNekroGateECSkeleMelee");
        NekroGateManager.EnemyCountSkeleMagic = PlayerPrefs.GetInt("SSNekroGateECSkeleMagic");
        NekroGateManager.EnemyHardCt1 = PlayerPrefs.GetInt("SSNekroGateEnemyHardCt1");
        NekroGateManager.EnemyUHardCt1 = PlayerPrefs.GetInt("SSNekroGateEnemyUHardCt1");

        //Nekromancer Tower Inner Chamber
        NekroInnerDoOnceCk = PlayerPrefs.GetInt("SSNekroInnerDoOnce");

        // The Nekromancer inner chamber has three flags, each set only on a stored 1.
        if (NekroInnerDoOnceCk == 1)
        {
            NekroInnerManager.DoOnce = true;
        }

        NekroInnerVanquishedCk = PlayerPrefs.GetInt("SSNekroInnerVanquished");

        if (NekroInnerVanquishedCk == 1)
        {
            NekroInnerManager.Vanquished = true;
        }

        NekroInnerNecroDeathCk = PlayerPrefs.GetInt("SSNekroInnerNecroDeath");

        if (NekroInnerNecroDeathCk == 1)
        {
            NekroInnerManager.NecroDeath = true;
        }

        // The inner chamber restores nine relic values, more than any other area here.
        NekroInnerManager.RelicChance1 = PlayerPrefs.GetInt("SSNekroInnerR1");
        NekroInnerManager.RelicChance2 = PlayerPrefs.GetInt("SSNekroInnerR2");
        NekroInnerManager.RelicChance3 = PlayerPrefs.GetInt("SSNekroInnerR3");
        NekroInnerManager.RelicChance4 = PlayerPrefs.GetInt("SSNekroInnerR4");
        NekroInnerManager.RelicChance5 = PlayerPrefs.GetInt("SSNekroInnerR5");
        NekroInnerManager.RelicChance6 = PlayerPrefs.GetInt("SSNekroInnerR6");
        NekroInnerManager.RelicChance7 = PlayerPrefs.GetInt("SSNekroInnerR7");
        NekroInnerManager.RelicChance8 = PlayerPrefs.GetInt("SSNekroInnerR8");
        NekroInnerManager.RelicChance9 = PlayerPrefs.GetInt("SSNekroInnerR9");

        // The counters with the In suffix have their own keys, separate from the matching counters
        // without it.
        NekroInnerManager.EnemyCountZombie = PlayerPrefs.GetInt("SSNekroInnerECZombie");
        NekroInnerManager.EnemyCountX = PlayerPrefs.GetInt("SSNekroInnerECX");
        NekroInnerManager.EnemyCountSkeleMelee = PlayerPrefs.GetInt("SSNekroInnerECSkeleMelee");
        NekroInnerManager.EnemyCountSkeleMagic = PlayerPrefs.GetInt("SSNekroInnerECSkeleMagic");
        NekroInnerManager.EnemyCountZombieIn = PlayerPrefs.GetInt("SSNekroInnerECZombieIn");
        NekroInnerManager.EnemyCountSkeleMeleeIn = PlayerPrefs.GetInt("SSNekroInnerECSkeleMeleeIn");
        NekroInnerManager.EnemyCountSkeleMagicIn = PlayerPrefs.GetInt("SSNekroInnerECSkeleMagicIn");
        NekroInnerManager.EnemyHardCt1 = PlayerPrefs.GetInt("SSNekroInnerEnemyHardCt1");
        NekroInnerManager.EnemyUHardCt1 = PlayerPrefs.GetInt("SSNekroInnerEnemyUHardCt1");

        //North Plains
        NorthPlainsManager.EnemyCount1 = PlayerPrefs.GetInt("SSNorthPlainsEC1");
        // North Plains restores fourteen separate enemy counters, each under its own key.
        NorthPlainsManager.EnemyCount2 = PlayerPrefs.GetInt("SSNorthPlainsEC2");
        NorthPlainsManager.EnemyCount3 = PlayerPrefs.GetInt("SSNorthPlainsEC3");
        NorthPlainsManager.EnemyCountP = PlayerPrefs.GetInt("SSNorthPlainsECP");
        NorthPlainsManager.EnemyCountPost = PlayerPrefs.GetInt("SSNorthPlainsECPost");
        NorthPlainsManager.EnemyCountSK = PlayerPrefs.GetInt("SSNorthPlainsECSK");
        NorthPlainsManager.EnemyCountH1 = PlayerPrefs.GetInt("SSNorthPlainsECH1");
        NorthPlainsManager.EnemyCountH2 = PlayerPrefs.GetInt("SSNorthPlainsECH2");
        NorthPlainsManager.EnemyCountH3 = PlayerPrefs.GetInt("SSNorthPlainsECH3");
        NorthPlainsManager.EnemyCountH4 = PlayerPrefs.GetInt("SSNorthPlainsECH4");
        NorthPlainsManager.EnemyCountH5 = PlayerPrefs.GetInt("SSNorthPlainsECH5");
        NorthPlainsManager.EnemyCountH6 = PlayerPrefs.GetInt("SSNorthPlainsECH6");
        NorthPlainsManager.EnemyCountHXL = PlayerPrefs.GetInt("SSNorthPlainsECHXL");
        NorthPlainsManager.EnemyCountHXL2 = PlayerPrefs.GetInt("SSNorthPlainsECHXL2");

        // The North Plains flags, converted from a stored 1.
        NorthPlainsVanquishedCk = PlayerPrefs.GetInt("SSNorthPlainsVanquished");
        if (NorthPlainsVanquishedCk == 1)
        {
            NorthPlainsManager.Vanquished = true;
        }

        NorthPlainsPortalGateEnteredCk = PlayerPrefs.GetInt("SSNorthPlainsPortalGateEntered");
        if (NorthPlainsPortalGateEnteredCk == 1)
        {
            NorthPlainsManager.PortalGateEntered = true;
        }

        NorthPlainsManager.EnemyHardCt1 = PlayerPrefs.GetInt("SSNorthPlainsEnemyHardCt1");
        NorthPlainsManager.EnemyUHardCt1 = PlayerPrefs.GetInt("SSNorthPlainsEnemyUHardCt1");

        //North Road
        NorthRoadManager.EnemyCount1 = PlayerPrefs.GetInt("SSNorthRoadEC1");
        // North Road restores five counters before its three flags.
        NorthRoadManager.EnemyCount2 = PlayerPrefs.GetInt("SSNorthRoadEC2");
        NorthRoadManager.EnemyCount3 = PlayerPrefs.GetInt("SSNorthRoadEC3");
        NorthRoadManager.EnemyCountP = PlayerPrefs.GetInt("SSNorthRoadECP");
        NorthRoadManager.EnemyCountPost = PlayerPrefs.GetInt("SSNorthRoadECPost");

        NorthRoadVanquishedCk = PlayerPrefs.GetInt("SSNorthRoadVanquished");
        if (NorthRoadVanquishedCk == 1)
        {
            NorthRoadManager.Vanquished = true;
        }

        NorthRoadPortalGateEnteredCk = PlayerPrefs.GetInt("SSNorthRoadPortalGateEntered");
        if (NorthRoadPortalGateEnteredCk == 1)
        {
            NorthRoadManager.PortalGateEntered = true;
        }

        // The Stormhold back-exit flag lives on NorthRoadManager and is read like the other flags.
        NorthRoadStormholdBackExitCk = PlayerPrefs.GetInt("SSNorthRoadStormholdBackExit");
        if (NorthRoadStormholdBackExitCk == 1)
        {
            NorthRoadManager.StormholdBackExit = true;
        }

        NorthRoadManager.EnemyHardCt1 = PlayerPrefs.GetInt("SSNorthRoadEnemyHardCt1");
        NorthRoadManager.EnemyUHardCt1 = PlayerPrefs.GetInt("SSNorthRoadEnemyUHardCt1");

        //Old Mine
        OldMineManager.EnemyCount = PlayerPrefs.GetInt("SSOldMineEC");
        // OldMineManager.DoOnce is copied directly as an int, like Grayrock's.
        OldMineManager.DoOnce = PlayerPrefs.GetInt("SSOldMineDoOnce");

        OldMineManager.RelicChance1 = PlayerPrefs.GetInt("SSOldMineR1");
        OldMineManager.RelicChance2 = PlayerPrefs.GetInt("SSOldMineR2");
        OldMineManager.RelicChance3 = PlayerPrefs.GetInt("SSOldMineR3");
        OldMineManager.RelicChance4 = PlayerPrefs.GetInt("SSOldMineR4");
        OldMineManager.RelicChance5 = PlayerPrefs.GetInt("SSOldMineR5");

        //Old Road
        OldRoadManager.EnemyCount = PlayerPrefs.GetInt("SSOldRoadEC");

        // The Old Road flags, converted from a stored 1.
        OldRoadVanquishedCk = PlayerPrefs.GetInt("SSOldRoadVanquished");
        if (OldRoadVanquishedCk == 1)
        {
            OldRoadManager.Vanquished = true;
        }

        OldRoadPortalGateEnteredCk = PlayerPrefs.GetInt("SSOldRoadPortalGateEntered");
        if (OldRoadPortalGateEnteredCk == 1)
        {
            OldRoadManager.PortalGateEntered = true;
        }

        //Portal Tutorial
        PortalManager.DoTutorial = PlayerPrefs.GetInt("SSPortalTutorial");

        //Red Magic Cave
        RedMagicCaveDoOnceCk = PlayerPrefs.GetInt("SSRedMagicCaveDoOnce");

        // The Red Magic Cave flags use the exactly-1 rule; the PortalManager.DoTutorial value
        // above is copied directly as an int.
        if (RedMagicCaveDoOnceCk == 1)
        {
            RedMagicCaveManager.DoOnce = true;
        }

        RedMagicCaveVanquishedCk = PlayerPrefs.GetInt("SSRedMagicCaveVanquished");

        if (RedMagicCaveVanquishedCk == 1)
        {
            RedMagicCaveManager.Vanquished = true;
        }

        RedMagicCaveNecroDeathCk = PlayerPrefs.GetInt("SSRedMagicCaveNecroDeath");

        if (RedMagicCaveNecroDeathCk == 1)
        {
            RedMagicCaveManager.NecroDeath = true;
        }

        // Red Magic Cave relic values and its enemy counter, copied as ints.
        RedMagicCaveManager.RelicChance1 = PlayerPrefs.GetInt("SSRedMagicCaveR1");
        RedMagicCaveManager.RelicChance2 = PlayerPrefs.GetInt("SSRedMagicCaveR2");
        RedMagicCaveManager.RelicChance3 = PlayerPrefs.GetInt("SSRedMagicCaveR3");
        RedMagicCaveManager.RelicChance4 = PlayerPrefs.GetInt("SSRedMagicCaveR4");
        RedMagicCaveManager.RelicChance5 = PlayerPrefs.GetInt("SSRedMagicCaveR5");

        RedMagicCaveManager.EnemyCount = PlayerPrefs.GetInt("SSRedMagicCaveEC");

        //Ruins
        RuinsManager.EnemyCountMummyW = PlayerPrefs.GetInt("SSRuinsECMummyW");
        // Ruins counts enemies by type; the circle and progress flags come after the relic values.
        RuinsManager.EnemyCountMummyB = PlayerPrefs.GetInt("SSRuinsECMummyB");
        RuinsManager.EnemyCountSkeleton = PlayerPrefs.GetInt("SSRuinsECSkeleton");

        RuinsManager.RelicChance1 = PlayerPrefs.GetInt("SSRuinsR1");
        RuinsManager.RelicChance2 = PlayerPrefs.GetInt("SSRuinsR2");
        RuinsManager.RelicChance3 = PlayerPrefs.GetInt("SSRuinsR3");
        RuinsManager.RelicChance4 = PlayerPrefs.GetInt("SSRuinsR4");
        RuinsManager.RelicChance5 = PlayerPrefs.GetInt("SSRuinsR5");

        // The two Ruins circle flags are converted separately; each needs its own stored 1.
        RuinsCircle1Ck = PlayerPrefs.GetInt("SSRuinsCircle1");
        if (RuinsCircle1Ck == 1)
        {
            RuinsManager.Circle1 = true;
        }

        RuinsCircle2Ck = PlayerPrefs.GetInt("SSRuinsCircle2");
        if (RuinsCircle2Ck == 1)
        {
            RuinsManager.Circle2 = true;
        }

        RuinsDoOnceCk = PlayerPrefs.GetInt("SSRuinsDoOnce");
        if (RuinsDoOnceCk == 1)
        {
            RuinsManager.DoOnce = true;
        }

        // The Ruins Vanquished and NecroDeath flags follow the same rule.
        RuinsVanquishedCk = PlayerPrefs.GetInt("SSRuinsVanquished");
        if (RuinsVanquishedCk == 1)
        {
            RuinsManager.Vanquished = true;
        }

        RuinsNecroDeathCk = PlayerPrefs.GetInt("SSRuinsNecroDeath");
        if (RuinsNecroDeathCk == 1)
        {
            RuinsManager.NecroDeath = true;
        }

        //Stoneheart Keep
        SHKeepNecroDeathCk = PlayerPrefs.GetInt("SSSHKeepNecroDeath");

        // Stoneheart Keep restores a single flag.
        if (SHKeepNecroDeathCk == 1)
        {
            SHKeepManager.NecroDeath = true;
        }

        //Sky Castle
        SkyCastleDoOnceCk = PlayerPrefs.GetInt("SSSkyCastleDoOnce");

        // The Sky Castle flags, relic values and counter follow the usual per-area pattern.
        if (SkyCastleDoOnceCk == 1)
        {
            SkyCastleManager.DoOnce = true;
        }

        SkyCastleVanquishedCk = PlayerPrefs.GetInt("SSSkyCastleVanquished");

        if (SkyCastleVanquishedCk == 1)
        {
            SkyCastleManager.Vanquished = true;
        }

        SkyCastleNecroDeathCk = PlayerPrefs.GetInt("SSSkyCastleNecroDeath");

        if (SkyCastleNecroDeathCk == 1)
        {
            SkyCastleManager.NecroDeath = true;
        }

        SkyCastleManager.RelicChance1 = PlayerPrefs.GetInt("SSSkyCastleR1");
        SkyCastleManager.RelicChance2 = PlayerPrefs.GetInt("SSSkyCastleR2");
        SkyCastleManager.RelicChance3 = PlayerPrefs.GetInt("SSSkyCastleR3");
        SkyCastleManager.RelicChance4 = PlayerPrefs.GetInt("SSSkyCastleR4");
        SkyCastleManager.RelicChance5 = PlayerPrefs.GetInt("SSSkyCastleR5");

        SkyCastleManager.EnemyCount = PlayerPrefs.GetInt("SSSkyCastleEC");

        //Snow Spire
        SnowSpireDoOnceCk = PlayerPrefs.GetInt("SSSnowSpireDoOnce");

        // The Snow Spire flags, converted from a stored 1.
        if (SnowSpireDoOnceCk == 1)
        {
            SnowSpireManager.DoOnce = true;
        }

        SnowSpireVanquishedCk = PlayerPrefs.GetInt("SSSnowSpireVanquished");

        if (SnowSpireVanquishedCk == 1)
        {
            SnowSpireManager.Vanquished = true;
        }

        SnowSpireNecroDeathCk = PlayerPrefs.GetInt("SSSnowSpireNecroDeath");

        if (SnowSpireNecroDeathCk == 1)
        {
            SnowSpireManager.NecroDeath = true;
        }

        SnowSpireManager.RelicChance1 = PlayerPrefs.GetInt("SSSnowSpireR1");
        SnowSpireManager.RelicChance2 = PlayerPrefs.GetInt("SSSnowSpireR2");
        SnowSpireManager.RelicChance3 = PlayerPrefs.GetInt("SSSnowSpireR3");
        SnowSpireManager.RelicChance4 = PlayerPrefs.GetInt("SSSnowSpireR4");
        SnowSpireManager.RelicChance5 = PlayerPrefs.GetInt("SSSnowSpireR5");

        // Snow Spire keeps a general enemy counter and a separate H counter.
        SnowSpireManager.EnemyCount = PlayerPrefs.GetInt("SSSnowSpireEC");
        SnowSpireManager.EnemyCountH = PlayerPrefs.GetInt("SSSnowSpireECH");

        //Snow Spire Memory Shard
        SnowSpireManager.MemoryShard1Read = PlayerPrefs.GetInt("SSSnowSpireMemory1");
        // Each memory shard value is copied as an int from its numbered key.
        SnowSpireManager.MemoryShard2Read = PlayerPrefs.GetInt("SSSnowSpireMemory2");
        SnowSpireManager.MemoryShard3Read = PlayerPrefs.GetInt("SSSnowSpireMemory3");
        SnowSpireManager.MemoryShard4Read = PlayerPrefs.GetInt("SSSnowSpireMemory4");

        //Stonewood Pass
        StonewoodPassManager.DoOnce = PlayerPrefs.GetInt("SSStonewoodPassDoOnce");
        // StonewoodPassManager.DoOnce above is an int copied directly, not a converted flag.
        StonewoodPassManager.EnemyCount = PlayerPrefs.GetInt("SSStonewoodPassEC");

        StonewoodPassManager.RelicChance1 = PlayerPrefs.GetInt("SSStonewoodPassR1");
        StonewoodPassManager.RelicChance2 = PlayerPrefs.GetInt("SSStonewoodPassR2");
        StonewoodPassManager.RelicChance3 = PlayerPrefs.GetInt("SSStonewoodPassR3");
        StonewoodPassManager.RelicChance4 = PlayerPrefs.GetInt("SSStonewoodPassR4");
        StonewoodPassManager.RelicChance5 = PlayerPrefs.GetInt("SSStonewoodPassR5");

        //Storm Hold
        StormholdDoOnceCk = PlayerPrefs.GetInt("SSStormholdDoOnce");

        // The Stormhold flags, converted from a stored 1.
        if (StormholdDoOnceCk == 1)
        {
            StormholdManager.DoOnce = true;
        }

        StormholdVanquishedCk = PlayerPrefs.GetInt("SSStormholdVanquished");

        if (StormholdVanquishedCk == 1)
        {
            StormholdManager.Vanquished = true;
        }

        // Stormhold keeps a separate sewer enemy counter.
        StormholdManager.EnemyCount = PlayerPrefs.GetInt("SSStormholdEC");
        StormholdManager.EnemyCountSewer = PlayerPrefs.GetInt("SSStormholdECSewer");

        // Stormhold restores eight relic values.
        StormholdManager.RelicChance1 = PlayerPrefs.GetInt("SSStormholdR1");
        StormholdManager.RelicChance2 = PlayerPrefs.GetInt("SSStormholdR2");
        StormholdManager.RelicChance3 = PlayerPrefs.GetInt("SSStormholdR3");
        StormholdManager.RelicChance4 = PlayerPrefs.GetInt("SSStormholdR4");
        StormholdManager.RelicChance5 = PlayerPrefs.GetInt("SSStormholdR5");
        StormholdManager.RelicChance6 = PlayerPrefs.GetInt("SSStormholdR6");
        StormholdManager.RelicChance7 = PlayerPrefs.GetInt("SSStormholdR7");
        StormholdManager.RelicChance8 = PlayerPrefs.GetInt("SSStormholdR8");

        //Sundered City
        SunderedManager.RelicChance1 = PlayerPrefs.GetInt("SSSunderedR1");
        // The Sundered City fields, including DoOnce and the dragon value, are all plain int
        // copies.
        SunderedManager.RelicChance2 = PlayerPrefs.GetInt("SSSunderedR2");
        SunderedManager.RelicChance3 = PlayerPrefs.GetInt("SSSunderedR3");
        SunderedManager.RelicChance4 = PlayerPrefs.GetInt("SSSunderedR4");
        SunderedManager.RelicChance5 = PlayerPrefs.GetInt("SSSunderedR5");

        SunderedManager.EnemyCount = PlayerPrefs.GetInt("SSSunderedEC");
        SunderedManager.EnemyCountM = PlayerPrefs.GetInt("SSSunderedECM");
        SunderedManager.EnemyCountH = PlayerPrefs.GetInt("SSSunderedECH");

        SunderedManager.DoOnce = PlayerPrefs.GetInt("SSSunderedDoOnce");
        SunderedManager.FireDragonDefeated = PlayerPrefs.GetInt("SSSunderedFireDragon");

        //Vagar Ruins
        UnderTownManager.DoOnce = PlayerPrefs.GetInt("SSUnderTownDoOnce");
        // UnderTownManager fields are restored under the Vagar Ruins heading, all copied directly
        // from the SSUnderTown keys.
        UnderTownManager.EnemyCount = PlayerPrefs.GetInt("SSUnderTownEC");
        UnderTownManager.SkeletonKilled = PlayerPrefs.GetInt("SSUnderTownSkeletonKilled");

        UnderTownManager.RelicChance1 = PlayerPrefs.GetInt("SSUnderTownR1");
        UnderTownManager.RelicChance2 = PlayerPrefs.GetInt("SSUnderTownR2");
        UnderTownManager.RelicChance3 = PlayerPrefs.GetInt("SSUnderTownR3");
        UnderTownManager.RelicChance4 = PlayerPrefs.GetInt("SSUnderTownR4");
        UnderTownManager.RelicChance5 = PlayerPrefs.GetInt("SSUnderTownR5");

        // Two chest values on CentralSpireManager, copied as ints.
        CentralSpireManager.CentralSpireChest = PlayerPrefs.GetInt("SSCentralSpireChest");
        CentralSpireManager.CentralSpireChest2 = PlayerPrefs.GetInt("SSCentralSpireChest2");

        //Dialogue
        DialogueManager.StoryPoint = PlayerPrefs.GetInt("SSStoryPoint");

        //Quests
        QuestManager.MainQuest = PlayerPrefs.GetInt("SSMainQuest");

        // Each side quest's progress is copied as an int; a missing key resets that quest to 0.
        QuestManager.FayMeadowsFarmQuest = PlayerPrefs.GetInt("SSFayMeadowsFarmQuest");
        QuestManager.FayMeadowsRedMagicQuest = PlayerPrefs.GetInt("SSFayMeadowsRedMagicQuest");
        QuestManager.BalthorQuest = PlayerPrefs.GetInt("SSBalthorQuest");
        
        QuestManager.AldrenQuest = PlayerPrefs.GetInt("SSAldrenQuest");
        QuestManager.TobiasQuest = PlayerPrefs.GetInt("SSTobiasQuest");
        QuestManager.DahkilQuest = PlayerPrefs.GetInt("SSDahkilQuest");
        QuestManager.MysanaQuest = PlayerPrefs.GetInt("SSMysanaQuest");
        QuestManager.JenQuest = PlayerPrefs.GetInt("SSJenQuest");
        QuestManager.SSQuest = PlayerPrefs.GetInt("SSSSQuest");
        QuestManager.SSCQuest = PlayerPrefs.GetInt("SSSSCQuest");
        QuestManager.AldEnd = PlayerPrefs.GetInt("SSAldEnd");

        // The Dark Elf quest fields are read from the shorter SSDEQuest keys.
        QuestManager.DarkElfQuest1 = PlayerPrefs.GetInt("SSDEQuest1");
        QuestManager.DarkElfQuest2 = PlayerPrefs.GetInt("SSDEQuest2");

        // The lit-candle count goes into CandleQuest, not QuestManager.
        CandleQuest.CandleLitCount = PlayerPrefs.GetInt("SSCandleQuest");

        QuestManager.GLQuest = PlayerPrefs.GetInt("SSGLQuest");

        // The three alchemy quest stages are stored under numbered keys.
        QuestManager.AlchQuest1 = PlayerPrefs.GetInt("SSAlchQuest1");
        QuestManager.AlchQuest2 = PlayerPrefs.GetInt("SSAlchQuest2");
        QuestManager.AlchQuest3 = PlayerPrefs.GetInt("SSAlchQuest3");

        QuestManager.BookQuest = PlayerPrefs.GetInt("SSBookQuest");

        //Stats
        GlobalStats.Experience = PlayerPrefs.GetInt("SSExperience");
        // Experience, level and the core stats are copied directly, so a missing key sets that
        // stat to 0.
        GlobalStats.TotalExperience = PlayerPrefs.GetInt("SSTotalExperience");
        GlobalStats.WUPonLevel = PlayerPrefs.GetInt("SSWUPonLevel");
        GlobalStats.Level = PlayerPrefs.GetInt("SSLevel");
        GlobalStats.Life = PlayerPrefs.GetInt("SSLife");
        GlobalStats.Mana = PlayerPrefs.GetInt("SSMana");
        GlobalStats.BaseDamage = PlayerPrefs.GetInt("SSBaseDamage");
        GlobalStats.MagicDamage = PlayerPrefs.GetInt("SSMagicDamage");
        GlobalStats.MeleeDefense = PlayerPrefs.GetInt("SSMeleeDefense");
        GlobalStats.MagicDefense = PlayerPrefs.GetInt("SSMagicDefense");
        GlobalStats.WeaponUpgradePoints = PlayerPrefs.GetInt("SSWeaponUpgradePoints");
        GlobalStats.WeaponRerollCurrent = PlayerPrefs.GetInt("SSWeaponRerollCurrent");
        GlobalStats.TheCurse = PlayerPrefs.GetInt("SSTheCurse");
        // The stat bools, such as this one, DefeatedDI and DragonBreathImmunity, become true only
        // on a stored 1.
        EvilMagicProtectionCk = PlayerPrefs.GetInt("SSEvilMagicProtection");

        if (EvilMagicProtectionCk == 1)
        {
            GlobalStats.EvilMagicProtection = true;
        }

        DefeatedDICk = PlayerPrefs.GetInt("SSDefeatedDI");
        if (DefeatedDICk == 1)
        {
            GlobalStats.DefeatedDI = true;
        }

        // The kill count and bonuses; ManaRegenBonus is the only GlobalStats value here read with
        // GetFloat.
        GlobalStats.KillCount = PlayerPrefs.GetInt("SSKillCount");
        GlobalStats.KnockbackBonus = PlayerPrefs.GetInt("SSKnockbackBonus");
        GlobalStats.ManaRegenBonus = PlayerPrefs.GetFloat("SSManaRegenBonus");
        // Each armor bonus is restored from its own key.
        GlobalStats.ArmorLife = PlayerPrefs.GetInt("SSArmorLife");
        GlobalStats.ArmorMana = PlayerPrefs.GetInt("SSArmorMana");
        GlobalStats.ArmorSpirit = PlayerPrefs.GetInt("SSArmorSpirit");
        GlobalStats.ArmorAttack = PlayerPrefs.GetInt("SSArmorAttack");
        GlobalStats.ArmorMagic = PlayerPrefs.GetInt("SSArmorMagic");
        GlobalStats.ArmorMeleeDef = PlayerPrefs.GetInt("SSArmorMeleeDef");
        GlobalStats.ArmorMagicDef = PlayerPrefs.GetInt("SSArmorMagicDef");
        GlobalStats.ArmorGhostWeapon = PlayerPrefs.GetInt("SSArmorGhostWeapon");

        DragonBreathImmunityCk = PlayerPrefs.GetInt("SSDragonBreathImmunity");

        if (DragonBreathImmunityCk == 1)
        {
            GlobalStats.DragonBreathImmunity = true;
        }

        //GlobalHealth
        GlobalHealthSpecialEventCk = PlayerPrefs.GetInt("SSGlobalHealthSpecialEvent");
        // A stored 1 sets the GlobalHealth special-event flag; other values leave it as it is.
        if (GlobalHealthSpecialEventCk == 1)
        {
            GlobalHealth.SpecialEvent = true;
        }

        //WUP RUles Black Book Relic Upgrade Points
        RuinsManager.WUP1 = PlayerPrefs.GetInt("SSWUPRuins");

        // The weapon upgrade point values are restored per area; some areas keep two or three
        // numbered values.
        NorthPlainsManager.WUP1 = PlayerPrefs.GetInt("SSWUPNorthPlains");
        NorthRoadManager.WUP1 = PlayerPrefs.GetInt("SSWUPNorthRoad1");
        NorthRoadManager.WUP2 = PlayerPrefs.GetInt("SSWUPNorthRoad2");

        ForestManager.WUP1 = PlayerPrefs.GetInt("SSWUPForest");

        AshlandsManager.WUP1 = PlayerPrefs.GetInt("SSWUPAshlands1");
        AshlandsManager.WUP2 = PlayerPrefs.GetInt("SSWUPAshlands2");

        NekroInnerManager.WUP1 = PlayerPrefs.GetInt("SSWUPNekroInner1");
        NekroInnerManager.WUP2 = PlayerPrefs.GetInt("SSWUPNekroInner2");
        NekroInnerManager.WUP3 = PlayerPrefs.GetInt("SSWUPNekroInner3");

        MoonshadowManager.WUP1 = PlayerPrefs.GetInt("SSWUPMoonshadow");

        HinterlandsManager.WUP1 = PlayerPrefs.GetInt("SSWUPHinterlands");

        SkyCastleManager.WUP1 = PlayerPrefs.GetInt("SSWUPSkyCastle");

        VagreLowerManager.WUP1 = PlayerPrefs.GetInt("SSWUPVagre");

        StormholdManager.WUP1 = PlayerPrefs.GetInt("SSWUPStormhold");



        // Reached only after every static is restored; hides the menu and the second button group
        // before the loader is shown.
        MMCanvas.SetActive(false);
        ButtonsDisableOnLoad2.SetActive(false);
        ButtonClick.Play();

        LoaderUI.SetActive(true);
        progressSlider.value = 0;

        // The same 0.1 s wait as the other paths, so the loader can render before the load starts.
        yield return new WaitForSeconds(0.1f);

        // Only the Continue path turns the player camera flag on before loading.
        PlayerCameraControl.PlayerCamOn = true;
        obj_PlayerInputActions.Menu.Disable();

        // Loads whichever index SSCurrentScene holds after the portal fallback above, 0 if the key
        // was never stored.
        AsyncOperation operation = SceneManager.LoadSceneAsync(SSCurrentScene);
        operation.allowSceneActivation = false;

        float progress = 0;

        // The same hold, ease and release loop as NewGameStart: activation is allowed once the
        // eased value reaches 0.9.
        while (!operation.isDone)
        {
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

    /// <summary>
    /// A UI entry point for starting over while a soft save exists.
    /// </summary>
    public void DontContinueButton()
    {
        StartCoroutine(DontContinueStart());
    }
    /// <summary>
    /// Mirrors NewGameStart's no-save branch, but also marks the save unused, so the next time the
    /// menu opens Start reads SoftSaved as 0.
    /// </summary>
    IEnumerator DontContinueStart()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        PauseMenu1.CheatMenuOff = true;

        PlayerPrefs.SetInt("SoftSaved", 0); //Removes Saved File
        PlayerPrefs.SetInt("cheatmenuToggle", 0);
        // Only SoftSaved and the cheat keys are reset here; the SS-prefixed keys that
        // ContinueStart reads are left in place.
        PlayerPrefs.SetInt("SaveUsedCheat", 0);
        PlayerPrefs.SetInt("SaveCheatBoost", 0);
        PlayerPrefs.SetInt("SaveCheatWeapon", 0);
        PlayerPrefs.SetInt("SaveCheatPotions", 0);

        // Hides the second button group; NewGameStart's saved-game branch had already hidden the
        // first one.
        MMCanvas.SetActive(false);
        ButtonsDisableOnLoad2.SetActive(false);
        ButtonClick.Play();

        LoaderUI.SetActive(true);
        progressSlider.value = 0;

        yield return new WaitForSeconds(0.1f);
        // Menu input is turned off before the load, as on the other paths.
        obj_PlayerInputActions.Menu.Disable();

        AsyncOperation operation = SceneManager.LoadSceneAsync(4); //Loads Game Scene

        operation.allowSceneActivation = false;

        float progress = 0;

        // The same eased-progress loop; activation is released once the slider value reaches 0.9.
        while (!operation.isDone)
        {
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

    /// <summary>
    /// A UI entry point; the coroutine adds nothing beyond a synchronous load.
    /// </summary>
    public void CreditButton()
    {
        StartCoroutine(CreditsStart());
    }
    IEnumerator CreditsStart()
    {
        ButtonClick.Play();
        // A synchronous load that takes effect on the next frame, so the loader UI and slider are
        // not used on this path.
        SceneManager.LoadScene(3); //Loads Credits
        // The yield exists only because the method is an iterator.
        yield return null;
    }
    /// <summary>
    /// This one button works as a toggle. Setting the static flag true hides MMCanvas through
    /// Update, and the cursor is freed so the options can be used. Pressing it again leaves the
    /// cursor free for the menu.
    /// </summary>
    public void OptionsButton()
    {
        // Because the flag is static, leaving it true keeps MMCanvas hidden through Update even
        // after this menu scene is loaded again.
        if(OptionsButtonSwitch == false)
        {
            ButtonClick.Play();
            //Enable Cursor
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;

            OptionsButtonSwitch = true;
        }
        else
        {
            ButtonClick.Play();
            //Enable Cursor
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;

            OptionsButtonSwitch = false;
        }
    }

    public void ExitGame()
    {
        // Closes the built player; Application.Quit has no effect when running in the Editor.
        Application.Quit();
    }
    public void LoadSite()
    {
        // Opens a fixed web address in the system's default handler and leaves the menu state
        // unchanged.
        Application.OpenURL("https://discord.gg/exampleinvite");
    }
}
