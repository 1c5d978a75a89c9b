/*
 * Holds the player's run-wide progress as static fields and, each frame, derives the equipped
 * weapon's base damage and the total defenses from other classes' static state. When Experience
 * reaches TotalExperience, Update starts CharacterStatsRoll and raises Level. CharacterStatsRoll
 * grants spirit, carries leftover experience forward, raises the next threshold by 100 and starts
 * a roll coroutine chosen by CharacterInPlay, which adds random health, mana and damage. Every
 * third level-up also adds a weapon upgrade point and may flag the upgrade menu. A positive
 * TheCurse starts a timed bloom, sound, camera-lock and particle sequence that can rerun after a
 * random wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine;
using EFPController;

public class GlobalStats : MonoBehaviour
{
    public static int WeaponRerollCurrent = 1;
    public static int DifficultyLvl;

    public AudioSource LevelUpSound;

    /// <summary>
    /// Permanent upgrade counters. Of these, this class reads only PMeleeDef and PMagicDef, which
    /// Update adds into the defense totals every frame.
    /// </summary>
    public static int PLifeUpgrade;
    public static int PManaUpgrade;
    public static int PLifePotionPotencyUpgrade;
    public static int PManaPotionPotencyUpgrade;
    public static int PMagicSwordUpgrade;
    public static int PMeleeDef;
    public static int PMagicDef;
    public static int PWeaponRerollMax;
    public static int PSoulFindUpgrade;
    public static int PItemFindUpgrade;
    public static int PDamageReductionUpgrade;
    public static int PLifePotionMaxUpgrade;
    public static int PManaPotionMaxUpgrade;
    public static int PBlockUpgrade;
    public static int RelicLife;
    public static int RelicMana;

    public static bool UnlockBalthor;
    public static bool UnlockAldren;
    public static bool UnlockDahkil;
    public static bool UnlockKortakosh;
    public static bool UnlockDalrevio;
    public static bool UnlockTobias;
    public static bool UnlockAnamus = true;
    public static bool UnlockMysana = true;
    public static bool EasyMode;
    public static bool BeatGameNormal;
    public static bool BeatGameHard;
    public static bool BeatGameUltraHard;

    public static int Life;
    /// <summary>
    /// Experience counts toward the current threshold, not the whole run. A level-up subtracts
    /// TotalExperience from it, so the overflow carries over.
    /// </summary>
    public static int Experience = 0;
    public static int Level = 1;

    public static int Mana;

    public static int BaseDamage = 1;
    public static int MagicDamage = 1;
    public static int MeleeDefense = 0;
    public static int MagicDefense = 0;

    /// <summary>
    /// Experience needed for the next level. It starts at 100 and grows by 100 with each level-up,
    /// so the thresholds run 100, 200, 300 and so on.
    /// </summary>
    public static int TotalExperience = 100;
    public static int WeaponUpgradePoints;
    /// <summary>
    /// Level at which the next weapon upgrade point is granted. It advances by 3 each time it is
    /// reached, giving points at levels 3, 6, 9 and so on.
    /// </summary>
    public static int WUPonLevel = 3;
    public static int EnemyDetectRange = 26;

    public static int TheCurse;
    /// <summary>
    /// True while a DoCurseActivity run is in progress or waiting out its cooldown. It stops Update
    /// from starting overlapping curse sequences.
    /// </summary>
    bool curseCk;
    public AudioSource CurseSound;
    public GameObject ThePlayerCam;
    [SerializeField] private ParticleSystem VomitParticle;
    public PostProcessVolume volume;
    public PostProcessVolume volume2;
    /// <summary>
    /// Bloom settings pulled from the two volumes. Start and the end of the curse set their
    /// intensity to 2, and the curse raises it to 30.
    /// </summary>
    private Bloom _bloom;
    private Bloom _2bloom;

    public static bool EvilMagicProtection;

    /// <summary>
    /// TotalMeleeDefense, TotalMagicDefense and TotalWeaponBaseDamage are overwritten by Update
    /// every frame, so values written elsewhere last only until the next frame.
    /// </summary>
    public static int TotalEndurance;
    public static int TotalMana;
    public static int TotalMeleeDefense;
    public static int TotalMagicDefense;
    public static int TotalWeaponBaseDamage;
    public static int KnockbackBonus;
    public static float ManaRegenBonus;

    public static int ArmorGhostWeapon;
    public static int ArmorLife;
    public static int ArmorMana;
    public static int ArmorSpirit;
    public static int ArmorAttack;
    public static int ArmorMagic;
    public static int ArmorMeleeDef;
    public static int ArmorMagicDef;
    public static bool DragonBreathImmunity;

    public static int KillCount;
    public static int DeathCount;

    public static bool DefeatedDI;

    private void Start()
    {
        volume.profile.TryGetSettings(out _bloom);
        _bloom.intensity.value = 2f;
        volume2.profile.TryGetSettings(out _2bloom);
        _2bloom.intensity.value = 2f;
    }

    private void Update()
    {
        // TheCurse only needs to stay above zero. After each sequence and its cooldown, curseCk is
        // cleared and the curse fires again.
        if(TheCurse > 0 && curseCk == false)
        {
            StartCoroutine(DoCurseActivity());
            curseCk = true;
        }

        // Slots 1 and 2 depend on the character, while slots 3 to 7 map to one weapon class each.
        // For example, slot 2 with character 3 reads ClubandTorch, and with character 1 it reads
        // Swing1HSword. If WeaponEquip matches no branch, the previous total is kept.
        if (WeaponSwap.WeaponEquip == 1)
        {
            if (CharacterConfig.CharacterInPlay <= 2)
            {
                TotalWeaponBaseDamage = Swing1HSword.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 3)
            {
                TotalWeaponBaseDamage = Fists.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 4)
            {
                TotalWeaponBaseDamage = Daggers.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 5)
            {
                TotalWeaponBaseDamage = Swing1HSword.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 6)
            {
                TotalWeaponBaseDamage = MagicMissiles.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 7)
            {
                TotalWeaponBaseDamage = WarlockWeapons.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 8)
            {
                TotalWeaponBaseDamage = Swing1HSword.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 9)
            {
                TotalWeaponBaseDamage = CrusaderWeapons.BaseDamage;
            }
        }

        if (WeaponSwap.WeaponEquip == 2)
        {
            if (CharacterConfig.CharacterInPlay <= 2)
            {
                TotalWeaponBaseDamage = Swing1HSword.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 3)
            {
                TotalWeaponBaseDamage = ClubandTorch.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 4)
            {
                TotalWeaponBaseDamage = Daggers.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 5)
            {
                TotalWeaponBaseDamage = Swing1HSword.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 6)
            {
                TotalWeaponBaseDamage = MagicMissiles.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 7)
            {
                TotalWeaponBaseDamage = WarlockWeapons.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 8)
            {
                TotalWeaponBaseDamage = Swing1HSword.BaseDamage;
            }
            if (CharacterConfig.CharacterInPlay == 9)
            {
                TotalWeaponBaseDamage = CrusaderWeapons.BaseDamage;
            }
        }

        if (WeaponSwap.WeaponEquip == 3)
        {
            TotalWeaponBaseDamage = FireCrossbow.BaseDamage;
        }

        if (WeaponSwap.WeaponEquip == 4)
        {
            TotalWeaponBaseDamage = SwingWand.BaseDamage;
        }

        if (WeaponSwap.WeaponEquip == 5)
        {
            TotalWeaponBaseDamage = SwingSword.BaseDamage;
        }

        if (WeaponSwap.WeaponEquip == 6)
        {
            TotalWeaponBaseDamage = ThrowAxe.BaseDamage;
        }

        if(WeaponSwap.WeaponEquip == 7)
        {
            TotalWeaponBaseDamage = SwingPolearm.BaseDamage;
        }

        TotalMeleeDefense = PMeleeDef + MeleeDefense;
        TotalMagicDefense = PMagicDef + MagicDefense;

        // Only one level-up is checked per frame. If the leftover experience still meets the
        // raised threshold, the next level-up happens on a following frame.
        if (Experience >= TotalExperience)
        {
            // The coroutine runs synchronously up to its first yield, so it sees Level before the
            // increment below. The upgrade-point check therefore compares the level being left.
            StartCoroutine(CharacterStatsRoll());
            Level++;
        }
    }

    /// <summary>
    /// Worked example: with Level 3, WUPonLevel 3, Experience 130 and TotalExperience 100, a point
    /// is granted, WUPonLevel becomes 6, Experience becomes 30 and TotalExperience becomes 200.
    /// Update then sets Level to 4.
    /// </summary>
    IEnumerator CharacterStatsRoll()
    {
        LevelBarManager.DoLevelUpAnim = true;
        LevelUpSound.Play();

        if (Level == WUPonLevel)
        {
            WeaponUpgradePoints++;
            StartCoroutine(WeaponUpgradeMenuCheck());

            WUPonLevel += 3;
        }

        //level up bonus for spirit

        SpiritBarManager.MaxSpirit += 5;
        // Current spirit rises with the maximum, so the gain is usable at once.
        SpiritBarManager.CurrentSpirit += 5;


        Experience -= TotalExperience;
        TotalExperience += 100;
        
        //Combat Role

        if (CharacterConfig.CharacterInPlay == 1)
        {
            // Characters 1, 2, 4 and 8 use the combat roll, 3, 5 and 9 the balanced roll, and 6
            // and 7 the magic roll. Any other value skips stat gains, but the experience and
            // spirit changes still apply.
            StartCoroutine(RollCombatStats());
        }

        if (CharacterConfig.CharacterInPlay == 2)
        {
            StartCoroutine(RollCombatStats());
        }

        if (CharacterConfig.CharacterInPlay == 3)
        {
            StartCoroutine(RollBalancedStats());
        }

        if (CharacterConfig.CharacterInPlay == 4)
        {
            StartCoroutine(RollCombatStats());
        }
        //End of combat

        //balanced start
        if (CharacterConfig.CharacterInPlay == 9)
        {
            StartCoroutine(RollBalancedStats());
        }

        if (CharacterConfig.CharacterInPlay == 5)
        {
            StartCoroutine(RollBalancedStats());
        }
        //end of balanced


        //Magic Role
        if (CharacterConfig.CharacterInPlay == 6)
        {
            StartCoroutine(RollMagicStats());
        }

        if (CharacterConfig.CharacterInPlay == 7)
        {
            StartCoroutine(RollMagicStats());
        }
        //End of Magic


        //Bonus Role
        if (CharacterConfig.CharacterInPlay == 8)
        {
            StartCoroutine(RollCombatStats());
        }

        //bonus end

        yield return null;
    }

    /// <summary>
    /// Random.Range with integers excludes the upper bound, so Range(1, 13) yields 1 to 12. Each
    /// Current value rises by the same amount as its Max, so the new headroom is filled
    /// immediately.
    /// </summary>
    IEnumerator RollCombatStats()
    {
        // Character 4 gets a smaller health roll of 1 to 8 instead of 1 to 12. Its mana and damage
        // rolls are the same as the other combat characters'.
        if (CharacterConfig.CharacterInPlay == 4)
        {
            //Health 1<8
            int DaggerHealth = Random.Range(1, 9);
            GlobalHealth.MaxHealth = GlobalHealth.MaxHealth + DaggerHealth;
            GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + DaggerHealth;

        }
        else
        {
            //Health 1<12
            int RollHealth = Random.Range(1, 13);
            GlobalHealth.MaxHealth = GlobalHealth.MaxHealth + RollHealth;
            GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + RollHealth;
        }

        //mana 1<4
        int RollMana = Random.Range(1, 5);
        GlobalMana.MaxMana = GlobalMana.MaxMana + RollMana;
        GlobalMana.CurrentMana = GlobalMana.CurrentMana + RollMana;

        //base damage 1<12
        int RollBaseDmg = Random.Range(1, 13);
        BaseDamage = BaseDamage + RollBaseDmg;

        //magic damage 1<4
        int RollMagicDmg = Random.Range(1, 5);
        MagicDamage = MagicDamage + RollMagicDmg;

        yield return null;
    }

    /// <summary>
    /// Inverse of the combat roll: small health and base damage gains, large magic damage gains,
    /// and the widest mana roll for character 7.
    /// </summary>
    IEnumerator RollMagicStats()
    {
        //Health 1<4
        int RollHealth = Random.Range(1, 5);
        GlobalHealth.MaxHealth = GlobalHealth.MaxHealth + RollHealth;
        GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + RollHealth;

        //mana 1<20 or 1<12
        if(CharacterConfig.CharacterInPlay == 7)
        {
            int RollMana = Random.Range(1, 21);
            GlobalMana.MaxMana = GlobalMana.MaxMana + RollMana;
            GlobalMana.CurrentMana = GlobalMana.CurrentMana + RollMana;
        }
        else
        {
            int RollMana = Random.Range(1, 13);
            GlobalMana.MaxMana = GlobalMana.MaxMana + RollMana;
            GlobalMana.CurrentMana = GlobalMana.CurrentMana + RollMana;
        }

        //base damage 1<4
        int RollBaseDmg = Random.Range(1, 5);
        BaseDamage = BaseDamage + RollBaseDmg;

        //magic damage 1<12
        int RollMagicDmg = Random.Range(1, 13);
        MagicDamage = MagicDamage + RollMagicDmg;

        yield return null;
    }

    /// <summary>
    /// Every stat gets an equal 1 to 8 roll.
    /// </summary>
    IEnumerator RollBalancedStats()
    {
        //health 1<8
        int RollHealth = Random.Range(1, 9);
        GlobalHealth.MaxHealth = GlobalHealth.MaxHealth + RollHealth;
        GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + RollHealth;

        //mana 1<8
        int RollMana = Random.Range(1, 9);
        GlobalMana.MaxMana = GlobalMana.MaxMana + RollMana;
        GlobalMana.CurrentMana = GlobalMana.CurrentMana + RollMana;

        //base damage 1<8
        int RollBaseDmg = Random.Range(1, 9);
        BaseDamage = BaseDamage + RollBaseDmg;

        //magic damage 1<8
        int RollMagicDmg = Random.Range(1, 9);
        MagicDamage = MagicDamage + RollMagicDmg;

        yield return null;
    }

    /// <summary>
    /// Adds 1 to 4 to each stat and its current value, the same way as the other roll coroutines.
    /// </summary>
    IEnumerator RollBonusStats()
    {
        //health 1<4
        int RollHealth = Random.Range(1, 5);
        GlobalHealth.MaxHealth = GlobalHealth.MaxHealth + RollHealth;
        GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + RollHealth;

        //mana 1<4
        int RollMana = Random.Range(1, 5);
        GlobalMana.MaxMana = GlobalMana.MaxMana + RollMana;
        GlobalMana.CurrentMana = GlobalMana.CurrentMana + RollMana;

        //base damage 1<4
        int RollBaseDmg = Random.Range(1, 5);
        BaseDamage = BaseDamage + RollBaseDmg;

        //magic damage 1<4
        int RollMagicDmg = Random.Range(1, 5);
        MagicDamage = MagicDamage + RollMagicDmg;

        yield return null;
    }

    /// <summary>
    /// Sets WeaponUpgradeActivate if any owned weapon is below level 3. It never clears the flag,
    /// so one qualifying weapon is enough and later checks have no further effect.
    /// </summary>
    IEnumerator WeaponUpgradeMenuCheck()
    {
        if (GlobalInventory.Crossbow == true && FireCrossbow.CrossbowLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }
        if (GlobalInventory.MagicStaff == true && SwingWand.WandLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }
        if (GlobalInventory.GreatSword == true && SwingSword.GreatswordLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }

        if (GlobalInventory.ThrowAxe == true && ThrowAxe.AxeLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }

        if (GlobalInventory.PoleArm == true && SwingPolearm.PolearmLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }

        if (GlobalInventory.GhostSwords == true && GhostWeapons.GhostSwordLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }
        if (GlobalInventory.GhostFlame == true && GhostWeapons.GhostFlameLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }
        if (GlobalInventory.GhostSpirit == true && GhostWeapons.GhostSpiritLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }
        if (GlobalInventory.MagicBurst == true && GhostMagic.GhostMagicLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }

        if (GlobalInventory.GhostDagger == true && GhostDaggers.GhostDaggerLevel < 3)
        {
            PauseMenu1.WeaponUpgradeActivate = true;
        }
        yield return null;
    }

    /// <summary>
    /// Sequence: curse sound and bloom at 30, then 3 seconds later the soul stone flag, camera look
    /// lock and vomit particles for 2 seconds, then everything is restored. WaitForSeconds uses
    /// scaled time, so pausing through timeScale stretches these waits.
    /// </summary>
    IEnumerator DoCurseActivity()
    {
        CurseSound.Play();
        volume.profile.TryGetSettings(out _bloom);
        _bloom.intensity.value = 30f;
        volume2.profile.TryGetSettings(out _2bloom);
        _2bloom.intensity.value = 30f;

        yield return new WaitForSeconds (3);
        UpgradeMenu.SoulStoneActive = true;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
        VomitParticle.Play();
        yield return new WaitForSeconds(2);
        _bloom.intensity.value = 2f;
        _2bloom.intensity.value = 2f;
        UpgradeMenu.SoulStoneActive = false;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

        // Integer Range excludes the top value, so the cooldown is 30 to 119 seconds before
        // curseCk resets and Update may start the curse again.
        int duration = Random.Range(30, 120);
        
        yield return new WaitForSeconds(duration);

        curseCk = false;

        yield break;
    }
}
