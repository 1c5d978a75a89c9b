/*
 * Keeps one snapshot of the running game in PlayerPrefs under keys prefixed "SS", with "SoftSaved"
 * set to 1 while a snapshot is present. Two static flags drive it. Start raises DoSoftSave, other
 * code can raise either flag, and Update turns them into coroutine starts. A save always goes
 * through SoftResetEvent, which zeroes the snapshot keys and then, when a save is pending and a
 * character is in play, starts SoftSaveEvent to copy values from other game classes' static
 * fields. Both coroutines do all their writing before their single yield, so a reset plus save
 * finishes inside the Update call that started it.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Reads every saved value from static fields of other classes, so it needs no inspector
/// references. Each instance that starts raises a save request of its own.
/// </summary>
public class SOFTSAVE : MonoBehaviour
{
    /// <summary>
    /// Pending-save request shared by all instances and settable from any script. It stays true
    /// until SoftSaveEvent clears it, so a request made while no character is in play waits and is
    /// served on the first frame that CharacterConfig.CharacterInPlay is above zero.
    /// </summary>
    public static bool DoSoftSave = false;
    /// <summary>
    /// One-shot reset request that Update consumes on the next frame. On its own it only clears the
    /// snapshot. It also saves when DoSoftSave is true and a character is in play at that moment.
    /// </summary>
    public static bool DoSoftReset = false;
    /// <summary>
    /// Build index of the scene that was active when this component's Start ran; SoftSaveEvent
    /// stores it as SSCurrentScene. It is never refreshed, so a save taken after the active scene
    /// changes still records this value.
    /// </summary>
    int currentScene;

    /// <summary>
    /// Runs once before this component's first Update, so the save request raised here is served in
    /// that Update at the earliest.
    /// </summary>
    private void Start()
    {
        // Captured before the save request is raised on the next line, so even the first save of
        // this instance has a scene index to write instead of the default 0.
        currentScene = SceneManager.GetActiveScene().buildIndex;
        // Every start of this component asks for a snapshot. Example: entering a scene with
        // CharacterInPlay = 1 gives SoftSaved = 1 and SSCurrentScene = that scene's build index
        // after the first Update. With CharacterInPlay = 0 the request just waits.
        DoSoftSave = true;
    }

    /// <summary>
    /// Polls both flags each frame. The reset is checked first. When both flags are up, one pass of
    /// SoftResetEvent does the clearing and the save, and the second check below finds DoSoftSave
    /// already false.
    /// </summary>
    private void Update()
    {
        if(DoSoftReset)
        {
            // StartCoroutine runs SoftResetEvent up to its first yield before returning. So by the
            // next line all keys are zeroed, and a pending save has already been written.
            StartCoroutine(SoftResetEvent());
            // Cleared after the start so the reset runs once per request; setting the flag again
            // later asks for another reset.
            DoSoftReset = false;
        }

        // Nothing happens while CharacterInPlay is zero or below, and DoSoftSave stays true; the
        // test repeats every frame until a character is in play.
        if (DoSoftSave && CharacterConfig.CharacterInPlay > 0)
        {
            // The save is routed through the reset, not started directly, because SoftSaveEvent
            // writes flag-driven keys only when their flag is true and relies on them being zeroed
            // first. Example: SSCrossbow is 1 from an earlier save and GlobalInventory.Crossbow is
            // now false. The reset writes 0, the save skips the key, and 0 stays. SoftSaveEvent
            // clears DoSoftSave synchronously, so this branch fires once per request.
            StartCoroutine(SoftResetEvent());
        }
    }

    /// <summary>
    /// Writes zero to the snapshot keys, which marks the snapshot absent, then chains into
    /// SoftSaveEvent when a save is pending. Every key that SoftSaveEvent writes only under a true
    /// flag is zeroed here, along with many it always overwrites. Keys the save always writes but
    /// that are not listed here, such as the R-numbered, WUP and GlyphKey keys, keep their old
    /// values after a reset with no save behind it.
    /// </summary>
    IEnumerator SoftResetEvent()
    {
        // Zeroed first. On a reset with no save this is what marks the snapshot as gone; a chained
        // save sets it back to 1 before the coroutine yields.
        PlayerPrefs.SetInt("SoftSaved", 0);
        PlayerPrefs.SetInt("SSCurrentScene", 0);
        PlayerPrefs.SetInt("SSPortalScene", 0);
        PlayerPrefs.SetInt("SSCharacterInPlay", 0);
        // Health keys are integers and are reset with SetInt, matching the save. The mana and
        // spirit keys that follow are handled as floats.
        PlayerPrefs.SetInt("SSMaxHealth", 0);
        PlayerPrefs.SetInt("SSCurrentHealth", 0);
        // Mana and spirit are reset with SetFloat because SoftSaveEvent stores them as floats.
        // Using the same setter per key keeps each key's stored type the same whether a reset or a
        // save wrote it last.
        PlayerPrefs.SetFloat("SSMaxMana", 0);
        PlayerPrefs.SetFloat("SSCurrentMana", 0);
        PlayerPrefs.SetFloat("SSMaxSpirit", 0);
        PlayerPrefs.SetFloat("SSCurrentSpirit", 0);
        // Weapon levels and the bolt and axe counts are zeroed even though SoftSaveEvent always
        // overwrites them. This only shows when a reset runs without a save.
        PlayerPrefs.SetInt("SSCrossbowLevel", 0);
        PlayerPrefs.SetInt("SSBoltCount", 0);
        PlayerPrefs.SetInt("SSWandLevel", 0);
        PlayerPrefs.SetInt("SSGreatswordLevel", 0);
        PlayerPrefs.SetInt("SSAxeLevel", 0);
        PlayerPrefs.SetInt("SSAxeCount", 0);
        PlayerPrefs.SetInt("SSPolearmLevel", 0);
        PlayerPrefs.SetInt("SSGhostSwordLevel", 0);
        PlayerPrefs.SetInt("SSGhostFlameLevel", 0);
        PlayerPrefs.SetInt("SSGhostMagicLevel", 0);
        PlayerPrefs.SetInt("SSGhostDaggerLevel", 0);
        PlayerPrefs.SetInt("SSGhostSpiritLevel", 0);
        PlayerPrefs.SetInt("SSWeaponEquip", 0);
        // Owned-item keys need this zeroing. SoftSaveEvent writes 1 for items that are present and
        // never writes 0, so without this step an item lost since the previous save would still
        // read as owned in the snapshot.
        PlayerPrefs.SetInt("SSCrossbow", 0);
        PlayerPrefs.SetInt("SSMagicStaff", 0);
        PlayerPrefs.SetInt("SSGreatSword", 0);
        PlayerPrefs.SetInt("SSThrowAxe", 0);
        PlayerPrefs.SetInt("SSPoleArm", 0);
        PlayerPrefs.SetInt("SSGhostSwords", 0);
        PlayerPrefs.SetInt("SSMagicBurst", 0);
        PlayerPrefs.SetInt("SSGhostFlame", 0);
        PlayerPrefs.SetInt("SSGhostSpirit", 0);
        PlayerPrefs.SetInt("SSGhostDagger", 0);
        // Potion counts are always written by the save; zeroing them matters only for a reset with
        // no save following.
        PlayerPrefs.SetInt("SSLifePotion", 0);
        PlayerPrefs.SetInt("SSManaPotion", 0);
        PlayerPrefs.SetInt("SSRevivePotion", 0);
        PlayerPrefs.SetInt("SSRelicSword", 0);
        PlayerPrefs.SetInt("SSBoxofHerbs", 0);
        PlayerPrefs.SetInt("SSDeadCat", 0);
        PlayerPrefs.SetInt("SSAliveCat", 0);
        PlayerPrefs.SetInt("SSEmptyBottle", 0);
        PlayerPrefs.SetInt("SSFullBottle", 0);
        PlayerPrefs.SetInt("SSFamilyNecklace", 0);
        PlayerPrefs.SetInt("SSIceStaff", 0);
        PlayerPrefs.SetInt("SSMemoryShard", 0);

        // Area state from here on mixes two kinds of key. DoOnce, PortalGateEntered, Vanquished,
        // NecroDeath and similar keys are flag-driven in the save and depend on this clearing. The
        // enemy counters listed with them are overwritten on every save.
        PlayerPrefs.SetInt("SSAshlandsDoOnce", 0);
        PlayerPrefs.SetInt("SSAshlandsPortalGateEntered", 0);
        PlayerPrefs.SetInt("SSAshlandsECZombie", 0);
        PlayerPrefs.SetInt("SSAshlandsECCreep", 0);
        PlayerPrefs.SetInt("SSAshlandsECSkeleMelee", 0);
        PlayerPrefs.SetInt("SSAshlandsECSkeleMagic", 0);
        PlayerPrefs.SetInt("SSAshlandsEnemyHardCt1", 0);
        PlayerPrefs.SetInt("SSAshlandsEnemyUHardCt1", 0);
        PlayerPrefs.SetInt("SSBeachCaveDoOnce", 0);
        PlayerPrefs.SetInt("SSBeachCaveEC", 0);
        PlayerPrefs.SetInt("SSCanyonDoOnce", 0);
        PlayerPrefs.SetInt("SSCryptsDoOnce", 0);
        PlayerPrefs.SetInt("SSCryptsPortalGateEntered", 0);
        PlayerPrefs.SetInt("SSDITowerNecroMonster", 0);
        PlayerPrefs.SetInt("SSDITowerEnemyHardCt1", 0);
        PlayerPrefs.SetInt("SSDITowerEnemyUHardCt1", 0);
        // SSDITowerLeverPulled comes from an integer field and is always rewritten by the save.
        // SSDIUpperDoorOpen on the next line is flag-driven.
        PlayerPrefs.SetInt("SSDITowerLeverPulled", 0);
        PlayerPrefs.SetInt("SSDIUpperDoorOpen", 0);
        PlayerPrefs.SetInt("SSFairyDungeonEC", 0);
        PlayerPrefs.SetInt("SSFairyDungeonDoOnce", 0);
        PlayerPrefs.SetInt("SSFairyDungeonMonsterDeath", 0);
        PlayerPrefs.SetInt("SSFayMeadowsPortalGateEntered",0);
        PlayerPrefs.SetInt("SSForestDoOnce", 0);
        PlayerPrefs.SetInt("SSForestVanquished", 0);
        PlayerPrefs.SetInt("SSForestPortalGateEntered", 0);
        PlayerPrefs.SetInt("SSForestECSkMelee", 0);
        PlayerPrefs.SetInt("SSForestECSkMagic", 0);
        PlayerPrefs.SetInt("SSForestECCreep", 0);
        PlayerPrefs.SetInt("SSForestEnemyHardCt1", 0);
        PlayerPrefs.SetInt("SSForestEnemyUHardCt1", 0);
        PlayerPrefs.SetInt("SSFrostCaveDoOnce", 0);
        PlayerPrefs.SetInt("SSFrostCaveEC", 0);
        PlayerPrefs.SetInt("SSGraveyardEC", 0);
        PlayerPrefs.SetInt("SSGraveyardVanquished", 0);
        PlayerPrefs.SetInt("SSGraveyardNecroDeath1", 0);
        PlayerPrefs.SetInt("SSGYDungeonEC", 0);
        PlayerPrefs.SetInt("SSGYDungeonDoOnce", 0);
        PlayerPrefs.SetInt("SSGYDungeonNecroDeath", 0);
        PlayerPrefs.SetInt("SSGYDungeonVanquished", 0);
        PlayerPrefs.SetInt("SSHinterlandsEC1", 0);
        PlayerPrefs.SetInt("SSHinterlandsEC2", 0);
        PlayerPrefs.SetInt("SSHinterlandsEC3", 0);
        PlayerPrefs.SetInt("SSHinterlandsEC4", 0);
        PlayerPrefs.SetInt("SSHinterlandsEC5", 0);
        PlayerPrefs.SetInt("SSHinterlandsVanquished", 0);
        PlayerPrefs.SetInt("SSHinterlandsPortalGateEntered", 0);
        PlayerPrefs.SetInt("SSHinterlandsEnemyHardCt1", 0);
        PlayerPrefs.SetInt("SSHinterlandsEnemyUHardCt1", 0);
        PlayerPrefs.SetInt("SSNekroGateECZombie", 0);
        PlayerPrefs.SetInt("SSNekroGateECCreep", 0);
        PlayerPrefs.SetInt("SSNekroGateECSkeleMelee", 0);
        PlayerPrefs.SetInt("SSNekroGateECSkeleMagic", 0);
        PlayerPrefs.SetInt("SSNekroGateEnemyHardCt1", 0);
        PlayerPrefs.SetInt("SSNekroGateEnemyUHardCt1", 0);
        PlayerPrefs.SetInt("SSNekroInnerDoOnce", 0);
        PlayerPrefs.SetInt("SSNekroInnerVanquished", 0);
        PlayerPrefs.SetInt("SSNekroInnerNecroDeath", 0);
        PlayerPrefs.SetInt("SSNekroInnerECZombie", 0);
        PlayerPrefs.SetInt("SSNekroInnerECX", 0);
        PlayerPrefs.SetInt("SSNekroInnerECSkeleMelee", 0);
        PlayerPrefs.SetInt("SSNekroInnerECSkeleMagic", 0);
        PlayerPrefs.SetInt("SSNekroInnerECZombieIn", 0);
        PlayerPrefs.SetInt("SSNekroInnerECSkeleMeleeIn", 0);
        PlayerPrefs.SetInt("SSNekroInnerECSkeleMagicIn", 0);
        PlayerPrefs.SetInt("SSNekroInnerEnemyHardCt1", 0);
        PlayerPrefs.SetInt("SSNekroInnerEnemyUHardCt1", 0);
        PlayerPrefs.SetInt("SSNorthPlainsEC1", 0);
        PlayerPrefs.SetInt("SSNorthPlainsEC2", 0);
        PlayerPrefs.SetInt("SSNorthPlainsEC3", 0);
        PlayerPrefs.SetInt("SSNorthPlainsECP", 0);
        PlayerPrefs.SetInt("SSNorthPlainsVanquished", 0);
        PlayerPrefs.SetInt("SSNorthPlainsPortalGateEntered", 0);
        PlayerPrefs.SetInt("SSNorthPlainsEnemyHardCt1", 0);
        PlayerPrefs.SetInt("SSNorthPlainsEnemyUHardCt1", 0);
        PlayerPrefs.SetInt("SSNorthRoadEC1", 0);
        PlayerPrefs.SetInt("SSNorthRoadEC2", 0);
        PlayerPrefs.SetInt("SSNorthRoadEC3", 0);
        PlayerPrefs.SetInt("SSNorthRoadECP", 0);
        PlayerPrefs.SetInt("SSNorthRoadVanquished", 0);
        PlayerPrefs.SetInt("SSNorthRoadPortalGateEntered", 0);
        // SSNorthRoadStormholdBackExit is flag-driven; the save writes it only when
        // NorthRoadManager.StormholdBackExit is true.
        PlayerPrefs.SetInt("SSNorthRoadStormholdBackExit", 0);
        PlayerPrefs.SetInt("SSNorthRoadEnemyHardCt1", 0);
        PlayerPrefs.SetInt("SSNorthRoadEnemyUHardCt1", 0);
        PlayerPrefs.SetInt("SSOldMineEC", 0);
        PlayerPrefs.SetInt("SSOldMineDoOnce", 0);
        PlayerPrefs.SetInt("SSOldRoadEC", 0);
        PlayerPrefs.SetInt("SSOldRoadVanquished", 0);
        PlayerPrefs.SetInt("SSOldRoadPortalGateEntered", 0);
        PlayerPrefs.SetInt("SSRedMagicCaveDoOnce", 0);
        PlayerPrefs.SetInt("SSRedMagicCaveVanquished", 0);
        PlayerPrefs.SetInt("SSRedMagicCaveNecroDeath", 0);
        PlayerPrefs.SetInt("SSRedMagicCaveEC", 0);
        PlayerPrefs.SetInt("SSRuinsECMummyW", 0);
        PlayerPrefs.SetInt("SSRuinsECMummyB", 0);
        PlayerPrefs.SetInt("SSRuinsECSkeleton", 0);
        // The Ruins circle keys are flag-driven, so this zeroing is the only thing that returns
        // them to 0 once the matching RuinsManager flag is false.
        PlayerPrefs.SetInt("SSRuinsCircle1", 0);
        PlayerPrefs.SetInt("SSRuinsCircle2", 0);
        PlayerPrefs.SetInt("SSRuinsDoOnce", 0);
        PlayerPrefs.SetInt("SSRuinsVanquished", 0);
        PlayerPrefs.SetInt("SSRuinsNecroDeath", 0);
        PlayerPrefs.SetInt("SSSHKeepNecroDeath", 0);
        PlayerPrefs.SetInt("SSSkyCastleDoOnce", 0);
        PlayerPrefs.SetInt("SSSkyCastleVanquished", 0);
        PlayerPrefs.SetInt("SSSkyCastleNecroDeath", 0);
        PlayerPrefs.SetInt("SSSkyCastleEC", 0);
        PlayerPrefs.SetInt("SSSnowSpireDoOnce", 0);
        PlayerPrefs.SetInt("SSSnowSpireVanquished", 0);
        PlayerPrefs.SetInt("SSSnowSpireNecroDeath", 0);
        PlayerPrefs.SetInt("SSSnowSpireEC", 0);
        PlayerPrefs.SetInt("SSStormholdDoOnce", 0);
        PlayerPrefs.SetInt("SSStormholdVanquished", 0);
        PlayerPrefs.SetInt("SSStormholdEC", 0);
        PlayerPrefs.SetInt("SSStormholdECSewer", 0);

        // Quest keys come from integer fields and are always rewritten by the save. Several other
        // quest keys the save writes, such as SSSSQuest, SSDEQuest1 and SSCandleQuest, have no
        // entry here and keep their previous values after a lone reset.
        PlayerPrefs.SetInt("SSStoryPoint", 0);
        PlayerPrefs.SetInt("SSMainQuest", 0);
        PlayerPrefs.SetInt("SSFayMeadowsFarmQuest", 0);
        PlayerPrefs.SetInt("SSFayMeadowsRedMagicQuest", 0);
        PlayerPrefs.SetInt("SSBalthorQuest", 0);
        PlayerPrefs.SetInt("SSAldrenQuest", 0);
        PlayerPrefs.SetInt("SSTobiasQuest", 0);
        PlayerPrefs.SetInt("SSDahkilQuest", 0);
        PlayerPrefs.SetInt("SSMysanaQuest", 0);
        PlayerPrefs.SetInt("SSJenQuest", 0);
        PlayerPrefs.SetInt("SSAldEnd", 0);

        // Stat keys follow the same split. SSEvilMagicProtection, SSDefeatedDI,
        // SSDragonBreathImmunity and SSGlobalHealthSpecialEvent are flag-driven in the save. The
        // numeric stats are always overwritten. SSTotalExperience and SSWUPonLevel are saved but
        // not listed here.
        PlayerPrefs.SetInt("SSExperience", 0);
        PlayerPrefs.SetInt("SSLevel", 0);
        PlayerPrefs.SetInt("SSLife", 0);
        PlayerPrefs.SetInt("SSMana", 0);
        PlayerPrefs.SetInt("SSBaseDamage", 0);
        PlayerPrefs.SetInt("SSMagicDamage", 0);
        PlayerPrefs.SetInt("SSMeleeDefense", 0);
        PlayerPrefs.SetInt("SSMagicDefense", 0);
        PlayerPrefs.SetInt("SSWeaponUpgradePoints", 0);
        PlayerPrefs.SetInt("SSWeaponRerollCurrent", 0);
        PlayerPrefs.SetInt("SSTheCurse", 0);
        PlayerPrefs.SetInt("SSEvilMagicProtection", 0);
        PlayerPrefs.SetInt("SSDefeatedDI", 0);
        PlayerPrefs.SetInt("SSKillCount", 0);
        PlayerPrefs.SetInt("SSKnockbackBonus", 0);
        // SetFloat matches the float the save stores for the mana-regen bonus.
        PlayerPrefs.SetFloat("SSManaRegenBonus", 0);
        PlayerPrefs.SetInt("SSArmorLife", 0);
        PlayerPrefs.SetInt("SSArmorMana", 0);
        PlayerPrefs.SetInt("SSArmorSpirit", 0);
        PlayerPrefs.SetInt("SSArmorAttack", 0);
        PlayerPrefs.SetInt("SSArmorMagic", 0);
        PlayerPrefs.SetInt("SSArmorMeleeDef", 0);
        PlayerPrefs.SetInt("SSArmorMagicDef", 0);
        PlayerPrefs.SetInt("SSArmorGhostWeapon", 0);
        PlayerPrefs.SetInt("SSDragonBreathImmunity", 0);
        PlayerPrefs.SetInt("SSGlobalHealthSpecialEvent", 0);

        // A reset requested with no pending save, or with no character in play, ends here,
        // leaving the snapshot cleared and marked absent; Update saves a pending one later.
        if (DoSoftSave && CharacterConfig.CharacterInPlay > 0)
        {
            // StartCoroutine runs SoftSaveEvent to its first yield at once, and SoftSaveEvent
            // clears DoSoftSave first. So when control returns to Update the request is spent, and
            // Update's second check does not start another reset in the same frame.
            StartCoroutine(SoftSaveEvent());
        }
        // All writes happened before this point. The coroutine only ends one frame later and does
        // nothing more.
        yield return null;
    }

    /// <summary>
    /// Copies current values from other classes' static fields into the snapshot keys and sets
    /// SoftSaved to 1. It is started only from SoftResetEvent, so the keys it writes under a true
    /// flag can rely on having just been zeroed. Every write happens before the final yield, in the
    /// frame that started it. No call to PlayerPrefs.Save appears here, so writing to disk is left
    /// to Unity's own PlayerPrefs handling.
    /// </summary>
    IEnumerator SoftSaveEvent()
    {
        // Cleared before any write so that Update, which checks this flag right after the reset
        // coroutine returns, does not start a second reset-and-save in the same frame.
        DoSoftSave = false;

        // Set to 1 as the first key write. The whole body runs without yielding, so no other
        // script sees the flag before the remaining keys are in place.
        PlayerPrefs.SetInt("SoftSaved", 1);
        // Records the index captured in Start, not the scene active at this moment.
        PlayerPrefs.SetInt("SSCurrentScene", currentScene);
        // PortalManager.PortalEnterLocation is stored next to the scene index as a plain integer,
        // with no check on its value.
        PlayerPrefs.SetInt("SSPortalScene", PortalManager.PortalEnterLocation);
        // Always above zero here, because the only way into this coroutine passes the
        // CharacterInPlay > 0 test in SoftResetEvent.
        PlayerPrefs.SetInt("SSCharacterInPlay", CharacterConfig.CharacterInPlay);
        // Health uses SetInt while mana and spirit use SetFloat, following the types of their
        // source fields; the reset uses the same setter for each of these keys.
        PlayerPrefs.SetInt("SSMaxHealth", GlobalHealth.MaxHealth);
        PlayerPrefs.SetInt("SSCurrentHealth", GlobalHealth.CurrentHealth);
        PlayerPrefs.SetFloat("SSMaxMana", GlobalMana.MaxMana);
        PlayerPrefs.SetFloat("SSCurrentMana", GlobalMana.CurrentMana);
        PlayerPrefs.SetFloat("SSMaxSpirit", SpiritBarManager.MaxSpirit);
        PlayerPrefs.SetFloat("SSCurrentSpirit", SpiritBarManager.CurrentSpirit);
        // Weapon levels and ammunition counts are copied on every save, so they do not depend on
        // the reset.
        PlayerPrefs.SetInt("SSCrossbowLevel", FireCrossbow.CrossbowLevel);
        PlayerPrefs.SetInt("SSBoltCount", FireCrossbow.BoltCount);
        PlayerPrefs.SetInt("SSWandLevel", SwingWand.WandLevel);
        PlayerPrefs.SetInt("SSGreatswordLevel", SwingSword.GreatswordLevel);
        PlayerPrefs.SetInt("SSAxeLevel", ThrowAxe.AxeLevel);
        PlayerPrefs.SetInt("SSAxeCount", ThrowAxe.AxeCount);
        PlayerPrefs.SetInt("SSPolearmLevel", SwingPolearm.PolearmLevel);
        PlayerPrefs.SetInt("SSGhostSwordLevel", GhostWeapons.GhostSwordLevel);
        PlayerPrefs.SetInt("SSGhostFlameLevel", GhostWeapons.GhostFlameLevel);
        PlayerPrefs.SetInt("SSGhostMagicLevel", GhostMagic.GhostMagicLevel);
        PlayerPrefs.SetInt("SSGhostDaggerLevel", GhostDaggers.GhostDaggerLevel);
        PlayerPrefs.SetInt("SSGhostSpiritLevel", GhostWeapons.GhostSpiritLevel);
        // WeaponSwap.WeaponEquip is stored as its integer value with no range check.
        PlayerPrefs.SetInt("SSWeaponEquip", WeaponSwap.WeaponEquip);
        // Owned-weapon keys are written only for items that are held; a missing item keeps the 0
        // that SoftResetEvent wrote moments earlier. Example: holding only the crossbow and the
        // polearm leaves SSCrossbow = 1, SSPoleArm = 1 and the other eight weapon keys at 0.
        if(GlobalInventory.Crossbow)
        {
            PlayerPrefs.SetInt("SSCrossbow", 1);
        }
        if (GlobalInventory.MagicStaff)
        {
            PlayerPrefs.SetInt("SSMagicStaff", 1);
        }
        if (GlobalInventory.GreatSword)
        {
            PlayerPrefs.SetInt("SSGreatSword", 1);
        }
        if (GlobalInventory.ThrowAxe)
        {
            PlayerPrefs.SetInt("SSThrowAxe", 1);
        }
        if (GlobalInventory.PoleArm)
        {
            PlayerPrefs.SetInt("SSPoleArm", 1);
        }
        if (GlobalInventory.GhostSwords)
        {
            PlayerPrefs.SetInt("SSGhostSwords", 1);
        }
        if (GlobalInventory.MagicBurst)
        {
            PlayerPrefs.SetInt("SSMagicBurst", 1);
        }
        if (GlobalInventory.GhostFlame)
        {
            PlayerPrefs.SetInt("SSGhostFlame", 1);
        }
        if (GlobalInventory.GhostSpirit)
        {
            PlayerPrefs.SetInt("SSGhostSpirit", 1);
        }
        if (GlobalInventory.GhostDagger)
        {
            PlayerPrefs.SetInt("SSGhostDagger", 1);
        }
        // Potion quantities are counts, so they are copied directly instead of through a flag
        // test.
        PlayerPrefs.SetInt("SSLifePotion", GlobalInventory.LifePotion);
        PlayerPrefs.SetInt("SSManaPotion", GlobalInventory.ManaPotion);
        PlayerPrefs.SetInt("SSRevivePotion", GlobalInventory.RevivePotion);
        // Quest items use the same present-only rule as the weapons above.
        if (GlobalInventory.RelicSword)
        {
            PlayerPrefs.SetInt("SSRelicSword", 1);
        }
        if (GlobalInventory.BoxofHerbs)
        {
            PlayerPrefs.SetInt("SSBoxofHerbs", 1);
        }
        if (GlobalInventory.DeadCat)
        {
            PlayerPrefs.SetInt("SSDeadCat", 1);
        }
        if (GlobalInventory.AliveCat)
        {
            PlayerPrefs.SetInt("SSAliveCat", 1);
        }
        if (GlobalInventory.EmptyBottle)
        {
            PlayerPrefs.SetInt("SSEmptyBottle", 1);
        }
        if (GlobalInventory.FullBottle)
        {
            PlayerPrefs.SetInt("SSFullBottle", 1);
        }
        if (GlobalInventory.FamilyNecklace)
        {
            PlayerPrefs.SetInt("SSFamilyNecklace", 1);
        }
        if (GlobalInventory.IceStaff)
        {
            PlayerPrefs.SetInt("SSIceStaff", 1);
        }
        if (GlobalInventory.MemoryShard)
        {
            PlayerPrefs.SetInt("SSMemoryShard", 1);
        }
        // These item keys take integer fields and are written on every save. SoftResetEvent does
        // not zero them, so after a reset without a save they still hold the previous snapshot's
        // values.
        PlayerPrefs.SetInt("SSGlyphKey", GlobalInventory.GlyphKey);
        PlayerPrefs.SetInt("SSTavernKey", GlobalInventory.TavernKey);
        PlayerPrefs.SetInt("SSQuestBook", GlobalInventory.QuestBook);
        PlayerPrefs.SetInt("SSRope", GlobalInventory.Rope);
        PlayerPrefs.SetInt("SSAlchMushroom", GlobalInventory.AlchMushroom);
        PlayerPrefs.SetInt("SSAlchHerb", GlobalInventory.AlchHerb);
        PlayerPrefs.SetInt("SSAlchFlower", GlobalInventory.AlchFlower);
        PlayerPrefs.SetInt("SSHerwigRelic", GlobalInventory.HerwigRelic);
        PlayerPrefs.SetInt("SSAnamusRelic", GlobalInventory.AnamusRelic);
        PlayerPrefs.SetInt("SSMysanaRelic", GlobalInventory.MysanaRelic);

        // Both shop values are copied as plain integers; the reset does not touch either key.
        PlayerPrefs.SetInt("SSGhostWeaponShop", GhostWeaponShop.genWeapon);
        PlayerPrefs.SetInt("SSWeaponShop", WeaponShop.genWeapon);

        // AbandonedCityManager.DoOnce goes straight into SetInt, so it is integer-typed and copied
        // directly. Other areas have bool DoOnce fields that are written only when true. None of
        // the AbandonedCity keys are cleared by the reset.
        PlayerPrefs.SetInt("SSAbandonedCityDoOnce", AbandonedCityManager.DoOnce);
        PlayerPrefs.SetInt("SSAbandonedCityR1", AbandonedCityManager.RelicChance1);
        PlayerPrefs.SetInt("SSAbandonedCityR2", AbandonedCityManager.RelicChance2);
        PlayerPrefs.SetInt("SSAbandonedCityR3", AbandonedCityManager.RelicChance3);
        PlayerPrefs.SetInt("SSAbandonedCityR4", AbandonedCityManager.RelicChance4);
        PlayerPrefs.SetInt("SSAbandonedCityR5", AbandonedCityManager.RelicChance5);
        PlayerPrefs.SetInt("SSAbandonedCityECZombie", AbandonedCityManager.EnemyCountZombie);
        PlayerPrefs.SetInt("SSAbandonedCityECCreep", AbandonedCityManager.EnemyCountCreep);
        PlayerPrefs.SetInt("SSAbandonedCityECSkeleMelee", AbandonedCityManager.EnemyCountSkeleMelee);
        PlayerPrefs.SetInt("SSAbandonedCityECSkeleMagic", AbandonedCityManager.EnemyCountSkeleMagic);
        PlayerPrefs.SetInt("SSAbandonedCityECH", AbandonedCityManager.EnemyCountH);
        PlayerPrefs.SetInt("SSAbandonedCityEnemyHardCt1", AbandonedCityManager.EnemyHardCt1);
        PlayerPrefs.SetInt("SSAbandonedCityEnemyUHardCt1", AbandonedCityManager.EnemyUHardCt1);
        PlayerPrefs.SetInt("SSAbandonedCityUndeadMageX", AbandonedCityManager.UndeadMageX);

        // Both Ashlands flags are written only when true; the reset has already zeroed their keys.
        if (AshlandsManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSAshlandsDoOnce", 1);
        }
        if (AshlandsManager.PortalGateEntered)
        {
            PlayerPrefs.SetInt("SSAshlandsPortalGateEntered", 1);
        }
        // RelicChance values are copied as integers for each area that has them. The reset does
        // not clear R-numbered keys, so each save rewrites all of them.
        PlayerPrefs.SetInt("SSAshlandsR1", AshlandsManager.RelicChance1);
        PlayerPrefs.SetInt("SSAshlandsR2", AshlandsManager.RelicChance2);
        PlayerPrefs.SetInt("SSAshlandsECZombie", AshlandsManager.EnemyCountZombie);
        PlayerPrefs.SetInt("SSAshlandsECCreep", AshlandsManager.EnemyCountCreep);
        PlayerPrefs.SetInt("SSAshlandsECSkeleMelee", AshlandsManager.EnemyCountSkeleMelee);
        PlayerPrefs.SetInt("SSAshlandsECSkeleMagic", AshlandsManager.EnemyCountSkeleMagic);
        PlayerPrefs.SetInt("SSAshlandsECH", AshlandsManager.EnemyCountH);
        PlayerPrefs.SetInt("SSAshlandsEnemyHardCt1", AshlandsManager.EnemyHardCt1);
        PlayerPrefs.SetInt("SSAshlandsEnemyUHardCt1", AshlandsManager.EnemyUHardCt1);

        // One flag-driven key, then RelicChance and enemy values that are always written.
        if (BeachCaveManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSBeachCaveDoOnce", 1);
        }
        PlayerPrefs.SetInt("SSBeachCaveR1", BeachCaveManager.RelicChance1);
        PlayerPrefs.SetInt("SSBeachCaveR2", BeachCaveManager.RelicChance2);
        PlayerPrefs.SetInt("SSBeachCaveR3", BeachCaveManager.RelicChance3);
        PlayerPrefs.SetInt("SSBeachCaveEC", BeachCaveManager.EnemyCount);

        // Areas order their writes differently, here values before the flag. No key is read back
        // inside this coroutine, so the order of writes does not change the result.
        PlayerPrefs.SetInt("SSCanyonR1", CanyonManager.RelicChance1);
        PlayerPrefs.SetInt("SSCanyonR2", CanyonManager.RelicChance2);
        if (CanyonManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSCanyonDoOnce", 1);
        }

        PlayerPrefs.SetInt("SSCryptsR1", CryptsManager.RelicChance1);
        if (CryptsManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSCryptsDoOnce", 1);
        }
        if (CryptsManager.PortalGateEntered)
        {
            PlayerPrefs.SetInt("SSCryptsPortalGateEntered", 1);
        }

        // DITowerManager mixes a bool NecroMonster, written only when true, with integer fields
        // such as LeverPulled and DITowerRelicChest that are copied directly.
        if (DITowerManager.NecroMonster)
        {
            PlayerPrefs.SetInt("SSDITowerNecroMonster", 1);
        }
        PlayerPrefs.SetInt("SSDITowerEnemyHardCt1", DITowerManager.EnemyHardCt1);
        PlayerPrefs.SetInt("SSDITowerEnemyUHardCt1", DITowerManager.EnemyUHardCt1);
        PlayerPrefs.SetInt("SSDITowerEnemyCountD", DITowerManager.EnemyCountD);
        PlayerPrefs.SetInt("SSDITowerLeverPulled", DITowerManager.LeverPulled);
        PlayerPrefs.SetInt("SSDITowerDITowerRelicChest", DITowerManager.DITowerRelicChest);

        // DoorOpen is the only value taken from DIUpperTowerManager.
        if (DIUpperTowerManager.DoorOpen)
        {
            PlayerPrefs.SetInt("SSDIUpperDoorOpen", 1);
        }

        PlayerPrefs.SetInt("SSFairyDungeonR1", FairyDungeonManager.RelicChance1);
        PlayerPrefs.SetInt("SSFairyDungeonR2", FairyDungeonManager.RelicChance2);
        PlayerPrefs.SetInt("SSFairyDungeonR3", FairyDungeonManager.RelicChance3);
        PlayerPrefs.SetInt("SSFairyDungeonEC", FairyDungeonManager.EnemyCount);
        if (FairyDungeonManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSFairyDungeonDoOnce", 1);
        }
        if (FairyDungeonManager.MonsterDeath)
        {
            PlayerPrefs.SetInt("SSFairyDungeonMonsterDeath", 1);
        }

        // FayMeadowsManager contributes only its portal flag.
        if(FayMeadowsManager.PortalGateEntered)
        {
            PlayerPrefs.SetInt("SSFayMeadowsPortalGateEntered", 1);
        }

        // Forest has three flag-driven keys. The five RelicChance values and the enemy counters
        // after them are always copied.
        if (ForestManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSForestDoOnce", 1);
        }
        if (ForestManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSForestVanquished", 1);
        }
        if (ForestManager.PortalGateEntered)
        {
            PlayerPrefs.SetInt("SSForestPortalGateEntered", 1);
        }
        PlayerPrefs.SetInt("SSForestR1", ForestManager.RelicChance1);
        PlayerPrefs.SetInt("SSForestR2", ForestManager.RelicChance2);
        PlayerPrefs.SetInt("SSForestR3", ForestManager.RelicChance3);
        PlayerPrefs.SetInt("SSForestR4", ForestManager.RelicChance4);
        PlayerPrefs.SetInt("SSForestR5", ForestManager.RelicChance5);
        PlayerPrefs.SetInt("SSForestECSkMelee", ForestManager.EnemyCountSkMelee);
        PlayerPrefs.SetInt("SSForestECSkMagic", ForestManager.EnemyCountSkMagic);
        PlayerPrefs.SetInt("SSForestECCreep", ForestManager.EnemyCountCreep);
        PlayerPrefs.SetInt("SSForestEnemyHardCt1", ForestManager.EnemyHardCt1);
        PlayerPrefs.SetInt("SSForestEnemyUHardCt1", ForestManager.EnemyUHardCt1);

        if (FrostCaveManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSFrostCaveDoOnce", 1);
        }
        PlayerPrefs.SetInt("SSFrostCaveR1", FrostCaveManager.RelicChance1);
        PlayerPrefs.SetInt("SSFrostCaveR2", FrostCaveManager.RelicChance2);
        PlayerPrefs.SetInt("SSFrostCaveR3", FrostCaveManager.RelicChance3);
        PlayerPrefs.SetInt("SSFrostCaveR4", FrostCaveManager.RelicChance4);
        PlayerPrefs.SetInt("SSFrostCaveR5", FrostCaveManager.RelicChance5);
        PlayerPrefs.SetInt("SSFrostCaveEC", FrostCaveManager.EnemyCount);

        // FrozenNorthManager.WestSpireChest is stored under SSFrozenNorthR1, so any reader must
        // use that key name for it. IceDragonDefeated is an integer copied directly.
        PlayerPrefs.SetInt("SSFrozenNorthR1", FrozenNorthManager.WestSpireChest);
        PlayerPrefs.SetInt("SSFrozenNorthEC", FrozenNorthManager.EnemyCount);
        PlayerPrefs.SetInt("SSFrozenNorthIceDragon", FrozenNorthManager.IceDragonDefeated);

        // Graveyard's enemy count is always written; Vanquished and NecroDeath1 are written only
        // when true.
        PlayerPrefs.SetInt("SSGraveyardEC", GraveyardManager.EnemyCount);
        if (GraveyardManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSGraveyardVanquished", 1);
        }
        if (GraveyardManager.NecroDeath1)
        {
            PlayerPrefs.SetInt("SSGraveyardNecroDeath1", 1);
        }

        // Grayrock's DoOnce and FireCrystal values are integers, all copied directly and none
        // cleared by the reset.
        PlayerPrefs.SetInt("SSGrayrockDoOnce", GrayrockManager.DoOnce);
        PlayerPrefs.SetInt("SSGrayrockEC", GrayrockManager.EnemyCount);
        PlayerPrefs.SetInt("SSGrayrockR1", GrayrockManager.RelicChance1);
        PlayerPrefs.SetInt("SSGrayrockR2", GrayrockManager.RelicChance2);
        PlayerPrefs.SetInt("SSGrayrockR3", GrayrockManager.RelicChance3);
        PlayerPrefs.SetInt("SSGrayrockR4", GrayrockManager.RelicChance4);
        PlayerPrefs.SetInt("SSGrayrockR5", GrayrockManager.RelicChance5);
        PlayerPrefs.SetInt("SSGrayrockFireCrystal1", GrayrockManager.FireCrystal1);
        PlayerPrefs.SetInt("SSGrayrockFireCrystal2", GrayrockManager.FireCrystal2);
        PlayerPrefs.SetInt("SSGrayrockFireCrystal3", GrayrockManager.FireCrystal3);
        PlayerPrefs.SetInt("SSGrayrockFireCrystal4", GrayrockManager.FireCrystal4);
        PlayerPrefs.SetInt("SSGrayrockFireCrystal5", GrayrockManager.FireCrystal5);

        // GYDungeon writes five RelicChance values and its count unconditionally, then three
        // flag-driven keys.
        PlayerPrefs.SetInt("SSGYDungeonR1", GYDungeonManager.RelicChance1);
        PlayerPrefs.SetInt("SSGYDungeonR2", GYDungeonManager.RelicChance2);
        PlayerPrefs.SetInt("SSGYDungeonR3", GYDungeonManager.RelicChance3);
        PlayerPrefs.SetInt("SSGYDungeonR4", GYDungeonManager.RelicChance4);
        PlayerPrefs.SetInt("SSGYDungeonR5", GYDungeonManager.RelicChance5);
        PlayerPrefs.SetInt("SSGYDungeonEC", GYDungeonManager.EnemyCount);
        if (GYDungeonManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSGYDungeonDoOnce", 1);
        }
        if (GYDungeonManager.NecroDeath)
        {
            PlayerPrefs.SetInt("SSGYDungeonNecroDeath", 1);
        }
        if (GYDungeonManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSGYDungeonVanquished", 1);
        }

        // Hinterlands' five enemy counters are always written; its Vanquished and portal flags are
        // written only when true.
        PlayerPrefs.SetInt("SSHinterlandsEC1", HinterlandsManager.EnemyCount1);
        PlayerPrefs.SetInt("SSHinterlandsEC2", HinterlandsManager.EnemyCount2);
        PlayerPrefs.SetInt("SSHinterlandsEC3", HinterlandsManager.EnemyCount3);
        PlayerPrefs.SetInt("SSHinterlandsEC4", HinterlandsManager.EnemyCount4);
        PlayerPrefs.SetInt("SSHinterlandsEC5", HinterlandsManager.EnemyCount5);
        if (HinterlandsManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSHinterlandsVanquished", 1);
        }
        if (HinterlandsManager.PortalGateEntered)
        {
            PlayerPrefs.SetInt("SSHinterlandsPortalGateEntered", 1);
        }
        PlayerPrefs.SetInt("SSHinterlandsEnemyHardCt1", HinterlandsManager.EnemyHardCt1);
        PlayerPrefs.SetInt("SSHinterlandsEnemyUHardCt1", HinterlandsManager.EnemyUHardCt1);

        // NekroGate has no flags; each of its values is copied directly.
        PlayerPrefs.SetInt("SSNekroGateECZombie", NekroGateManager.EnemyCountZombie);
        PlayerPrefs.SetInt("SSNekroGateECCreep", NekroGateManager.EnemyCountCreep);
        PlayerPrefs.SetInt("SSNekroGateECSkeleMelee", NekroGateManager.EnemyCountSkeleMelee);
        PlayerPrefs.SetInt("SSNekroGateECSkeleMagic", NekroGateManager.EnemyCountSkeleMagic);
        PlayerPrefs.SetInt("SSNekroGateEnemyHardCt1", NekroGateManager.EnemyHardCt1);
        PlayerPrefs.SetInt("SSNekroGateEnemyUHardCt1", NekroGateManager.EnemyUHardCt1);

        // NekroInner has three flag-driven keys, then nine RelicChance values and seven enemy
        // counters copied directly.
        if (NekroInnerManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSNekroInnerDoOnce", 1);
        }
        if (NekroInnerManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSNekroInnerVanquished", 1);
        }
        if (NekroInnerManager.NecroDeath)
        {
            PlayerPrefs.SetInt("SSNekroInnerNecroDeath", 1);
        }
        PlayerPrefs.SetInt("SSNekroInnerR1", NekroInnerManager.RelicChance1);
        PlayerPrefs.SetInt("SSNekroInnerR2", NekroInnerManager.RelicChance2);
        PlayerPrefs.SetInt("SSNekroInnerR3", NekroInnerManager.RelicChance3);
        PlayerPrefs.SetInt("SSNekroInnerR4", NekroInnerManager.RelicChance4);
        PlayerPrefs.SetInt("SSNekroInnerR5", NekroInnerManager.RelicChance5);
        PlayerPrefs.SetInt("SSNekroInnerR6", NekroInnerManager.RelicChance6);
        PlayerPrefs.SetInt("SSNekroInnerR7", NekroInnerManager.RelicChance7);
        PlayerPrefs.SetInt("SSNekroInnerR8", NekroInnerManager.RelicChance8);
        PlayerPrefs.SetInt("SSNekroInnerR9", NekroInnerManager.RelicChance9);
        PlayerPrefs.SetInt("SSNekroInnerECZombie", NekroInnerManager.EnemyCountZombie);
        PlayerPrefs.SetInt("SSNekroInnerECX", NekroInnerManager.EnemyCountX);
        PlayerPrefs.SetInt("SSNekroInnerECSkeleMelee", NekroInnerManager.EnemyCountSkeleMelee);
        PlayerPrefs.SetInt("SSNekroInnerECSkeleMagic", NekroInnerManager.EnemyCountSkeleMagic);
        PlayerPrefs.SetInt("SSNekroInnerECZombieIn", NekroInnerManager.EnemyCountZombieIn);
        PlayerPrefs.SetInt("SSNekroInnerECSkeleMeleeIn", NekroInnerManager.EnemyCountSkeleMeleeIn);
        PlayerPrefs.SetInt("SSNekroInnerECSkeleMagicIn", NekroInnerManager.EnemyCountSkeleMagicIn);
        PlayerPrefs.SetInt("SSNekroInnerEnemyHardCt1", NekroInnerManager.EnemyHardCt1);
        PlayerPrefs.SetInt("SSNekroInnerEnemyUHardCt1", NekroInnerManager.EnemyUHardCt1);

        // Of the NorthPlains counters, only EC1 to EC3 and ECP are zeroed by the reset. ECPost,
        // ECSK, the ECH keys, ECHXL and ECHXL2 are written here but keep old values after a lone
        // reset.
        PlayerPrefs.SetInt("SSNorthPlainsEC1", NorthPlainsManager.EnemyCount1);
        PlayerPrefs.SetInt("SSNorthPlainsEC2", NorthPlainsManager.EnemyCount2);
        PlayerPrefs.SetInt("SSNorthPlainsEC3", NorthPlainsManager.EnemyCount3);
        PlayerPrefs.SetInt("SSNorthPlainsECP", NorthPlainsManager.EnemyCountP);
        PlayerPrefs.SetInt("SSNorthPlainsECPost", NorthPlainsManager.EnemyCountPost);
        PlayerPrefs.SetInt("SSNorthPlainsECSK", NorthPlainsManager.EnemyCountSK);
        PlayerPrefs.SetInt("SSNorthPlainsECH1", NorthPlainsManager.EnemyCountH1);
        PlayerPrefs.SetInt("SSNorthPlainsECH2", NorthPlainsManager.EnemyCountH2);
        PlayerPrefs.SetInt("SSNorthPlainsECH3", NorthPlainsManager.EnemyCountH3);
        PlayerPrefs.SetInt("SSNorthPlainsECH4", NorthPlainsManager.EnemyCountH4);
        PlayerPrefs.SetInt("SSNorthPlainsECH5", NorthPlainsManager.EnemyCountH5);
        PlayerPrefs.SetInt("SSNorthPlainsECH6", NorthPlainsManager.EnemyCountH6);
        PlayerPrefs.SetInt("SSNorthPlainsECHXL", NorthPlainsManager.EnemyCountHXL);
        PlayerPrefs.SetInt("SSNorthPlainsECHXL2", NorthPlainsManager.EnemyCountHXL2);
        if (NorthPlainsManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSNorthPlainsVanquished", 1);
        }
        if (NorthPlainsManager.PortalGateEntered)
        {
            PlayerPrefs.SetInt("SSNorthPlainsPortalGateEntered", 1);
        }
        PlayerPrefs.SetInt("SSNorthPlainsEnemyHardCt1", NorthPlainsManager.EnemyHardCt1);
        PlayerPrefs.SetInt("SSNorthPlainsEnemyUHardCt1", NorthPlainsManager.EnemyUHardCt1);

        // NorthRoad follows the same pattern; ECPost is written here but has no reset entry.
        PlayerPrefs.SetInt("SSNorthRoadEC1", NorthRoadManager.EnemyCount1);
        PlayerPrefs.SetInt("SSNorthRoadEC2", NorthRoadManager.EnemyCount2);
        PlayerPrefs.SetInt("SSNorthRoadEC3", NorthRoadManager.EnemyCount3);
        PlayerPrefs.SetInt("SSNorthRoadECP", NorthRoadManager.EnemyCountP);
        PlayerPrefs.SetInt("SSNorthRoadECPost", NorthRoadManager.EnemyCountPost);
        if (NorthRoadManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSNorthRoadVanquished", 1);
        }
        if (NorthRoadManager.PortalGateEntered)
        {
            PlayerPrefs.SetInt("SSNorthRoadPortalGateEntered", 1);
        }
        if (NorthRoadManager.StormholdBackExit)
        {
            PlayerPrefs.SetInt("SSNorthRoadStormholdBackExit", 1);
        }
        PlayerPrefs.SetInt("SSNorthRoadEnemyHardCt1", NorthRoadManager.EnemyHardCt1);
        PlayerPrefs.SetInt("SSNorthRoadEnemyUHardCt1", NorthRoadManager.EnemyUHardCt1);

        // OldMineManager.DoOnce is an integer copied directly, yet the reset still zeroes
        // SSOldMineDoOnce.
        PlayerPrefs.SetInt("SSOldMineEC", OldMineManager.EnemyCount);
        PlayerPrefs.SetInt("SSOldMineDoOnce", OldMineManager.DoOnce);
        PlayerPrefs.SetInt("SSOldMineR1", OldMineManager.RelicChance1);
        PlayerPrefs.SetInt("SSOldMineR2", OldMineManager.RelicChance2);
        PlayerPrefs.SetInt("SSOldMineR3", OldMineManager.RelicChance3);
        PlayerPrefs.SetInt("SSOldMineR4", OldMineManager.RelicChance4);
        PlayerPrefs.SetInt("SSOldMineR5", OldMineManager.RelicChance5);

        // OldRoad's count is always written; its two flags are written only when true.
        PlayerPrefs.SetInt("SSOldRoadEC", OldRoadManager.EnemyCount);
        if (OldRoadManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSOldRoadVanquished", 1);
        }
        if (OldRoadManager.PortalGateEntered)
        {
            PlayerPrefs.SetInt("SSOldRoadPortalGateEntered", 1);
        }

        // PortalManager.DoTutorial is stored under SSPortalTutorial and is not part of the reset.
        PlayerPrefs.SetInt("SSPortalTutorial", PortalManager.DoTutorial);

        // RedMagicCave has three flag-driven keys, then RelicChance values and a count copied
        // directly.
        if (RedMagicCaveManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSRedMagicCaveDoOnce", 1);
        }
        if (RedMagicCaveManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSRedMagicCaveVanquished", 1);
        }
        if (RedMagicCaveManager.NecroDeath)
        {
            PlayerPrefs.SetInt("SSRedMagicCaveNecroDeath", 1);
        }
        PlayerPrefs.SetInt("SSRedMagicCaveR1", RedMagicCaveManager.RelicChance1);
        PlayerPrefs.SetInt("SSRedMagicCaveR2", RedMagicCaveManager.RelicChance2);
        PlayerPrefs.SetInt("SSRedMagicCaveR3", RedMagicCaveManager.RelicChance3);
        PlayerPrefs.SetInt("SSRedMagicCaveR4", RedMagicCaveManager.RelicChance4);
        PlayerPrefs.SetInt("SSRedMagicCaveR5", RedMagicCaveManager.RelicChance5);
        PlayerPrefs.SetInt("SSRedMagicCaveEC", RedMagicCaveManager.EnemyCount);

        PlayerPrefs.SetInt("SSRuinsECMummyW", RuinsManager.EnemyCountMummyW);
        PlayerPrefs.SetInt("SSRuinsECMummyB", RuinsManager.EnemyCountMummyB);
        PlayerPrefs.SetInt("SSRuinsECSkeleton", RuinsManager.EnemyCountSkeleton);
        PlayerPrefs.SetInt("SSRuinsR1", RuinsManager.RelicChance1);
        PlayerPrefs.SetInt("SSRuinsR2", RuinsManager.RelicChance2);
        PlayerPrefs.SetInt("SSRuinsR3", RuinsManager.RelicChance3);
        PlayerPrefs.SetInt("SSRuinsR4", RuinsManager.RelicChance4);
        PlayerPrefs.SetInt("SSRuinsR5", RuinsManager.RelicChance5);
        // The Ruins circle keys are flag-driven and depend on the zeroing in SoftResetEvent.
        if (RuinsManager.Circle1)
        {
            PlayerPrefs.SetInt("SSRuinsCircle1", 1);
        }
        if (RuinsManager.Circle2)
        {
            PlayerPrefs.SetInt("SSRuinsCircle2", 1);
        }
        if (RuinsManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSRuinsDoOnce", 1);   
        }
        if(RuinsManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSRuinsVanquished", 1);
        }
        if (RuinsManager.NecroDeath)
        {
            PlayerPrefs.SetInt("SSRuinsNecroDeath", 1);
        }
        // NecroDeath is the only value taken from SHKeepManager.
        if (SHKeepManager.NecroDeath)
        {
            PlayerPrefs.SetInt("SSSHKeepNecroDeath", 1);
        }

        // SkyCastle follows the same flags-then-values pattern as RedMagicCave.
        if (SkyCastleManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSSkyCastleDoOnce", 1);
        }
        if (SkyCastleManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSSkyCastleVanquished", 1);
        }
        if (SkyCastleManager.NecroDeath)
        {
            PlayerPrefs.SetInt("SSSkyCastleNecroDeath", 1);
        }
        PlayerPrefs.SetInt("SSSkyCastleR1", SkyCastleManager.RelicChance1);
        PlayerPrefs.SetInt("SSSkyCastleR2", SkyCastleManager.RelicChance2);
        PlayerPrefs.SetInt("SSSkyCastleR3", SkyCastleManager.RelicChance3);
        PlayerPrefs.SetInt("SSSkyCastleR4", SkyCastleManager.RelicChance4);
        PlayerPrefs.SetInt("SSSkyCastleR5", SkyCastleManager.RelicChance5);
        PlayerPrefs.SetInt("SSSkyCastleEC", SkyCastleManager.EnemyCount);

        // SnowSpire's three flags are flag-driven; its RelicChance, count and ECH values follow as
        // integers.
        if (SnowSpireManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSSnowSpireDoOnce", 1);
        }
        if(SnowSpireManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSSnowSpireVanquished", 1);
        }
        if(SnowSpireManager.NecroDeath)
        {
            PlayerPrefs.SetInt("SSSnowSpireNecroDeath", 1);
        }
        PlayerPrefs.SetInt("SSSnowSpireR1", SnowSpireManager.RelicChance1);
        PlayerPrefs.SetInt("SSSnowSpireR2", SnowSpireManager.RelicChance2);
        PlayerPrefs.SetInt("SSSnowSpireR3", SnowSpireManager.RelicChance3);
        PlayerPrefs.SetInt("SSSnowSpireR4", SnowSpireManager.RelicChance4);
        PlayerPrefs.SetInt("SSSnowSpireR5", SnowSpireManager.RelicChance5);
        PlayerPrefs.SetInt("SSSnowSpireEC", SnowSpireManager.EnemyCount);
        PlayerPrefs.SetInt("SSSnowSpireECH", SnowSpireManager.EnemyCountH);
        // The four MemoryShard read values are integers stored as SSSnowSpireMemory1 to
        // SSSnowSpireMemory4.
        PlayerPrefs.SetInt("SSSnowSpireMemory1", SnowSpireManager.MemoryShard1Read);
        PlayerPrefs.SetInt("SSSnowSpireMemory2", SnowSpireManager.MemoryShard2Read);
        PlayerPrefs.SetInt("SSSnowSpireMemory3", SnowSpireManager.MemoryShard3Read);
        PlayerPrefs.SetInt("SSSnowSpireMemory4", SnowSpireManager.MemoryShard4Read);

        // StonewoodPassManager.DoOnce is an integer and is copied like the rest of this area's
        // values.
        PlayerPrefs.SetInt("SSStonewoodPassDoOnce", StonewoodPassManager.DoOnce);
        PlayerPrefs.SetInt("SSStonewoodPassR1", StonewoodPassManager.RelicChance1);
        PlayerPrefs.SetInt("SSStonewoodPassR2", StonewoodPassManager.RelicChance2);
        PlayerPrefs.SetInt("SSStonewoodPassR3", StonewoodPassManager.RelicChance3);
        PlayerPrefs.SetInt("SSStonewoodPassR4", StonewoodPassManager.RelicChance4);
        PlayerPrefs.SetInt("SSStonewoodPassR5", StonewoodPassManager.RelicChance5);
        PlayerPrefs.SetInt("SSStonewoodPassR5", StonewoodPassManager.RelicChance5);
        PlayerPrefs.SetInt("SSStonewoodPassEC", StonewoodPassManager.EnemyCount);

        // Stormhold has two flag-driven keys, then eight RelicChance values and two enemy counts.
        if (StormholdManager.DoOnce)
        {
            PlayerPrefs.SetInt("SSStormholdDoOnce", 1);
        }
        if (StormholdManager.Vanquished)
        {
            PlayerPrefs.SetInt("SSStormholdVanquished", 1);
        }
        PlayerPrefs.SetInt("SSStormholdR1", StormholdManager.RelicChance1);
        PlayerPrefs.SetInt("SSStormholdR2", StormholdManager.RelicChance2);
        PlayerPrefs.SetInt("SSStormholdR3", StormholdManager.RelicChance3);
        PlayerPrefs.SetInt("SSStormholdR4", StormholdManager.RelicChance4);
        PlayerPrefs.SetInt("SSStormholdR5", StormholdManager.RelicChance5);
        PlayerPrefs.SetInt("SSStormholdR6", StormholdManager.RelicChance6);
        PlayerPrefs.SetInt("SSStormholdR7", StormholdManager.RelicChance7);
        PlayerPrefs.SetInt("SSStormholdR8", StormholdManager.RelicChance8);
        PlayerPrefs.SetInt("SSStormholdEC", StormholdManager.EnemyCount);
        PlayerPrefs.SetInt("SSStormholdECSewer", StormholdManager.EnemyCountSewer);

        // The CentralSpire chest values are integers written directly.
        PlayerPrefs.SetInt("SSCentralSpireChest", CentralSpireManager.CentralSpireChest);
        PlayerPrefs.SetInt("SSCentralSpireChest2", CentralSpireManager.CentralSpireChest2);
        PlayerPrefs.SetInt("SSCentralSpireChest2", CentralSpireManager.CentralSpireChest2);

        // Sundered's values, including its integer DoOnce and FireDragonDefeated, are all copied
        // directly.
        PlayerPrefs.SetInt("SSSunderedR1", SunderedManager.RelicChance1);
        PlayerPrefs.SetInt("SSSunderedR2", SunderedManager.RelicChance2);
        PlayerPrefs.SetInt("SSSunderedR3", SunderedManager.RelicChance3);
        PlayerPrefs.SetInt("SSSunderedR4", SunderedManager.RelicChance4);
        PlayerPrefs.SetInt("SSSunderedR5", SunderedManager.RelicChance5);
        PlayerPrefs.SetInt("SSSunderedEC", SunderedManager.EnemyCount);
        PlayerPrefs.SetInt("SSSunderedECM", SunderedManager.EnemyCountM);
        PlayerPrefs.SetInt("SSSunderedECH", SunderedManager.EnemyCountH);
        PlayerPrefs.SetInt("SSSunderedDoOnce", SunderedManager.DoOnce);
        PlayerPrefs.SetInt("SSSunderedFireDragon", SunderedManager.FireDragonDefeated);

        // UnderTown's values are all integers copied directly; none has a reset entry.
        PlayerPrefs.SetInt("SSUnderTownDoOnce", UnderTownManager.DoOnce);
        PlayerPrefs.SetInt("SSUnderTownEC", UnderTownManager.EnemyCount);
        PlayerPrefs.SetInt("SSUnderTownSkeletonKilled", UnderTownManager.SkeletonKilled);
        PlayerPrefs.SetInt("SSUnderTownR1", UnderTownManager.RelicChance1);
        PlayerPrefs.SetInt("SSUnderTownR2", UnderTownManager.RelicChance2);
        PlayerPrefs.SetInt("SSUnderTownR3", UnderTownManager.RelicChance3);
        PlayerPrefs.SetInt("SSUnderTownR4", UnderTownManager.RelicChance4);
        PlayerPrefs.SetInt("SSUnderTownR5", UnderTownManager.RelicChance5);

        // Story and quest progress come from DialogueManager.StoryPoint, QuestManager fields and
        // CandleQuest.CandleLitCount. All are integers copied directly.
        PlayerPrefs.SetInt("SSStoryPoint", DialogueManager.StoryPoint);
        PlayerPrefs.SetInt("SSMainQuest", QuestManager.MainQuest);
        PlayerPrefs.SetInt("SSFayMeadowsFarmQuest", QuestManager.FayMeadowsFarmQuest);
        PlayerPrefs.SetInt("SSFayMeadowsRedMagicQuest", QuestManager.FayMeadowsRedMagicQuest);
        PlayerPrefs.SetInt("SSBalthorQuest", QuestManager.BalthorQuest);
        PlayerPrefs.SetInt("SSAldrenQuest", QuestManager.AldrenQuest);
        PlayerPrefs.SetInt("SSTobiasQuest", QuestManager.TobiasQuest);
        PlayerPrefs.SetInt("SSDahkilQuest", QuestManager.DahkilQuest);
        PlayerPrefs.SetInt("SSMysanaQuest", QuestManager.MysanaQuest);
        PlayerPrefs.SetInt("SSJenQuest", QuestManager.JenQuest);
        PlayerPrefs.SetInt("SSAldEnd", QuestManager.AldEnd);
        PlayerPrefs.SetInt("SSSSQuest", QuestManager.SSQuest);
        PlayerPrefs.SetInt("SSSSCQuest", QuestManager.SSCQuest);
        PlayerPrefs.SetInt("SSDEQuest1", QuestManager.DarkElfQuest1);
        PlayerPrefs.SetInt("SSDEQuest2", QuestManager.DarkElfQuest2);
        // CandleQuest.CandleLitCount is stored under SSCandleQuest; it is the only key here taken
        // from CandleQuest.
        PlayerPrefs.SetInt("SSCandleQuest", CandleQuest.CandleLitCount);
        PlayerPrefs.SetInt("SSGLQuest", QuestManager.GLQuest);
        PlayerPrefs.SetInt("SSAlchQuest1", QuestManager.AlchQuest1);
        PlayerPrefs.SetInt("SSAlchQuest2", QuestManager.AlchQuest2);
        PlayerPrefs.SetInt("SSAlchQuest3", QuestManager.AlchQuest3);
        PlayerPrefs.SetInt("SSBookQuest", QuestManager.BookQuest);

        // Experience and core stats are integers copied every save. TotalExperience and WUPonLevel
        // have no reset entry.
        PlayerPrefs.SetInt("SSExperience", GlobalStats.Experience);
        PlayerPrefs.SetInt("SSTotalExperience", GlobalStats.TotalExperience);
        PlayerPrefs.SetInt("SSWUPonLevel", GlobalStats.WUPonLevel);
        PlayerPrefs.SetInt("SSLevel", GlobalStats.Level);
        PlayerPrefs.SetInt("SSLife", GlobalStats.Life);
        PlayerPrefs.SetInt("SSMana", GlobalStats.Mana);
        PlayerPrefs.SetInt("SSBaseDamage", GlobalStats.BaseDamage);
        PlayerPrefs.SetInt("SSMagicDamage", GlobalStats.MagicDamage);
        PlayerPrefs.SetInt("SSMeleeDefense", GlobalStats.MeleeDefense);
        PlayerPrefs.SetInt("SSMagicDefense", GlobalStats.MagicDefense);
        PlayerPrefs.SetInt("SSWeaponUpgradePoints", GlobalStats.WeaponUpgradePoints);
        PlayerPrefs.SetInt("SSWeaponRerollCurrent", GlobalStats.WeaponRerollCurrent);
        PlayerPrefs.SetInt("SSTheCurse", GlobalStats.TheCurse);
        // EvilMagicProtection is a bool among the integer stats and follows the
        // written-only-when-true rule.
        if (GlobalStats.EvilMagicProtection)
        { 
            PlayerPrefs.SetInt("SSEvilMagicProtection", 1);
        }
        PlayerPrefs.SetInt("SSKillCount", GlobalStats.KillCount);
        PlayerPrefs.SetInt("SSKnockbackBonus", GlobalStats.KnockbackBonus);
        // The mana-regen bonus is a float saved with SetFloat, matching the SetFloat in the reset.
        PlayerPrefs.SetFloat("SSManaRegenBonus", GlobalStats.ManaRegenBonus);
        PlayerPrefs.SetInt("SSArmorLife", GlobalStats.ArmorLife);
        PlayerPrefs.SetInt("SSArmorMana", GlobalStats.ArmorMana);
        PlayerPrefs.SetInt("SSArmorSpirit", GlobalStats.ArmorSpirit);
        PlayerPrefs.SetInt("SSArmorAttack", GlobalStats.ArmorAttack);
        PlayerPrefs.SetInt("SSArmorMagic", GlobalStats.ArmorMagic);
        PlayerPrefs.SetInt("SSArmorMeleeDef", GlobalStats.ArmorMeleeDef);
        PlayerPrefs.SetInt("SSArmorMagicDef", GlobalStats.ArmorMagicDef);
        PlayerPrefs.SetInt("SSArmorGhostWeapon", GlobalStats.ArmorGhostWeapon);
        // DefeatedDI, DragonBreathImmunity and GlobalHealth.SpecialEvent are flag-driven and rely
        // on the zeroing in SoftResetEvent.
        if (GlobalStats.DefeatedDI)
        {
            PlayerPrefs.SetInt("SSDefeatedDI", 1);
        }
        if(GlobalStats.DragonBreathImmunity)
        {
            PlayerPrefs.SetInt("SSDragonBreathImmunity", 1);
        }
        if(GlobalHealth.SpecialEvent)
        {
            PlayerPrefs.SetInt("SSGlobalHealthSpecialEvent", 1);
        }

        // WUP values are read from several area classes and copied directly. None of the SSWUP
        // keys are cleared by the reset.
        PlayerPrefs.SetInt("SSWUPRuins", RuinsManager.WUP1);
        PlayerPrefs.SetInt("SSWUPNorthPlains", NorthPlainsManager.WUP1);
        PlayerPrefs.SetInt("SSWUPNorthRoad1", NorthRoadManager.WUP1);
        PlayerPrefs.SetInt("SSWUPNorthRoad2", NorthRoadManager.WUP2);
        PlayerPrefs.SetInt("SSWUPForest", ForestManager.WUP1);
        PlayerPrefs.SetInt("SSWUPAshlands1", AshlandsManager.WUP1);
        PlayerPrefs.SetInt("SSWUPAshlands2", AshlandsManager.WUP2);
        PlayerPrefs.SetInt("SSWUPNekroInner1", NekroInnerManager.WUP1);
        PlayerPrefs.SetInt("SSWUPNekroInner2", NekroInnerManager.WUP2);
        PlayerPrefs.SetInt("SSWUPNekroInner3", NekroInnerManager.WUP3);
        PlayerPrefs.SetInt("SSWUPMoonshadow", MoonshadowManager.WUP1);
        PlayerPrefs.SetInt("SSWUPHinterlands", HinterlandsManager.WUP1);
        PlayerPrefs.SetInt("SSWUPSkyCastle", SkyCastleManager.WUP1);
        PlayerPrefs.SetInt("SSWUPVagre", VagreLowerManager.WUP1);
        PlayerPrefs.SetInt("SSWUPStormhold", StormholdManager.WUP1);
        // All writing is done by this point; the yield only ends the coroutine one frame later.
        yield return null;
    }
}
