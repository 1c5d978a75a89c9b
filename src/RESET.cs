/*
 * Restores the game's static state to new-game values when another script sets RESET.DoReset.
 * Update polls the flag once per frame, starts the ResetAll coroutine and clears the flag. Because
 * these fields are static, they keep their values across scene loads. Without this pass, a new run
 * would inherit the previous run's progress, inventory, quest stages and area counters. ResetAll
 * makes all its assignments before its single yield, so the whole reset happens within the frame
 * the flag is seen. A RESET component must be active in the current scene for the flag to be acted
 * on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RESET : MonoBehaviour
{

    /// <summary>
    /// Setting this several times before Update sees it still causes one reset, since the flag is
    /// cleared in the same frame it is read.
    /// </summary>
    public static bool DoReset;

    void Update()
    {
        if (DoReset)
        {
            // StartCoroutine runs ResetAll synchronously up to its yield, so every field is
            // already reset when the next line clears the flag.
            StartCoroutine(ResetAll());
            DoReset = false;
        }
    }
    /// <summary>
    /// Each group below writes the values for a fresh run. Most go to 0 or false, but several start
    /// elsewhere: health 1, MaxSpirit 100, equipped weapon 1, level 1, Life and Mana 50. A new
    /// field added to these classes therefore needs its own starting value here, not an assumed
    /// zero.
    /// </summary>
    IEnumerator ResetAll()
    {
        // MaxHealth and CurrentHealth both start at 1, equal to each other, rather than at 0.
        GlobalHealth.MaxHealth = 1;
        GlobalHealth.CurrentHealth = 1;
        GlobalHealth.PlayerDied = false;
        GlobalHealth.DoDamageMagicBall = false;
        GlobalHealth.DoDamageREDMagicBall = false;
        GlobalHealth.DoDamageEnemyFlame = false;
        GlobalHealth.DoSwingBoxDamage = false;
        GlobalHealth.DoDragonBreathDamage = false;
        SwingBoxScript.BoxCheck = false;
        DragonBreathScr.DBCheck = false;
        BoneDragonAI.BoneDragonKill = false;
        DIKillerScript.DIKillEvent = 0;
        WaterTrig.IsInWater = false;
        TalkToAncestorGhost.AncestorGift = false;
        // Cheat counters are zeroed, and CheatMenuOff is the one cheat-related value here that is
        // set to true.
        CheatMenuPanel.LoadCheatUse = 0;
        CheatMenuPanel.Level5Cheat = 0;
        CheatMenuPanel.WeaponRollCheat = 0;
        CheatMenuPanel.PotionsCheat = 0;
        PauseMenu1.CheatMenuOff = true;
        CharacterSelect.doOnce = false;
        UpgradeMenu.SoulStoneActive = false;
        // Weapon levels and ammo go to 0 while the maximum counts are left as they are. AxeShop
        // and BoltShop compute missing ammo as maximum minus count, so they would price a full
        // refill.
        FireCrossbow.CrossbowLevel = 0;
        FireCrossbow.BoltCount = 0;
        SwingWand.WandLevel = 0;
        SwingSword.GreatswordLevel = 0;
        ThrowAxe.AxeLevel = 0;
        ThrowAxe.AxeCount = 0;
        SwingPolearm.PolearmLevel = 0;
        GhostWeapons.GhostSwordLevel = 0;
        GhostWeapons.GhostFlameLevel = 0;
        GhostMagic.GhostMagicLevel = 0;
        GhostDaggers.GhostDaggerLevel = 0;
        GhostWeapons.GhostSpiritLevel = 0;
        // WeaponEquip starts at 1 rather than 0.
        WeaponSwap.WeaponEquip = 1;
        WeaponSwap.Attacking = false;
        WeaponSwap.Blocking = false;

        GlobalInventory.HerwigRelic = 0;
        GlobalInventory.AnamusRelic = 0;
        GlobalInventory.MysanaRelic = 0;
        GhostWeapons.ghostWeaponActive = false;
        GhostWeapons.summonSpiritGhosts = false;
        GhostDaggers.shootGhostDaggers = false;
        GhostMagic.shootGhostMagic = false;
        GhostWeapons.ghostWeaponActive = false;

        // Spirit restarts empty: CurrentSpirit 0 against a MaxSpirit of 100.
        SpiritBarManager.DoOnce = 0;
        SpiritBarManager.MaxSpirit = 100;
        SpiritBarManager.CurrentSpirit = 0;

        // Every weapon ownership flag is cleared. AxeShop and BoltShop read ThrowAxe and Crossbow
        // in their Start, so shops created after this reset stay closed until those flags are set
        // again.
        GlobalInventory.Crossbow = false;
        GlobalInventory.MagicStaff = false;
        GlobalInventory.GreatSword = false;
        GlobalInventory.ThrowAxe = false;
        GlobalInventory.PoleArm = false;
        GlobalInventory.GhostSwords = false;
        GlobalInventory.MagicBurst = false;
        GlobalInventory.GhostFlame = false;
        GlobalInventory.GhostSpirit = false;
        GlobalInventory.GhostDagger = false;

        // Potion counts are integers and start at 0.
        GlobalInventory.LifePotion = 0;
        GlobalInventory.ManaPotion = 0;
        GlobalInventory.RevivePotion = 0;

        // Quest items mix bool flags and integer counts; each literal must match the field's
        // declared type for this to compile.
        GlobalInventory.RelicSword = false;
        GlobalInventory.BoxofHerbs = false;
        GlobalInventory.DeadCat = false;
        GlobalInventory.AliveCat = false;
        GlobalInventory.EmptyBottle = false;
        GlobalInventory.FullBottle = false;
        GlobalInventory.FamilyNecklace = false;
        GlobalInventory.TavernKey = 0;
        GlobalInventory.QuestBook = 0;
        GlobalInventory.Rope = 0;
        GlobalInventory.AlchMushroom = 0;
        GlobalInventory.AlchHerb = 0;
        GlobalInventory.AlchFlower = 0;
        GlobalInventory.IceStaff = false;
        GlobalInventory.MemoryShard = false;

        GhostWeaponShop.genWeapon = 0;
        WeaponShop.genWeapon = 0;

        // These two swim-effect flags start true, while WaterTrig.IsInWater above starts false.
        SwimEffectScript.FlipSwimEffectOff = true;
        SwimEffectScript.FlipOff = true;

        // Area managers follow. The same member name can differ in type between classes:
        // AbandonedCityManager.DoOnce takes 0, while AshlandsManager.DoOnce takes false. A line
        // copied to another manager therefore needs its type checked.
        AbandonedCityManager.DoOnce = 0;
        AbandonedCityManager.EnemyCountZombie = 0;
        AbandonedCityManager.EnemyCountCreep = 0;
        AbandonedCityManager.EnemyCountSkeleMelee = 0;
        AbandonedCityManager.EnemyCountSkeleMagic = 0;
        AbandonedCityManager.EnemyCountH = 0; 
        AbandonedCityManager.EnemyHardCt1 = 0;
        AbandonedCityManager.EnemyUHardCt1 = 0;
        AbandonedCityManager.UndeadMageX = 0;

        AshlandsManager.DoOnce = false;
        AshlandsManager.PortalGateEntered = false;
        AshlandsManager.EnemyCountZombie = 0;
        AshlandsManager.EnemyCountCreep = 0;
        AshlandsManager.EnemyCountSkeleMelee = 0;
        AshlandsManager.EnemyCountSkeleMagic = 0;
        AshlandsManager.EnemyCountH = 0;
        AshlandsManager.EnemyHardCt1 = 0;
        AshlandsManager.EnemyUHardCt1 = 0;

        BeachCaveManager.DoOnce = false;
        BeachCaveManager.EnemyCount = 0;

        CanyonManager.DoOnce = false;

        // Chest markers are integers reset to 0.
        CentralSpireManager.CentralSpireChest = 0;
        CentralSpireManager.CentralSpireChest2 = 0;

        CryptsManager.DoOnce = false;
        CryptsManager.PortalGateEntered = false;

        DITowerManager.NecroMonster = false;
        DITowerManager.EnemyHardCt1 = 0;
        DITowerManager.EnemyUHardCt1 = 0;
        DITowerManager.EnemyCountD = 0;
        DITowerManager.LeverPulled = 0;

        DIUpperTowerManager.DoorOpen = false;

        FairyDungeonManager.EnemyCount = 0;
        FairyDungeonManager.DoOnce = false;
        FairyDungeonManager.MonsterDeath = false;

        FayMeadowsManager.PortalGateEntered = false;

        ForestManager.DoOnce = false;
        ForestManager.Vanquished = false;
        ForestManager.PortalGateEntered = false;
        ForestManager.EnemyCountSkMelee = 0;
        ForestManager.EnemyCountSkMagic = 0;
        ForestManager.EnemyCountCreep = 0;
        ForestManager.EnemyHardCt1 = 0;
        ForestManager.EnemyUHardCt1 = 0;

        FrostCaveManager.DoOnce = false;
        FrostCaveManager.EnemyCount = 0;

        FrozenNorthManager.EnemyCount = 0;
        FrozenNorthManager.WestSpireChest = 0;
        FrozenNorthManager.IceDragonDefeated = 0;

        GraveyardManager.EnemyCount = 0;
        GraveyardManager.DoOnce = 0;
        GraveyardManager.Vanquished = false;
        GraveyardManager.NecroDeath1 = false;

        GrayrockManager.DoOnce = 0;
        GrayrockManager.EnemyCount = 0;
        GrayrockManager.FireCrystal1 = 0;
        GrayrockManager.FireCrystal2 = 0;
        GrayrockManager.FireCrystal3 = 0;
        GrayrockManager.FireCrystal4 = 0;
        GrayrockManager.FireCrystal5 = 0;

        GYDungeonManager.EnemyCount = 0;
        GYDungeonManager.DoOnce = false;
        GYDungeonManager.NecroDeath = false;
        GYDungeonManager.Vanquished = false;

        HinterlandsManager.EnemyCount1 = 0;
        HinterlandsManager.EnemyCount2 = 0;
        HinterlandsManager.EnemyCount3 = 0;
        HinterlandsManager.EnemyCount4 = 0;
        HinterlandsManager.EnemyCount5 = 0;
        HinterlandsManager.Vanquished = false;
        HinterlandsManager.PortalGateEntered = false;
        HinterlandsManager.EnemyHardCt1 = 0;
        HinterlandsManager.EnemyUHardCt1 = 0;

        NekroGateManager.EnemyCountZombie = 0;
        NekroGateManager.EnemyCountCreep = 0;
        NekroGateManager.EnemyCountSkeleMelee = 0;
        NekroGateManager.EnemyCountSkeleMagic = 0;
        NekroGateManager.EnemyHardCt1 = 0;
        NekroGateManager.EnemyUHardCt1 = 0;

        NekroInnerManager.DoOnce = false;
        NekroInnerManager.Vanquished = false;
        NekroInnerManager.NecroDeath = false;
        NekroInnerManager.EnemyCountZombie = 0;
        NekroInnerManager.EnemyCountX = 0;
        NekroInnerManager.EnemyCountSkeleMelee = 0;
        NekroInnerManager.EnemyCountSkeleMagic = 0;
        NekroInnerManager.EnemyCountZombieIn = 0;
        NekroInnerManager.EnemyCountSkeleMeleeIn = 0;
        NekroInnerManager.EnemyCountSkeleMagicIn = 0;
        NekroInnerManager.EnemyHardCt1 = 0;
        NekroInnerManager.EnemyUHardCt1 = 0;

        // NorthPlainsManager has the most counters in this list. A counter added to any manager is
        // reset only if a matching line is added here.
        NorthPlainsManager.EnemyCount1 = 0;
        NorthPlainsManager.EnemyCount2 = 0;
        NorthPlainsManager.EnemyCount3 = 0;
        NorthPlainsManager.EnemyCountP = 0;
        NorthPlainsManager.EnemyCountPost = 0;
        NorthPlainsManager.EnemyCountSK = 0;
        NorthPlainsManager.Vanquished = false;
        NorthPlainsManager.PortalGateEntered = false;
        NorthPlainsManager.EnemyHardCt1 = 0;
        NorthPlainsManager.EnemyUHardCt1 = 0;
        NorthPlainsManager.EnemyCountH1 = 0;
        NorthPlainsManager.EnemyCountH2 = 0;
        NorthPlainsManager.EnemyCountH3 = 0;
        NorthPlainsManager.EnemyCountH4 = 0;
        NorthPlainsManager.EnemyCountH5 = 0;
        NorthPlainsManager.EnemyCountH6 = 0;
        NorthPlainsManager.EnemyCountHXL = 0;
        NorthPlainsManager.EnemyCountHXL2 = 0;

        NorthRoadManager.EnemyCount1 = 0;
        NorthRoadManager.EnemyCount2 = 0;
        NorthRoadManager.EnemyCount3 = 0;
        NorthRoadManager.EnemyCountP = 0;
        NorthRoadManager.EnemyCountPost = 0;
        NorthRoadManager.Vanquished = false;
        NorthRoadManager.PortalGateEntered = false;
        NorthRoadManager.StormholdBackExit = false;
        NorthRoadManager.EnemyHardCt1 = 0;
        NorthRoadManager.EnemyUHardCt1 = 0;

        OldMineManager.EnemyCount = 0;
        OldMineManager.DoOnce = 0;

        OldRoadManager.EnemyCount = 0;
        OldRoadManager.Vanquished = false;
        OldRoadManager.PortalGateEntered = false;

        PortalManager.InsidePortal = false;
        PortalManager.DoTutorial = 0;

        RedMagicCaveManager.DoOnce = false;
        RedMagicCaveManager.Vanquished = false;
        RedMagicCaveManager.NecroDeath = false;
        RedMagicCaveManager.EnemyCount = 0;

        RuinsManager.EnemyCountMummyW = 0;
        RuinsManager.EnemyCountMummyB = 0;
        RuinsManager.EnemyCountSkeleton = 0;
        RuinsManager.Circle1 = false;
        RuinsManager.Circle2 = false;
        RuinsManager.DoOnce = false;
        RuinsManager.Vanquished = false;
        RuinsManager.NecroDeath = false;

        SHKeepManager.NecroDeath = false;

        SkyCastleManager.DoOnce = false;
        SkyCastleManager.Vanquished = false;
        SkyCastleManager.NecroDeath = false;
        SkyCastleManager.EnemyCount = 0;

        SnowSpireManager.DoOnce = false;
        SnowSpireManager.Vanquished = false;
        SnowSpireManager.NecroDeath = false;
        SnowSpireManager.EnemyCount = 0;
        SnowSpireManager.EnemyCountH = 0;
        // Memory shard read markers are integers, separate from GlobalInventory.MemoryShard, which
        // is cleared above.
        SnowSpireManager.MemoryShard1Read = 0;
        SnowSpireManager.MemoryShard2Read = 0;
        SnowSpireManager.MemoryShard3Read = 0;
        SnowSpireManager.MemoryShard4Read = 0;

        StonewoodPassManager.DoOnce = 0;
        StonewoodPassManager.EnemyCount = 0;

        StormholdManager.DoOnce = false;
        StormholdManager.Vanquished = false;
        StormholdManager.EnemyCount = 0;
        StormholdManager.EnemyCountSewer = 0;

        SunderedManager.EnemyCount = 0;
        SunderedManager.EnemyCountM = 0;
        SunderedManager.EnemyCountH = 0;
        SunderedManager.FireDragonDefeated = 0;
        SunderedManager.DoOnce = 0;

        UnderTownManager.DoOnce = 0;
        UnderTownManager.EnemyCount = 0;
        UnderTownManager.SkeletonKilled = 0;

        // MusicMenu flags and its trigger counter go back to their unset values.
        MusicMenu.doOnce = false;
        MusicMenu.SHBoss = false;
        MusicMenu.BeatTheGame = false;
        MusicMenu.DoMusicTrigger = 0;

        // Dialogue and quest progress counters restart at 0. CandleQuest.CandleLitCount sits among
        // the quest stages and is reset with them.
        DialogueManager.StoryPoint = 0;

        QuestManager.MainQuest = 0;
        QuestManager.FayMeadowsFarmQuest = 0;
        QuestManager.FayMeadowsRedMagicQuest = 0;
        QuestManager.BalthorQuest = 0;
        QuestManager.AldrenQuest = 0;
        QuestManager.TobiasQuest = 0;
        QuestManager.DahkilQuest = 0;
        QuestManager.MysanaQuest = 0;
        QuestManager.JenQuest = 0;
        QuestManager.AldEnd = 0;
        QuestManager.SSQuest = 0;
        QuestManager.SSCQuest = 0;
        QuestManager.DarkElfQuest1 = 0;
        QuestManager.DarkElfQuest2 = 0;
        CandleQuest.CandleLitCount = 0;
        QuestManager.GLQuest = 0;
        QuestManager.AlchQuest1 = 0;
        QuestManager.AlchQuest2 = 0;
        QuestManager.AlchQuest3 = 0;
        QuestManager.BookQuest = 0;

        // Stats restart at level 1 with 0 of 100 experience, 3 for WUPonLevel, Life and Mana at 50
        // and both damage values at 1. Every armor value and unlock flag goes back to 0 or false.
        GlobalStats.Experience = 0;
        GlobalStats.TotalExperience = 100;
        GlobalStats.WUPonLevel = 3;
        GlobalStats.Level = 1;
        GlobalStats.Life = 50;
        GlobalStats.Mana = 50;
        GlobalStats.BaseDamage = 1;
        GlobalStats.MagicDamage = 1;
        GlobalStats.WeaponUpgradePoints = 0;
        GlobalStats.TheCurse = 0;
        GlobalStats.EvilMagicProtection = false;
        GlobalStats.DefeatedDI = false;
        GlobalStats.KnockbackBonus = 0;
        GlobalStats.ManaRegenBonus = 0;
        GlobalStats.ArmorLife = 0;
        GlobalStats.ArmorMana = 0;
        GlobalStats.ArmorSpirit = 0;
        GlobalStats.ArmorAttack = 0;
        GlobalStats.ArmorMagic = 0;
        GlobalStats.ArmorMeleeDef = 0;
        GlobalStats.ArmorMagicDef = 0;
        GlobalStats.ArmorGhostWeapon = 0;
        GlobalStats.DragonBreathImmunity = false;

        GlobalHealth.SpecialEvent = false;

        BalthorBattleAI.IsAlert = false;
        AldSkeletonWarrior1AI.SkeletonActivate = 0;
        AldSkeletonWarrior2AI.SkeletonActivate = 0;

        TalkToMatriarch.DoExpPackage = 0;

        // Menu-active flags are cleared, so no pause, weapon-find or journal menu counts as open
        // at the start of the run.
        PauseMenu1.PauseMenuActive = false;
        PauseMenu1.WeaponUpgradeOnLevelup = false;
        PauseMenu1.WeaponUpgradeSwitch = 0;
        WeaponFindManager.InWeaponFind = false;
        UpgradeMenu.SoulStoneActive = false;
        JournalMenu.JournalMenuActive = false;

        // Each listed manager's WUP fields go to 0; MoonshadowManager and VagreLowerManager appear
        // only in this group.
        RuinsManager.WUP1 = 0;
        NorthPlainsManager.WUP1 = 0;
        NorthRoadManager.WUP1 = 0;
        NorthRoadManager.WUP2 = 0;
        ForestManager.WUP1 = 0;
        AshlandsManager.WUP1 = 0;
        AshlandsManager.WUP2 = 0;
        NekroInnerManager.WUP1 = 0;
        NekroInnerManager.WUP2 = 0;
        NekroInnerManager.WUP3 = 0;
        MoonshadowManager.WUP1 = 0;
        HinterlandsManager.WUP1 = 0;
        SkyCastleManager.WUP1 = 0;
        VagreLowerManager.WUP1 = 0;
        StormholdManager.WUP1 = 0;

        // The coroutine's only yield comes after every assignment, so it ends one frame later with
        // nothing left to run.
        yield return null;
    }
}
