/*
 * Rolls a random armor piece for the player to pick up, shows its rarity model and stat bonuses in
 * a dialogue, then either adds the bonuses to the shared static stats or trades the piece for
 * souls. Start picks the armor family from CharacterConfig.CharacterInPlay, and the trigger
 * callbacks arm the pickup prompt. The first Action press starts GrabArmor, which draws a rarity
 * from the difficulty level and runs one of four stat-roll coroutines that fill the *Gen fields
 * and the texts. A second press or ButtonEnd applies those fields, ButtonDestroy pays souls by
 * rank, and LeaveMenu restores control and disables this component. The doOnce field keeps these
 * steps in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// Apart from ThePlayer, the public object, text and audio fields are never assigned in this class,
/// so they must be set on the component before play. A missing one throws when its SetActive, Play
/// or text assignment is reached. The private ints carry a single roll from GrabArmor through the
/// stat coroutines to ButtonEnd or ButtonDestroy.
/// </summary>
public class ArmorRoll : MonoBehaviour
{
    /// <summary>
    /// Start overwrites whatever is set here with the object tagged CameraRoot. Its
    /// EFPController.SmoothLook component is switched off while the armor dialogue is open and back
    /// on in LeaveMenu.
    /// </summary>
    public GameObject ThePlayer; // player
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject RegularCross;
    public GameObject DialogueBox;

    /// <summary>
    /// Stage counter for the pickup. At 0 it waits for the player, 1 means GrabArmor has started, 2
    /// means a roll is shown and waiting for a choice, and 3 means ButtonEnd has applied it. Action
    /// and ButtonEnd each act only on specific values, so the roll cannot restart and the bonuses
    /// cannot be added twice.
    /// </summary>
    private int doOnce;
    /// <summary>
    /// Limits the Action-input route into ButtonEnd to a single call, even if Action fires again
    /// while doOnce is still 2.
    /// </summary>
    private bool secondPress;
    /// <summary>
    /// True only while a PlayerArea collider is inside the trigger before pickup. GrabArmor and
    /// OnTriggerExit clear it, so the first press outside the area, or after pickup, starts
    /// nothing.
    /// </summary>
    private bool activate;

    public GameObject PlayCanvas;
    public AudioSource ArmorSound;
    public AudioSource CommonFx;
    public AudioSource MagicalFx;
    public AudioSource LegendaryFx;
    public AudioSource DivineFx;
    public AudioSource SoulSound;

    public GameObject ArmorGroup;
    /// <summary>
    /// Rank of the rolled piece, set in GrabArmor: 0 for the common band, 1 magical, 2 legendary, 3
    /// divine. ButtonDestroy reads it to choose the soul payout.
    /// </summary>
    private int ArmorRankNumber;

    /// <summary>
    /// Armor family chosen in Start: 1 to 3 are helms, 4 the cuirass, 5 to 7 vests and 8 the hood.
    /// GrabArmor uses it to pick which set of Helm, Cuirass, Vest or Hood variant objects to show.
    /// If CharacterInPlay matches no branch in Start, it stays 0 and GrabArmor shows no model,
    /// though the stats are still rolled.
    /// </summary>
    private int ArmorType;
    /// <summary>
    /// Unity's integer Random.Range excludes its upper bound, so Range(1, 5) gives 1 to 4 and
    /// Range(1, 3) gives 1 or 2.
    /// </summary>
    private int individualRoll;

    /// <summary>
    /// Drawn in GrabArmor. Values up to 750 are common, 751 to 950 magical, 951 to 999 legendary,
    /// and exactly 1000 divine.
    /// </summary>
    public int rarityRoll;
    /// <summary>
    /// Chooses which numbered variant of the rolled band is activated. Its range matches the number
    /// of variant objects for that family.
    /// </summary>
    public int nameRoll;
    
    //Helms
    public GameObject Barbute;
    public GameObject HelmWing;
    public GameObject HelmIron;

    //Chests
    public GameObject Cuirass;
    public GameObject VestV;
    public GameObject VestOpen;
    public GameObject FemaleVest;

    //Cloaks
    public GameObject Hood;

    //HELM UPGRADES
    public GameObject Helm0;
    public GameObject HelmM1;
    public GameObject HelmM2;
    public GameObject HelmM3;
    public GameObject HelmM4;
    public GameObject HelmM5;
    public GameObject HelmM6;
    public GameObject HelmM7;
    public GameObject HelmM8;
    public GameObject HelmM9;
    public GameObject HelmM10;
    public GameObject HelmM11;
    public GameObject HelmL1;
    public GameObject HelmL2;
    public GameObject HelmL3;
    public GameObject HelmD1;

    //CHEST UPGRADES

    public GameObject Cuirass0;
    public GameObject CuirassM1;
    public GameObject CuirassM2;
    public GameObject CuirassM3;
    public GameObject CuirassM4;
    public GameObject CuirassM5;
    public GameObject CuirassM6;
    public GameObject CuirassM7;
    public GameObject CuirassM8;
    public GameObject CuirassM9;
    public GameObject CuirassM10;
    public GameObject CuirassM11;
    public GameObject CuirassL1;
    public GameObject CuirassL2;
    public GameObject CuirassL3;
    public GameObject CuirassD1;

    public GameObject Vest0;
    public GameObject VestM1;
    public GameObject VestM2;
    public GameObject VestM3;
    public GameObject VestM4;
    public GameObject VestM5;
    public GameObject VestM6;
    public GameObject VestM7;
    public GameObject VestM8;
    public GameObject VestM9;
    public GameObject VestM10;
    public GameObject VestM11;
    public GameObject VestM12;
    public GameObject VestL1;
    public GameObject VestL2;
    public GameObject VestL3;
    public GameObject VestD1;

    public GameObject Hood0;
    public GameObject HoodM1;
    public GameObject HoodM2;
    public GameObject HoodM3;
    public GameObject HoodM4;
    public GameObject HoodM5;
    public GameObject HoodM6;
    public GameObject HoodM7;
    public GameObject HoodM8;
    public GameObject HoodM9;
    public GameObject HoodM10;
    public GameObject HoodM11;
    public GameObject HoodM12;
    public GameObject HoodL1;
    public GameObject HoodL2;
    public GameObject HoodL3;
    public GameObject HoodD1;


    //UPGRADES FIRST
    private int lifeGen; //Life +X
    private int manaGen; //Mana +X
    private int spiritGen; //Spirit +X
    private int attackGen; //Melee Attack +X
    private int magicGen; //Magic Attack X
    private int meleedefGen; //Melee Defense +X (0 means no, not added)
    private int magicdefGen; //Magic Defense +X (Same as above)
    /// <summary>
    /// Mana regen in whole steps from 0 to 5. ButtonEnd turns each step into 0.1 of ManaRegenBonus,
    /// and the P1 to P5 objects show the matching level.
    /// </summary>
    private int manaregenGen; //Mana Regen +X
    private int knockbackGen; //Knockback +X
    private int ghostweaponGen; //Ghost Weapon +X
    /// <summary>
    /// Set to 1 only by DivineItemStatsRoll. ButtonEnd checks it to activate Ability1No.
    /// </summary>
    private int abilityGen;

    /// <summary>
    /// In the common and magical rolls, a 1 to 3 draw that picks exactly one extra bonus: 1 is mana
    /// regen, 2 is knockback and 3 is ghost weapon. The legendary and divine rolls do not use it
    /// and give all three.
    /// </summary>
    private int magicalitemGen;

    //END ITEM EFFECTS FROM SHOP

    public GameObject TitleMeleeDef;
    public GameObject NoMeleeDef;
    public GameObject TitleMagicDef;
    public GameObject NoMagicDef;
    public GameObject TitleManaRegen;
    public GameObject P1ManaRegen;
    public GameObject P2ManaRegen;
    public GameObject P3ManaRegen;
    public GameObject P4ManaRegen;
    public GameObject P5ManaRegen;
    public GameObject TitleKnockback;
    public GameObject NoKnockback;
    public GameObject TitleGhostWeapon;
    public GameObject NoGhostWeapon;

    public GameObject Ability1;
    public GameObject Ability2;
    public GameObject Ability1No;
    public GameObject Ability2No;
    //TEXT

    public TMP_Text ArmorLife;
    private int iArmorLife;
    public TMP_Text ArmorMana;
    private int iArmorMana;
    public TMP_Text ArmorSpirit;
    private int iArmorSpirit;
    public TMP_Text ArmorAttack;
    private int iArmorAttack;
    public TMP_Text ArmorMagic;
    private int iArmorMagic;
    public TMP_Text ArmorMeleeDef;
    private int iArmorMeleeDef;
    public TMP_Text ArmorMagicDef;
    private int iArmorMagicDef;
    public TMP_Text ArmorKnockback;
    private int iArmorKnockback;
    public TMP_Text ArmorGhostWeapon;
    private int iArmorGhostWeapon;



    /// <summary>
    /// Generated input wrapper. Its Action binding is what drives pickup and confirmation.
    /// </summary>
    private PlayerInputActions obj_PlayerInputActions;

    /// <summary>
    /// Subscribes Action to the Action input once for this component's life. The lambda drops the
    /// callback context, so Action does not know which control fired.
    /// </summary>
    private void Awake()
    {
        // New Input System
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += i => Action();
    }

    /// <summary>
    /// OnEnable runs after Awake, so the wrapper already exists here. Pairing with OnDisable means
    /// input stops whenever LeaveMenu disables this component.
    /// </summary>
    private void OnEnable()
    {
        // new Input System
        obj_PlayerInputActions.Enable();
    }

    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    /// <summary>
    /// Chooses the armor family and shows its base model once, as the object spawns, before any
    /// rarity is known. The rarity variant is added later in GrabArmor.
    /// </summary>
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("CameraRoot");
        // Plays the armor sound when the pickup appears. ButtonEnd plays it again when the bonuses
        // are applied.
        ArmorSound.Play();

        // Character 0 always gets the hood family and needs no roll.
        if (CharacterConfig.CharacterInPlay == 0) //Greatwarrior
        {
            ArmorType = 8; //Cloaks
            Hood.SetActive(true);
        }

        // Characters 1, 2, 5, 8 and 9 share the same pool: a 1 to 4 draw picks Barbute, HelmWing,
        // HelmIron or Cuirass with equal odds. For example, a draw of 3 gives ArmorType 3 and
        // shows HelmIron.
        if (CharacterConfig.CharacterInPlay == 1) //Swordmaster
        {
            individualRoll = UnityEngine.Random.Range(1, 5); //Select Helm
            if (individualRoll == 1)
            {
                ArmorType = 1;
                Barbute.SetActive(true);
            }
            if (individualRoll == 2)
            {
                ArmorType = 2;
                HelmWing.SetActive(true);
            }

            if (individualRoll == 3)
            {
                ArmorType = 3;
                HelmIron.SetActive(true);
            }

            if (individualRoll == 4)
            {
                ArmorType = 4;
                Cuirass.SetActive(true);
            }
        }

        if (CharacterConfig.CharacterInPlay == 2) //Wayfinder
        {
            individualRoll = UnityEngine.Random.Range(1, 5); //Select Helm
            if (individualRoll == 1)
            {
                ArmorType = 1;
                Barbute.SetActive(true);
            }
            if (individualRoll == 2)
            {
                ArmorType = 2;
                HelmWing.SetActive(true);
            }

            if (individualRoll == 3)
            {
                ArmorType = 3;
                HelmIron.SetActive(true);
            }

            if (individualRoll == 4)
            {
                ArmorType = 4;
                Cuirass.SetActive(true);
            }
        }

        // Characters 3 and 4 draw 1 or 2, giving the open vest as ArmorType 6 or the hood as
        // ArmorType 8, each at one in two.
        if (CharacterConfig.CharacterInPlay == 3) //Runeseeker
        {
            individualRoll = UnityEngine.Random.Range(1, 3);
            if (individualRoll == 1)
            {
                ArmorType = 6;
                VestOpen.SetActive(true);
            }
            if (individualRoll == 2)
            {
                ArmorType = 8;
                Hood.SetActive(true);
            }
        }

        if (CharacterConfig.CharacterInPlay == 4) //Firemage
        {
            individualRoll = UnityEngine.Random.Range(1, 3);
            if (individualRoll == 1)
            {
                ArmorType = 6;
                VestOpen.SetActive(true);
            }
            if (individualRoll == 2)
            {
                ArmorType = 8;
                Hood.SetActive(true);
            }
        }

        if (CharacterConfig.CharacterInPlay == 9) //Hero
        {
            individualRoll = UnityEngine.Random.Range(1, 5); //Select Helm
            if (individualRoll == 1)
            {
                ArmorType = 1;
                Barbute.SetActive(true);
            }
            if (individualRoll == 2)
            {
                ArmorType = 2;
                HelmWing.SetActive(true);
            }

            if (individualRoll == 3)
            {
                ArmorType = 3;
                HelmIron.SetActive(true);
            }

            if (individualRoll == 4)
            {
                ArmorType = 4;
                Cuirass.SetActive(true);
            }
        }

        if (CharacterConfig.CharacterInPlay == 5) //Stickman
        {
            individualRoll = UnityEngine.Random.Range(1, 5); //Select Helm
            if (individualRoll == 1)
            {
                ArmorType = 1;
                Barbute.SetActive(true);
            }
            if (individualRoll == 2)
            {
                ArmorType = 2;
                HelmWing.SetActive(true);
            }

            if (individualRoll == 3)
            {
                ArmorType = 3;
                HelmIron.SetActive(true);
            }

            if (individualRoll == 4)
            {
                ArmorType = 4;
                Cuirass.SetActive(true);
            }
        }

        // Character 6 uses FemaleVest, ArmorType 7, in place of the open vest. The hood is the
        // other equal-odds result.
        if (CharacterConfig.CharacterInPlay == 6) //Dancer
        {
            individualRoll = UnityEngine.Random.Range(1, 3);
            if (individualRoll == 1)
            {
                ArmorType = 7; //For Female Only
                FemaleVest.SetActive(true);
            }
            if (individualRoll == 2)
            {
                ArmorType = 8; //For Both Genders
                Hood.SetActive(true);
            }
        }

        // Character 7 uses VestV, ArmorType 5, in place of the open vest. The hood is the other
        // equal-odds result.
        if (CharacterConfig.CharacterInPlay == 7) //Plaguefighter
        {
            individualRoll = UnityEngine.Random.Range(1, 3);
            if (individualRoll == 1)
            {
                ArmorType = 5; //For Male Only
                VestV.SetActive(true);
            }
            if (individualRoll == 2)
            {
                ArmorType = 8; //For Both Genders
                Hood.SetActive(true);
            }
        }

        if (CharacterConfig.CharacterInPlay == 8) //Slayer
        {
            individualRoll = UnityEngine.Random.Range(1, 5); //Select Helm
            if (individualRoll == 1)
            {
                ArmorType = 1;
                Barbute.SetActive(true);
            }
            if (individualRoll == 2)
            {
                ArmorType = 2;
                HelmWing.SetActive(true);
            }

            if (individualRoll == 3)
            {
                ArmorType = 3;
                HelmIron.SetActive(true);
            }

            if (individualRoll == 4)
            {
                ArmorType = 4;
                Cuirass.SetActive(true);
            }
        }
    }


    /// <summary>
    /// Handles every Action press. The two checks are separate ifs, but one press cannot pass both.
    /// After the first block, doOnce is 1, because GrabArmor yields before setting it to 2.
    /// </summary>
    void Action()
    {
        // First press while inside the area: starts the roll and moves doOnce off 0, so later
        // presses cannot start a second roll.
        if(activate == true && doOnce == 0)
        {
            StartCoroutine(GrabArmor());
            doOnce = 1;
        }

        // Press while the roll is shown: confirms it through ButtonEnd. secondPress keeps this
        // route to one call.
        if(doOnce == 2 && secondPress == false)
        {
            ButtonEnd();

            secondPress = true;
        }
    }

    /// <summary>
    /// Public so a UI button can also confirm. It shares the doOnce guard with the input route, and
    /// setting doOnce to 3 at the end stops a second application from either source.
    /// </summary>
    public void ButtonEnd()
    {
        if(doOnce == 2)
        {

            // Adds each bonus to both the maximum and the current value, so the new capacity is
            // filled at once. For example, lifeGen 8 with MaxHealth 100 and CurrentHealth 60 gives
            // 108 and 68. GlobalStats.ArmorLife keeps a separate running total of life gained from
            // armor, and mana and spirit follow the same pattern.
            GlobalHealth.MaxHealth = GlobalHealth.MaxHealth + lifeGen; //Activates Life Gain
            GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + lifeGen;
            GlobalStats.ArmorLife = GlobalStats.ArmorLife + lifeGen; ;

            GlobalMana.MaxMana = GlobalMana.MaxMana + manaGen; //Activates Mana Gain
            GlobalMana.CurrentMana = GlobalMana.CurrentMana + manaGen;
            GlobalStats.ArmorMana = GlobalStats.ArmorMana + manaGen;

            SpiritBarManager.MaxSpirit = SpiritBarManager.MaxSpirit + spiritGen; //Activates Spirit Gain
            SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + spiritGen;
            GlobalStats.ArmorSpirit = GlobalStats.ArmorSpirit + spiritGen;

            // Attack and magic have no current value, so only the stat itself and its Armor*
            // running total grow.
            GlobalStats.BaseDamage = GlobalStats.BaseDamage + attackGen; //Activates Attack Gain
            GlobalStats.ArmorAttack = GlobalStats.ArmorAttack + attackGen;

            GlobalStats.MagicDamage = GlobalStats.MagicDamage + magicGen; //Activates Magic Gain
            GlobalStats.ArmorMagic = GlobalStats.ArmorMagic + magicGen;

            // Defense bonuses can be 0 from the common and magical rolls, and adding 0 leaves the
            // stats as they were.
            GlobalStats.MeleeDefense = GlobalStats.MeleeDefense + meleedefGen; //Activates Melee Defense Gain
            GlobalStats.ArmorMeleeDef = GlobalStats.ArmorMeleeDef + meleedefGen;

            GlobalStats.MagicDefense = GlobalStats.MagicDefense + magicdefGen; //Activates Magic Defense Gain
            GlobalStats.ArmorMagicDef = GlobalStats.ArmorMagicDef + magicdefGen;

            // The mana regen bonus shown by the rarity roll is kept, and each step adds 0.1 to
            // ManaRegenBonus. For example, a roll of 3 adds 0.3; 0 (no regen shown) adds nothing.
            //Activates Mana Regen Gain
            //1 = 0.1
            //2 = 0.2
            //3 = 0.3
            //4 = 0.4
            //5 = 0.5
            if (manaregenGen == 1)
            {
                GlobalStats.ManaRegenBonus = GlobalStats.ManaRegenBonus + 0.1f;
            }
            if (manaregenGen == 2)
            {
                GlobalStats.ManaRegenBonus = GlobalStats.ManaRegenBonus + 0.2f;
            }
            if (manaregenGen == 3)
            {
                GlobalStats.ManaRegenBonus = GlobalStats.ManaRegenBonus + 0.3f;
            }
            if (manaregenGen == 4)
            {
                GlobalStats.ManaRegenBonus = GlobalStats.ManaRegenBonus + 0.4f;
            }
            if (manaregenGen == 5)
            {
                GlobalStats.ManaRegenBonus = GlobalStats.ManaRegenBonus + 0.5f;
            }


            // Knockback goes straight into KnockbackBonus with no Armor* total. Ghost weapon goes
            // only into its Armor* total.
            GlobalStats.KnockbackBonus = GlobalStats.KnockbackBonus + knockbackGen; //Activates Knockback Gain

            GlobalStats.ArmorGhostWeapon = GlobalStats.ArmorGhostWeapon + ghostweaponGen; //Activates Ghost Weapon Gain

            // abilityGen is 1 only after a divine roll. For the other bands this step does
            // nothing.
            if(abilityGen == 1)
            {
                Ability1No.SetActive(true);
            }

            ArmorSound.Play();


            // Hands control back. The cursor is hidden and locked again, the dialogue is closed
            // and the play canvas returns. LeaveMenu then re-enables camera look and this
            // component's shutdown after a short delay.
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            DialogueBox.SetActive(false);
            PlayCanvas.SetActive(true);
            ArmorGroup.SetActive(false);
            StartCoroutine(LeaveMenu());
            doOnce = 3;
        }

    }

    /// <summary>
    /// Alternative to ButtonEnd that trades the piece for souls. The rolled *Gen bonuses are not
    /// applied on this path, and doOnce is left unchanged.
    /// </summary>
    public void ButtonDestroy()
    {
        SoulSound.Play();
        // Payout by rank: 0 pays 100 souls, 1 pays 250, 2 pays 1000 and 3 pays 5000. For example,
        // a legendary piece with ArmorRankNumber 2 adds 1000 to GlobalInventory.Souls. Each paying
        // branch also sets SoulPanel.Collected.
        if (ArmorRankNumber == 0)
        {
            GlobalInventory.Souls = GlobalInventory.Souls + 100;
            SoulPanel.Collected = true;
        }
        if (ArmorRankNumber == 1)
        {
            GlobalInventory.Souls = GlobalInventory.Souls + 250;
            SoulPanel.Collected = true;
        }
        if (ArmorRankNumber == 2)
        {
            GlobalInventory.Souls = GlobalInventory.Souls + 1000;
            SoulPanel.Collected = true;
        }
        if (ArmorRankNumber == 3)
        {
            GlobalInventory.Souls = GlobalInventory.Souls + 5000;
            SoulPanel.Collected = true;
        }
        // Same closing steps as ButtonEnd: restores the locked cursor, swaps the dialogue for the
        // play canvas, hides the armor and starts LeaveMenu.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        DialogueBox.SetActive(false);
        PlayCanvas.SetActive(true);
        ArmorGroup.SetActive(false);
        StartCoroutine(LeaveMenu());
    }

    /// <summary>
    /// Unity calls this on each physics step while a collider stays inside the trigger. The prompt
    /// is re-armed only while doOnce is 0, so it does not come back after pickup.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            if (doOnce == 0)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = "Pick up Ghost Armor";
                activate = true;
            }
        }
    }

    /// <summary>
    /// Hides the prompt and disarms Action whenever the player area leaves, at any stage. It does
    /// not change doOnce, so an open dialogue stays open.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
        }
    }


    /// <summary>
    /// Runs from the first valid press. It opens the dialogue, draws the rarity band, activates one
    /// variant model and fills the stats through one of the four roll coroutines.
    /// </summary>
    IEnumerator GrabArmor()
    {
        // Frees and shows the cursor and stops camera look so the dialogue can be used with the
        // mouse. Clearing activate stops OnTriggerStay from re-arming during the roll.
        RegularCross.SetActive(false);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        ThePlayer.GetComponent<EFPController.SmoothLook>().enabled = false;
        activate = false;
        // Stays true until LeaveMenu clears it. It is set for the whole time the armor dialogue is
        // open.
        UpgradeMenu.SoulStoneActive = true;
        // doOnce stays 1 until this 0.02-second wait ends, so presses during it do nothing in
        // Action.
        yield return new WaitForSeconds(0.02f);
        doOnce = 2;
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);

        // The difficulty level raises the floor of the draw. At level 1 or below it is 1 to 1000:
        // common 750 in 1000, magical 200, legendary 49, divine 1. If the level is above 3, no
        // branch runs and rarityRoll keeps its current value, which at 0 falls into the common
        // band.
        if (GlobalStats.DifficultyLvl <= 1)
        {
            rarityRoll = UnityEngine.Random.Range(1, 1001);
        }

        // 500 to 1000 is 501 values. Common becomes 251 in 501, about 50 percent, magical about 40
        // percent, legendary about 9.8 percent and divine about 0.2 percent.
        if (GlobalStats.DifficultyLvl == 2)
        {
            rarityRoll = UnityEngine.Random.Range(500, 1001);
        }

        // 750 to 1000 is 251 values, so only a roll of exactly 750 is common, about 0.4 percent.
        // Magical is about 79.7 percent, legendary about 19.5 percent and divine about 0.4
        // percent.
        if (GlobalStats.DifficultyLvl == 3)
        {
            rarityRoll = UnityEngine.Random.Range(750, 1001);
        }


        // Common band: shows the single 0 variant for the family. Types 1 to 3 share Helm0 and
        // types 5 to 7 share Vest0.
        if (rarityRoll <= 750) //Common Item
        {
            if (ArmorType == 1 || ArmorType == 2 || ArmorType == 3)
            {
                Helm0.SetActive(true);
            }
            if (ArmorType == 4)
            {
                Cuirass0.SetActive(true);
            }
            if (ArmorType == 5 || ArmorType == 6 || ArmorType == 7)
            {
                Vest0.SetActive(true);
            }
            if (ArmorType == 8)
            {
                Hood0.SetActive(true);
            }

            ArmorRankNumber = 0;
            StartCoroutine(CommonItemStatsRoll());
        }

        // Magical band: a second draw picks one named variant within the family.
        if (rarityRoll > 750 && rarityRoll <= 950) //Magical Item 20%
        {
            if (ArmorType == 1 || ArmorType == 2 || ArmorType == 3)
            {
                // Helms and cuirass draw 1 to 11, one value per M object. For example, nameRoll 7
                // on a helm shows HelmM7.
                nameRoll = UnityEngine.Random.Range(1,12);
                if (nameRoll == 1)
                {
                    HelmM1.SetActive(true);
                }
                if (nameRoll == 2)
                {
                    HelmM2.SetActive(true);
                }
                if (nameRoll == 3)
                {
                    HelmM3.SetActive(true);
                }
                if (nameRoll == 4)
                {
                    HelmM4.SetActive(true);
                }
                if (nameRoll == 5)
                {
                    HelmM5.SetActive(true);
                }
                if (nameRoll == 6)
                {
                    HelmM6.SetActive(true);
                }
                if (nameRoll == 7)
                {
                    HelmM7.SetActive(true);
                }
                if (nameRoll == 8)
                {
                    HelmM8.SetActive(true);
                }
                if (nameRoll == 9)
                {
                    HelmM9.SetActive(true);
                }
                if (nameRoll == 10)
                {
                    HelmM10.SetActive(true);
                }
                if (nameRoll == 11)
                {
                    HelmM11.SetActive(true);
                }
            }

            if (ArmorType == 4)
            {
                nameRoll = UnityEngine.Random.Range(1, 12);
                if (nameRoll == 1)
                {
                    CuirassM1.SetActive(true);
                }
                if (nameRoll == 2)
                {
                    CuirassM2.SetActive(true);
                }
                if (nameRoll == 3)
                {
                    CuirassM3.SetActive(true);
                }
                if (nameRoll == 4)
                {
                    CuirassM4.SetActive(true);
                }
                if (nameRoll == 5)
                {
                    CuirassM5.SetActive(true);
                }
                if (nameRoll == 6)
                {
                    CuirassM6.SetActive(true);
                }
                if (nameRoll == 7)
                {
                    CuirassM7.SetActive(true);
                }
                if (nameRoll == 8)
                {
                    CuirassM8.SetActive(true);
                }
                if (nameRoll == 9)
                {
                    CuirassM9.SetActive(true);
                }
                if (nameRoll == 10)
                {
                    CuirassM10.SetActive(true);
                }
                if (nameRoll == 11)
                {
                    CuirassM11.SetActive(true);
                }
            }

            if (ArmorType == 5 || ArmorType == 6 || ArmorType == 7)
            {
                // Vests and hoods draw 1 to 12 because they have twelve M objects each.
                nameRoll = UnityEngine.Random.Range(1, 13);
                if (nameRoll == 1)
                {
                    VestM1.SetActive(true);
                }
                if (nameRoll == 2)
                {
                    VestM2.SetActive(true);
                }
                if (nameRoll == 3)
                {
                    VestM3.SetActive(true);
                }
                if (nameRoll == 4)
                {
                    VestM4.SetActive(true);
                }
                if (nameRoll == 5)
                {
                    VestM5.SetActive(true);
                }
                if (nameRoll == 6)
                {
                    VestM6.SetActive(true);
                }
                if (nameRoll == 7)
                {
                    VestM7.SetActive(true);
                }
                if (nameRoll == 8)
                {
                    VestM8.SetActive(true);
                }
                if (nameRoll == 9)
                {
                    VestM9.SetActive(true);
                }
                if (nameRoll == 10)
                {
                    VestM10.SetActive(true);
                }
                if (nameRoll == 11)
                {
                    VestM11.SetActive(true);
                }
                if (nameRoll == 12)
                {
                    VestM12.SetActive(true);
                }
            }

            if (ArmorType == 8)
            {
                nameRoll = UnityEngine.Random.Range(1, 13);
                if (nameRoll == 1)
                {
                    HoodM1.SetActive(true);
                }
                if (nameRoll == 2)
                {
                    HoodM2.SetActive(true);
                }
                if (nameRoll == 3)
                {
                    HoodM3.SetActive(true);
                }
                if (nameRoll == 4)
                {
                    HoodM4.SetActive(true);
                }
                if (nameRoll == 5)
                {
                    HoodM5.SetActive(true);
                }
                if (nameRoll == 6)
                {
                    HoodM6.SetActive(true);
                }
                if (nameRoll == 7)
                {
                    HoodM7.SetActive(true);
                }
                if (nameRoll == 8)
                {
                    HoodM8.SetActive(true);
                }
                if (nameRoll == 9)
                {
                    HoodM9.SetActive(true);
                }
                if (nameRoll == 10)
                {
                    HoodM10.SetActive(true);
                }
                if (nameRoll == 11)
                {
                    HoodM11.SetActive(true);
                }
                if (nameRoll == 12)
                {
                    HoodM12.SetActive(true);
                }
            }

            ArmorRankNumber = 1;
            StartCoroutine(MagicalItemStatsRoll());
        }

        // Legendary band: every family draws 1 to 3 for its three L objects.
        if(rarityRoll > 950 && rarityRoll <= 999) //Legendary Item 5%
        {
            if (ArmorType == 1 || ArmorType == 2 || ArmorType == 3)
            {
                nameRoll = UnityEngine.Random.Range(1, 4);
                if (nameRoll == 1)
                {
                    HelmL1.SetActive(true);
                }
                if (nameRoll == 2)
                {
                    HelmL2.SetActive(true);
                }
                if (nameRoll == 3)
                {
                    HelmL3.SetActive(true);
                }
            }

            if (ArmorType == 4)
            {
                nameRoll = UnityEngine.Random.Range(1, 4);
                if (nameRoll == 1)
                {
                    CuirassL1.SetActive(true);
                }
                if (nameRoll == 2)
                {
                    CuirassL2.SetActive(true);
                }
                if (nameRoll == 3)
                {
                    CuirassL3.SetActive(true);
                }
            }

            if (ArmorType == 5 || ArmorType == 6 || ArmorType == 7)
            {
                nameRoll = UnityEngine.Random.Range(1, 4);
                if (nameRoll == 1)
                {
                    VestL1.SetActive(true);
                }
                if (nameRoll == 2)
                {
                    VestL2.SetActive(true);
                }
                if (nameRoll == 3)
                {
                    VestL3.SetActive(true);
                }
            }

            if (ArmorType == 8)
            {
                nameRoll = UnityEngine.Random.Range(1, 4);
                if (nameRoll == 1)
                {
                    HoodL1.SetActive(true);
                }
                if (nameRoll == 2)
                {
                    HoodL2.SetActive(true);
                }
                if (nameRoll == 3)
                {
                    HoodL3.SetActive(true);
                }
            }

            ArmorRankNumber = 2;
            StartCoroutine(LegendaryItemStatsRoll());
        }

        // Divine band: each family has one D object, so no name roll is needed.
        if(rarityRoll == 1000) //Divine Item 0.1%
        {
            if (ArmorType == 1 || ArmorType == 2 || ArmorType == 3)
            {
                HelmD1.SetActive(true);
            }

            if (ArmorType == 4)
            {
                CuirassD1.SetActive(true);
            }

            if (ArmorType == 5 || ArmorType == 6 || ArmorType == 7)
            {
                VestD1.SetActive(true);
            }

            if (ArmorType == 8)
            {
                HoodD1.SetActive(true);
            }

            ArmorRankNumber = 3;
            StartCoroutine(DivineItemStatsRoll());
        }

        // The bands are separate ifs, and exactly one matches any value from 1 to 1000. A started
        // coroutine runs at once up to its first yield, and each stat roll finishes all its work
        // before that yield. So the texts and rows are filled before the dialogue is shown here.
        PlayCanvas.SetActive(false);
        DialogueBox.SetActive(true);
    }


    /// <summary>
    /// Common stats: life, mana and spirit 5 to 12, attack and magic 1 to 5, each defense 0 or 1.
    /// One extra bonus is chosen by magicalitemGen. For example, a draw of 2 rolls knockback 1 to 5
    /// and leaves mana regen and ghost weapon at 0.
    /// </summary>
    IEnumerator CommonItemStatsRoll()
    {
        CommonFx.Play();
            lifeGen = UnityEngine.Random.Range(5, 13);
            iArmorLife = lifeGen;
            ArmorLife.text = iArmorLife.ToString();

            manaGen = UnityEngine.Random.Range(5, 13);
            iArmorMana = manaGen;
            ArmorMana.text = iArmorMana.ToString();

            spiritGen = UnityEngine.Random.Range(5, 13);
            iArmorSpirit = spiritGen;
            ArmorSpirit.text = iArmorSpirit.ToString();

            attackGen = UnityEngine.Random.Range(1, 6);
            iArmorAttack = attackGen;
            ArmorAttack.text = iArmorAttack.ToString();

            magicGen = UnityEngine.Random.Range(1, 6);
            iArmorMagic = magicGen;
            ArmorMagic.text = iArmorMagic.ToString();

            // Range(0, 2) gives 0 or 1. The text is set even for 0, but its rows are shown only
            // for 1.
            meleedefGen = UnityEngine.Random.Range(0, 2);
            iArmorMeleeDef = meleedefGen;
            ArmorMeleeDef.text = iArmorMeleeDef.ToString();
            if(meleedefGen > 0)
            {
                TitleMeleeDef.SetActive(true);
                NoMeleeDef.SetActive(true);
            }

            magicdefGen = UnityEngine.Random.Range(0, 2);
            iArmorMagicDef = magicdefGen;
            ArmorMagicDef.text = iArmorMagicDef.ToString();
            if (magicdefGen > 0)
            {
                TitleMagicDef.SetActive(true);
                NoMagicDef.SetActive(true);
            }

            // Mana regen here is 1 to 3 steps, so only P1 to P3 can appear. The knockback and
            // ghost weapon extras are 1 to 5.
            magicalitemGen = UnityEngine.Random.Range(1, 4);
            if (magicalitemGen == 1)
            {
                manaregenGen = UnityEngine.Random.Range(1, 4);
                if (manaregenGen == 1)
                {
                    P1ManaRegen.SetActive(true);
                }
                if (manaregenGen == 2)
                {
                    P2ManaRegen.SetActive(true);
                }
                if (manaregenGen == 3)
                {
                    P3ManaRegen.SetActive(true);
                }
                TitleManaRegen.SetActive(true);
            }
            if (magicalitemGen == 2)
            {
                knockbackGen = UnityEngine.Random.Range(1, 6);
                iArmorKnockback = knockbackGen;
                ArmorKnockback.text = iArmorKnockback.ToString();
                TitleKnockback.SetActive(true);
                NoKnockback.SetActive(true);
            }
            if (magicalitemGen == 3)
            {
                ghostweaponGen = UnityEngine.Random.Range(1, 6);
                iArmorGhostWeapon = ghostweaponGen;
                ArmorGhostWeapon.text = iArmorGhostWeapon.ToString();
                TitleGhostWeapon.SetActive(true);
                NoGhostWeapon.SetActive(true);
            }
        
        yield return null;
    }

    /// <summary>
    /// Magical stats: life, mana and spirit 10 to 20, attack and magic 5 to 10, each defense 0 to
    /// 3. One extra is chosen as in the common roll, with wider ranges.
    /// </summary>
    IEnumerator MagicalItemStatsRoll()
    {
        MagicalFx.Play();
        lifeGen = UnityEngine.Random.Range(10, 21);
        iArmorLife = lifeGen;
        ArmorLife.text = iArmorLife.ToString();

        manaGen = UnityEngine.Random.Range(10, 21);
        iArmorMana = manaGen;
        ArmorMana.text = iArmorMana.ToString();

        spiritGen = UnityEngine.Random.Range(10, 21);
        iArmorSpirit = spiritGen;
        ArmorSpirit.text = iArmorSpirit.ToString();

        attackGen = UnityEngine.Random.Range(5, 11);
        iArmorAttack = attackGen;
        ArmorAttack.text = iArmorAttack.ToString();

        magicGen = UnityEngine.Random.Range(5, 11);
        iArmorMagic = magicGen;
        ArmorMagic.text = iArmorMagic.ToString();

        // Range(0, 4) gives 0 to 3, and the rows are shown only when the result is above 0.
        meleedefGen = UnityEngine.Random.Range(0, 4);
        iArmorMeleeDef = meleedefGen;
        ArmorMeleeDef.text = iArmorMeleeDef.ToString();
        if (meleedefGen > 0)
        {
            TitleMeleeDef.SetActive(true);
            NoMeleeDef.SetActive(true);
        }

        magicdefGen = UnityEngine.Random.Range(0, 4);
        iArmorMagicDef = magicdefGen;
        ArmorMagicDef.text = iArmorMagicDef.ToString();
        if (magicdefGen > 0)
        {
            TitleMagicDef.SetActive(true);
            NoMagicDef.SetActive(true);
        }

        // Mana regen can reach 5 steps here, so any of P1 to P5 may show. Knockback or ghost
        // weapon is 1 to 10.
        magicalitemGen = UnityEngine.Random.Range(1, 4);
        if (magicalitemGen == 1)
        {
            manaregenGen = UnityEngine.Random.Range(1, 6);
            if (manaregenGen == 1)
            {
                P1ManaRegen.SetActive(true);
            }
            if (manaregenGen == 2)
            {
                P2ManaRegen.SetActive(true);
            }
            if (manaregenGen == 3)
            {
                P3ManaRegen.SetActive(true);
            }
            if (manaregenGen == 4)
            {
                P4ManaRegen.SetActive(true);
            }
            if (manaregenGen == 5)
            {
                P5ManaRegen.SetActive(true);
            }
            TitleManaRegen.SetActive(true);
        }
        if (magicalitemGen == 2)
        {
            knockbackGen = UnityEngine.Random.Range(1, 11);
            iArmorKnockback = knockbackGen;
            ArmorKnockback.text = iArmorKnockback.ToString();
            TitleKnockback.SetActive(true);
            NoKnockback.SetActive(true);
        }
        if (magicalitemGen == 3)
        {
            ghostweaponGen = UnityEngine.Random.Range(1, 11);
            iArmorGhostWeapon = ghostweaponGen;
            ArmorGhostWeapon.text = iArmorGhostWeapon.ToString();
            TitleGhostWeapon.SetActive(true);
            NoGhostWeapon.SetActive(true);
        }

        yield return null;

    }

    /// <summary>
    /// Legendary stats: life, mana and spirit 10 to 50, attack and magic 5 to 25. Both defenses are
    /// always 5 to 10 with their rows shown, and all three extras are always given.
    /// </summary>
    IEnumerator LegendaryItemStatsRoll()
    {
        LegendaryFx.Play();
        lifeGen = UnityEngine.Random.Range(10, 51);
        iArmorLife = lifeGen;
        ArmorLife.text = iArmorLife.ToString();

        manaGen = UnityEngine.Random.Range(10, 51);
        iArmorMana = manaGen;
        ArmorMana.text = iArmorMana.ToString();

        spiritGen = UnityEngine.Random.Range(10, 51);
        iArmorSpirit = spiritGen;
        ArmorSpirit.text = iArmorSpirit.ToString();

        attackGen = UnityEngine.Random.Range(5, 26);
        iArmorAttack = attackGen;
        ArmorAttack.text = iArmorAttack.ToString();

        magicGen = UnityEngine.Random.Range(5, 26);
        iArmorMagic = magicGen;
        ArmorMagic.text = iArmorMagic.ToString();

        meleedefGen = UnityEngine.Random.Range(5, 11);
        iArmorMeleeDef = meleedefGen;
        ArmorMeleeDef.text = iArmorMeleeDef.ToString();
        TitleMeleeDef.SetActive(true);
        NoMeleeDef.SetActive(true);

        magicdefGen = UnityEngine.Random.Range(5, 11);
        iArmorMagicDef = magicdefGen;
        ArmorMagicDef.text = iArmorMagicDef.ToString();
        TitleMagicDef.SetActive(true);
        NoMagicDef.SetActive(true);

        // Range(3, 6) gives 3 to 5, so only the P3 to P5 checks below can match. For example, a
        // draw of 4 shows P4ManaRegen and later adds 0.4 regen.
        manaregenGen = UnityEngine.Random.Range(3, 6);

        if (manaregenGen == 1)
        {
            P1ManaRegen.SetActive(true);
        }
        if (manaregenGen == 2)
        {
            P2ManaRegen.SetActive(true);
        }
        if (manaregenGen == 3)
        {
            P3ManaRegen.SetActive(true);
        }
        if (manaregenGen == 4)
        {
            P4ManaRegen.SetActive(true);
        }
        if (manaregenGen == 5)
        {
            P5ManaRegen.SetActive(true);
        }
        TitleManaRegen.SetActive(true);

            // Knockback and ghost weapon are each 2 to 15 here and are always shown.
            knockbackGen = UnityEngine.Random.Range(2, 16);
            iArmorKnockback = knockbackGen;
            ArmorKnockback.text = iArmorKnockback.ToString();
            TitleKnockback.SetActive(true);
            NoKnockback.SetActive(true);

            ghostweaponGen = UnityEngine.Random.Range(2, 16);
            iArmorGhostWeapon = ghostweaponGen;
            ArmorGhostWeapon.text = iArmorGhostWeapon.ToString();
            TitleGhostWeapon.SetActive(true);
            NoGhostWeapon.SetActive(true);

        yield return null;
    }

    /// <summary>
    /// Divine stats: life, mana and spirit 50 to 150, attack and magic 25 to 100, and both defenses
    /// 5 to 24. Knockback and ghost weapon are 11 to 20, mana regen is fixed, and the ability flag
    /// is set.
    /// </summary>
    IEnumerator DivineItemStatsRoll()
    {
        DivineFx.Play();
        lifeGen = UnityEngine.Random.Range(50, 151);
        iArmorLife = lifeGen;
        ArmorLife.text = iArmorLife.ToString();

        manaGen = UnityEngine.Random.Range(50, 151);
        iArmorMana = manaGen;
        ArmorMana.text = iArmorMana.ToString();

        spiritGen = UnityEngine.Random.Range(50, 151);
        iArmorSpirit = spiritGen;
        ArmorSpirit.text = iArmorSpirit.ToString();

        attackGen = UnityEngine.Random.Range(25, 101);
        iArmorAttack = attackGen;
        ArmorAttack.text = iArmorAttack.ToString();

        magicGen = UnityEngine.Random.Range(25, 101);
        iArmorMagic = magicGen;
        ArmorMagic.text = iArmorMagic.ToString();

        meleedefGen = UnityEngine.Random.Range(5, 25);
        iArmorMeleeDef = meleedefGen;
        ArmorMeleeDef.text = iArmorMeleeDef.ToString();
        TitleMeleeDef.SetActive(true);
        NoMeleeDef.SetActive(true);

        magicdefGen = UnityEngine.Random.Range(5, 25);
        iArmorMagicDef = magicdefGen;
        ArmorMagicDef.text = iArmorMagicDef.ToString();
        TitleMagicDef.SetActive(true);
        NoMagicDef.SetActive(true);

        // Fixed at the top level of 5 steps, which ButtonEnd turns into 0.5 regen.
        manaregenGen = 5;
        P5ManaRegen.SetActive(true);
        TitleManaRegen.SetActive(true);

        knockbackGen = UnityEngine.Random.Range(11, 21);
        iArmorKnockback = knockbackGen;
        ArmorKnockback.text = iArmorKnockback.ToString();
        TitleKnockback.SetActive(true);
        NoKnockback.SetActive(true);

        ghostweaponGen = UnityEngine.Random.Range(11, 21);
        iArmorGhostWeapon = ghostweaponGen;
        ArmorGhostWeapon.text = iArmorGhostWeapon.ToString();
        TitleGhostWeapon.SetActive(true);
        NoGhostWeapon.SetActive(true);

        // The only place abilityGen becomes 1, which lets ButtonEnd act on it.
        abilityGen = 1;
        Ability1.SetActive(true);
        Ability1No.SetActive(true);

        yield return null;
    }

    /// <summary>
    /// Started by both ButtonEnd and ButtonDestroy to finish closing the dialogue after a short
    /// delay.
    /// </summary>
    IEnumerator LeaveMenu()
    {
        // The same 0.02-second wait as in GrabArmor. SoulStoneActive and camera look stay as they
        // are until it passes.
        yield return new WaitForSeconds(0.02f);
        UpgradeMenu.SoulStoneActive = false;
        ThePlayer.GetComponent<EFPController.SmoothLook>().enabled = true;
        // Disables this ArmorRoll. That runs OnDisable, which disables the input actions, so later
        // presses no longer reach Action.
        GetComponent<ArmorRoll>().enabled = false;
    }
}
