/*
 * Adds per-chest amounts set in the Inspector to static counters on the area manager classes when
 * the component starts. Each public int pairs with one static field by area and index, and Start
 * applies every pair in a single pass, so one component can feed any number of chests across all
 * areas. Because it adds rather than assigns, the effect stacks: each instance that starts adds
 * its values again. The totals stay in the static fields unless other code resets them. Nothing is
 * removed when the component is disabled or destroyed, fields left at zero add nothing, and
 * negative values subtract.
 */
using UnityEngine;
using MalbersAnimations;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RelicOpenChest : MonoBehaviour
{
    /// <summary>
    /// Every field defaults to 0, so only fields given a value in the Inspector change a counter.
    /// </summary>
    public int GYDungeonRelicChest1;
    public int GYDungeonRelicChest2;
    public int GYDungeonRelicChest3;
    public int GYDungeonRelicChest4;
    public int GYDungeonRelicChest5;
    public int RuinsRelicChest1;
    public int RuinsRelicChest2;
    public int RuinsRelicChest3;
    public int RuinsRelicChest4;
    public int RuinsRelicChest5;
    public int SkyCastleRelicChest1;
    public int SkyCastleRelicChest2;
    public int SkyCastleRelicChest3;
    public int SkyCastleRelicChest4;
    public int SkyCastleRelicChest5;
    /// <summary>
    /// The beach cave has three chests, so BeachCaveManager's counters past RelicChance3 are not
    /// touched here.
    /// </summary>
    public int BeachCaveRelicChest1;
    public int BeachCaveRelicChest2;
    public int BeachCaveRelicChest3;
    public int StormholdRelicChest1;
    public int StormholdRelicChest2;
    public int StormholdRelicChest3;
    public int StormholdRelicChest4;
    public int StormholdRelicChest5;
    public int StormholdRelicChest6;
    public int StormholdRelicChest7;
    public int StormholdRelicChest8;
    public int FairyDungeonRelicChest1;
    public int FairyDungeonRelicChest2;
    public int FairyDungeonRelicChest3;
    public int ForestRelicChest1;
    public int ForestRelicChest2;
    public int ForestRelicChest3;
    public int ForestRelicChest4;
    public int ForestRelicChest5;
    /// <summary>
    /// Canyon and Ashlands each feed only two counters.
    /// </summary>
    public int CanyonRelicChest1;
    public int CanyonRelicChest2;
    /// <summary>
    /// The Ashlands and RedMagic fields drop the word Relic but still feed RelicChance fields;
    /// RedMagic goes to RedMagicCaveManager.
    /// </summary>
    public int AshlandsChest1;
    public int AshlandsChest2;
    public int RedMagicChest1;
    public int RedMagicChest2;
    public int RedMagicChest3;
    public int RedMagicChest4;
    public int RedMagicChest5;
    /// <summary>
    /// The nine Nekro fields, the largest group, all go to NekroInnerManager.
    /// </summary>
    public int NekroChest1;
    public int NekroChest2;
    public int NekroChest3;
    public int NekroChest4;
    public int NekroChest5;
    public int NekroChest6;
    public int NekroChest7;
    public int NekroChest8;
    public int NekroChest9;
    /// <summary>
    /// The single crypt field feeds CryptsManager.RelicChance1.
    /// </summary>
    public int CryptChest1;
    /// <summary>
    /// Snow spire chests go to SnowSpireManager, the same class whose MemoryShard3Read and
    /// MemoryShard4Read the memory shard scripts set.
    /// </summary>
    public int SnowSpiresChest1;
    public int SnowSpiresChest2;
    public int SnowSpiresChest3;
    public int SnowSpiresChest4;
    public int SnowSpiresChest5;
    /// <summary>
    /// Frost cave fields go to FrostCaveManager, separate from the snow spire counters.
    /// </summary>
    public int FrostCaveChest1;
    public int FrostCaveChest2;
    public int FrostCaveChest3;
    public int FrostCaveChest4;
    public int FrostCaveChest5;
    /// <summary>
    /// These two skip the RelicChance naming and add to CentralSpireManager fields of the same
    /// names.
    /// </summary>
    public int CentralSpireChest;
    public int CentralSpireChest2;
    /// <summary>
    /// Stonepass fields feed StonewoodPassManager.
    /// </summary>
    public int StonepassChest1;
    public int StonepassChest2;
    public int StonepassChest3;
    public int StonepassChest4;
    public int StonepassChest5;
    public int GrayrockChest1;
    public int GrayrockChest2;
    public int GrayrockChest3;
    public int GrayrockChest4;
    public int GrayrockChest5;
    public int OldMineChest1;
    public int OldMineChest2;
    public int OldMineChest3;
    public int OldMineChest4;
    public int OldMineChest5;
    /// <summary>
    /// WestSpireChest adds to FrozenNorthManager.WestSpireChest and DITowerChest to
    /// DITowerManager.DITowerRelicChest.
    /// </summary>
    public int WestSpireChest;
    public int DITowerChest;
    /// <summary>
    /// Sundered, UnderTown and AbandonedCity each have five chests, mapped by index to RelicChance1
    /// to RelicChance5.
    /// </summary>
    public int SunderedChest1;
    public int SunderedChest2;
    public int SunderedChest3;
    public int SunderedChest4;
    public int SunderedChest5;
    public int UnderTownChest1;
    public int UnderTownChest2;
    public int UnderTownChest3;
    public int UnderTownChest4;
    public int UnderTownChest5;
    public int AbandonedCityChest1;
    public int AbandonedCityChest2;
    public int AbandonedCityChest3;
    public int AbandonedCityChest4;
    public int AbandonedCityChest5;

    /// <summary>
    /// Start runs once per component, and only if the component is enabled; one that is never
    /// enabled adds nothing. For example, with ForestRelicChest2 = 1 and ForestManager.RelicChance2
    /// at 0, one instance leaves it at 1. A second enabled instance with the same value, or a
    /// reload of the scene with nothing resetting the counter, makes it 2. Managers that read the
    /// counters in their own Start may or may not see these additions, depending on script order.
    /// </summary>
    void Start()
    {
        // Each line targets a different field, so the order of the lines does not change the
        // totals.
        GYDungeonManager.RelicChance1 += GYDungeonRelicChest1;
        GYDungeonManager.RelicChance2 += GYDungeonRelicChest2;
        GYDungeonManager.RelicChance3 += GYDungeonRelicChest3;
        GYDungeonManager.RelicChance4 += GYDungeonRelicChest4;
        GYDungeonManager.RelicChance5 += GYDungeonRelicChest5;
        RuinsManager.RelicChance1 += RuinsRelicChest1;
        RuinsManager.RelicChance2 += RuinsRelicChest2;
        RuinsManager.RelicChance3 += RuinsRelicChest3;
        RuinsManager.RelicChance4 += RuinsRelicChest4;
        RuinsManager.RelicChance5 += RuinsRelicChest5;
        SkyCastleManager.RelicChance1 += SkyCastleRelicChest1;
        SkyCastleManager.RelicChance2 += SkyCastleRelicChest2;
        SkyCastleManager.RelicChance3 += SkyCastleRelicChest3;
        SkyCastleManager.RelicChance4 += SkyCastleRelicChest4;
        SkyCastleManager.RelicChance5 += SkyCastleRelicChest5;
        BeachCaveManager.RelicChance1 += BeachCaveRelicChest1;
        BeachCaveManager.RelicChance2 += BeachCaveRelicChest2;
        BeachCaveManager.RelicChance3 += BeachCaveRelicChest3;
        StormholdManager.RelicChance1 += StormholdRelicChest1;
        StormholdManager.RelicChance2 += StormholdRelicChest2;
        StormholdManager.RelicChance3 += StormholdRelicChest3;
        StormholdManager.RelicChance4 += StormholdRelicChest4;
        StormholdManager.RelicChance5 += StormholdRelicChest5;
        StormholdManager.RelicChance6 += StormholdRelicChest6;
        StormholdManager.RelicChance7 += StormholdRelicChest7;
        StormholdManager.RelicChance8 += StormholdRelicChest8;
        FairyDungeonManager.RelicChance1 += FairyDungeonRelicChest1;
        FairyDungeonManager.RelicChance2 += FairyDungeonRelicChest2;
        FairyDungeonManager.RelicChance3 += FairyDungeonRelicChest3;
        ForestManager.RelicChance1 += ForestRelicChest1;
        ForestManager.RelicChance2 += ForestRelicChest2;
        ForestManager.RelicChance3 += ForestRelicChest3;
        ForestManager.RelicChance4 += ForestRelicChest4;
        ForestManager.RelicChance5 += ForestRelicChest5;
        CanyonManager.RelicChance1 += CanyonRelicChest1;
        CanyonManager.RelicChance2 += CanyonRelicChest2;
        AshlandsManager.RelicChance1 += AshlandsChest1;
        AshlandsManager.RelicChance2 += AshlandsChest2;
        RedMagicCaveManager.RelicChance1 += RedMagicChest1;
        RedMagicCaveManager.RelicChance2 += RedMagicChest2;
        RedMagicCaveManager.RelicChance3 += RedMagicChest3;
        RedMagicCaveManager.RelicChance4 += RedMagicChest4;
        RedMagicCaveManager.RelicChance5 += RedMagicChest5;
        NekroInnerManager.RelicChance1 += NekroChest1;
        NekroInnerManager.RelicChance2 += NekroChest2;
        NekroInnerManager.RelicChance3 += NekroChest3;
        NekroInnerManager.RelicChance4 += NekroChest4;
        NekroInnerManager.RelicChance5 += NekroChest5;
        NekroInnerManager.RelicChance6 += NekroChest6;
        NekroInnerManager.RelicChance7 += NekroChest7;
        NekroInnerManager.RelicChance8 += NekroChest8;
        NekroInnerManager.RelicChance9 += NekroChest9;
        CryptsManager.RelicChance1 += CryptChest1;
        SnowSpireManager.RelicChance1 += SnowSpiresChest1;
        SnowSpireManager.RelicChance2 += SnowSpiresChest2;
        SnowSpireManager.RelicChance3 += SnowSpiresChest3;
        SnowSpireManager.RelicChance4 += SnowSpiresChest4;
        SnowSpireManager.RelicChance5 += SnowSpiresChest5;
        FrostCaveManager.RelicChance1 += FrostCaveChest1;
        FrostCaveManager.RelicChance2 += FrostCaveChest2;
        FrostCaveManager.RelicChance3 += FrostCaveChest3;
        FrostCaveManager.RelicChance4 += FrostCaveChest4;
        FrostCaveManager.RelicChance5 += FrostCaveChest5;
        CentralSpireManager.CentralSpireChest += CentralSpireChest;
        CentralSpireManager.CentralSpireChest2 += CentralSpireChest2;
        StonewoodPassManager.RelicChance1 += StonepassChest1;
        StonewoodPassManager.RelicChance2 += StonepassChest2;
        StonewoodPassManager.RelicChance3 += StonepassChest3;
        StonewoodPassManager.RelicChance4 += StonepassChest4;
        StonewoodPassManager.RelicChance5 += StonepassChest5;
        GrayrockManager.RelicChance1 += GrayrockChest1;
        GrayrockManager.RelicChance2 += GrayrockChest2;
        GrayrockManager.RelicChance3 += GrayrockChest3;
        GrayrockManager.RelicChance4 += GrayrockChest4;
        GrayrockManager.RelicChance5 += GrayrockChest5;
        OldMineManager.RelicChance1 += OldMineChest1;
        OldMineManager.RelicChance2 += OldMineChest2;
        OldMineManager.RelicChance3 += OldMineChest3;
        OldMineManager.RelicChance4 += OldMineChest4;
        OldMineManager.RelicChance5 += OldMineChest5;
        FrozenNorthManager.WestSpireChest += WestSpireChest;
        DITowerManager.DITowerRelicChest += DITowerChest;
        SunderedManager.RelicChance1 += SunderedChest1;
        SunderedManager.RelicChance2 += SunderedChest2;
        SunderedManager.RelicChance3 += SunderedChest3;
        SunderedManager.RelicChance4 += SunderedChest4;
        SunderedManager.RelicChance5 += SunderedChest5;
        UnderTownManager.RelicChance1 += UnderTownChest1;
        UnderTownManager.RelicChance2 += UnderTownChest2;
        UnderTownManager.RelicChance3 += UnderTownChest3;
        UnderTownManager.RelicChance4 += UnderTownChest4;
        UnderTownManager.RelicChance5 += UnderTownChest5;
        AbandonedCityManager.RelicChance1 += AbandonedCityChest1;
        AbandonedCityManager.RelicChance2 += AbandonedCityChest2;
        AbandonedCityManager.RelicChance3 += AbandonedCityChest3;
        AbandonedCityManager.RelicChance4 += AbandonedCityChest4;
        AbandonedCityManager.RelicChance5 += AbandonedCityChest5;
    }
}
