/*
 * Restores saved progress from Unity's PlayerPrefs into the game's shared static state when this
 * component starts. Start reads each key once with PlayerPrefs.GetInt and keeps the raw value in a
 * matching field. It then either copies the integer straight across (souls, deaths, difficulty,
 * perk levels, shard and key counts) or treats a value of exactly 1 as a flag and turns on the
 * matching bool in GlobalStats, GlobalInventory or TeleportMenu. Relic bonuses are rebuilt from
 * scratch: RelicLife and RelicMana are zeroed, then each owned gold or silver relic adds 2.
 * Integer values overwrite what the statics held, but flags are only ever set to true here, never
 * cleared, and nothing in this class writes back to PlayerPrefs.
 */
using UnityEngine;

public class LOADMANAGER : MonoBehaviour
{
    /// <summary>
    /// Scratch copy of the saved souls count. Like every field in this class, it is assigned only
    /// in Start and used only to carry the value from PlayerPrefs into the shared statics.
    /// </summary>
    int loadSouls;

    /// <summary>
    /// Raw values for difficulty and completion state. DifficultyLvl is copied as an integer, while
    /// the other four are tested as flags where only an exact 1 counts.
    /// </summary>
    int LoadDifficultyLvl;
    int LoadEasyMode;
    int LoadBeatGameNormal;
    int LoadBeatGameHard;
    int LoadBeatGameUltraHard;

    /// <summary>
    /// Raw unlock values read in Start; a value of exactly 1 turns on the GlobalStats unlock flag
    /// of the same name, and any other value leaves that flag as it was.
    /// </summary>
    int LoadUnlockBalthor;
    int LoadUnlockAnamus;
    int LoadUnlockAldren;
    int LoadUnlockDahkil;
    int LoadUnlockMysana;
    int LoadUnlockKortakosh;
    int LoadUnlockDalrevio;
    int LoadUnlockTobias;

    /// <summary>
    /// Raw perk upgrade levels. Unlike the flags, these are plain integers copied unchanged into
    /// GlobalStats, so a key that was never saved gives level 0.
    /// </summary>
    int loadPLife;
    int loadPMana;
    int loadPLifePotion;
    int loadPManaPotion;
    int loadPMagicSword;
    int loadPMeleeDef;
    int loadPMagicDef;
    int loadPReroll;
    int loadPSoulFind;
    int loadPItemFind;

    /// <summary>
    /// Raw ownership values for the fifty gold relics, read from keys SaveRelicG1 through
    /// SaveRelicG50; a 1 marks the relic owned and adds 2 to RelicLife.
    /// </summary>
    int LoadRelicG1;
    int LoadRelicG2;
    int LoadRelicG3;
    int LoadRelicG4;
    int LoadRelicG5;
    int LoadRelicG6;
    int LoadRelicG7;
    int LoadRelicG8;
    int LoadRelicG9;
    int LoadRelicG10;
    int LoadRelicG11;
    int LoadRelicG12;
    int LoadRelicG13;
    int LoadRelicG14;
    int LoadRelicG15;
    int LoadRelicG16;
    int LoadRelicG17;
    int LoadRelicG18;
    int LoadRelicG19;
    int LoadRelicG20;
    int LoadRelicG21;
    int LoadRelicG22;
    int LoadRelicG23;
    int LoadRelicG24;
    int LoadRelicG25;
    int LoadRelicG26;
    int LoadRelicG27;
    int LoadRelicG28;
    int LoadRelicG29;
    int LoadRelicG30;
    int LoadRelicG31;
    int LoadRelicG32;
    int LoadRelicG33;
    int LoadRelicG34;
    int LoadRelicG35;
    int LoadRelicG36;
    int LoadRelicG37;
    int LoadRelicG38;
    int LoadRelicG39;
    int LoadRelicG40;
    int LoadRelicG41;
    int LoadRelicG42;
    int LoadRelicG43;
    int LoadRelicG44;
    int LoadRelicG45;
    int LoadRelicG46;
    int LoadRelicG47;
    int LoadRelicG48;
    int LoadRelicG49;
    int LoadRelicG50;

    /// <summary>
    /// Raw ownership values for the fifty silver relics, read from keys SaveRelicS1 through
    /// SaveRelicS50; a 1 marks the relic owned and adds 2 to RelicMana.
    /// </summary>
    int LoadRelicS1;
    int LoadRelicS2;
    int LoadRelicS3;
    int LoadRelicS4;
    int LoadRelicS5;
    int LoadRelicS6;
    int LoadRelicS7;
    int LoadRelicS8;
    int LoadRelicS9;
    int LoadRelicS10;
    int LoadRelicS11;
    int LoadRelicS12;
    int LoadRelicS13;
    int LoadRelicS14;
    int LoadRelicS15;
    int LoadRelicS16;
    int LoadRelicS17;
    int LoadRelicS18;
    int LoadRelicS19;
    int LoadRelicS20;
    int LoadRelicS21;
    int LoadRelicS22;
    int LoadRelicS23;
    int LoadRelicS24;
    int LoadRelicS25;
    int LoadRelicS26;
    int LoadRelicS27;
    int LoadRelicS28;
    int LoadRelicS29;
    int LoadRelicS30;
    int LoadRelicS31;
    int LoadRelicS32;
    int LoadRelicS33;
    int LoadRelicS34;
    int LoadRelicS35;
    int LoadRelicS36;
    int LoadRelicS37;
    int LoadRelicS38;
    int LoadRelicS39;
    int LoadRelicS40;
    int LoadRelicS41;
    int LoadRelicS42;
    int LoadRelicS43;
    int LoadRelicS44;
    int LoadRelicS45;
    int LoadRelicS46;
    int LoadRelicS47;
    int LoadRelicS48;
    int LoadRelicS49;
    int LoadRelicS50;

    /// <summary>
    /// Raw ownership values for three teleport stones; a 1 turns on the matching static flag on
    /// TeleportMenu instead of anything in GlobalInventory.
    /// </summary>
    int TeleportStoneVag;
    int TeleportStoneFor;
    int TeleportStoneAsh;

    /// <summary>
    /// Raw shard counts, copied as integers into GlobalInventory rather than tested against 1.
    /// </summary>
    int LoadIceShard;
    int LoadFireShard;
    int LoadThunderShard;

    /// <summary>
    /// Raw glyph key value, copied as an integer in the same way as the shards.
    /// </summary>
    int LoadGlyphKey;

    /// <summary>
    /// Raw death count, copied unchanged into GlobalStats.DeathCount.
    /// </summary>
    int loadDeaths;

    /// <summary>
    /// Unity calls Start once, before this component's first Update, and only while it is enabled.
    /// Steps run top to bottom, and where two steps write the same static (the potion caps), the
    /// later one wins. Unity sets no Start order between different scripts unless a script
    /// execution order is configured, so another component that reads these statics in its own
    /// Start may still see the values from before the load.
    /// </summary>
    void Start()
    {
        // Load Souls
        loadSouls = PlayerPrefs.GetInt ("SaveSouls");
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a fresh install starts
        // with 0 souls rather than failing.
        GlobalInventory.Souls = loadSouls;

        // Load Deaths
        loadDeaths = PlayerPrefs.GetInt ("SaveDeaths");
        // The death count is restored as stored, with no clamping, so any saved integer passes
        // straight through.
        GlobalStats.DeathCount = loadDeaths;

        // The three completion blocks run in the order Normal, Hard, UltraHard, and each one
        // overwrites both potion caps, so the highest completed tier decides the result. Example:
        // Normal and UltraHard saved as 1 and Hard as 0 sets the caps to 5 and then to 20, ending
        // at 20.
        LoadBeatGameNormal = PlayerPrefs.GetInt ("SaveBeatGameNormal");
        // Only an exact 1 counts; any other stored value, including 2, leaves both the caps and
        // the BeatGameNormal flag untouched.
        if (LoadBeatGameNormal == 1)
        {
            // If none of the three completion flags is 1, MaxLifePotion and MaxManaPotion are
            // never assigned in Start and keep whatever value GlobalInventory already holds.
            GlobalInventory.MaxLifePotion = 5;
            GlobalInventory.MaxManaPotion = 5;
            GlobalStats.BeatGameNormal = true;
        }

        LoadBeatGameHard = PlayerPrefs.GetInt ("SaveBeatGameHard");
        if (LoadBeatGameHard == 1)
        {
            // Replaces the cap of 5 set by the Normal block, so a save with both Normal and Hard
            // completed ends with 10.
            GlobalInventory.MaxLifePotion = 10;
            GlobalInventory.MaxManaPotion = 10;
            GlobalStats.BeatGameHard = true;
        }

        LoadBeatGameUltraHard = PlayerPrefs.GetInt ("SaveBeatGameUltraHard");
        if (LoadBeatGameUltraHard == 1)
        {
            // This is the last write to the potion caps in Start; nothing after this block changes
            // them again.
            GlobalInventory.MaxLifePotion = 20;
            GlobalInventory.MaxManaPotion = 20;
            GlobalStats.BeatGameUltraHard = true;
        }

        // Easy mode only goes one way here: a saved 0 does not set GlobalStats.EasyMode to false,
        // it just leaves the existing value.
        LoadEasyMode = PlayerPrefs.GetInt ("SaveEasyMode");
        if (LoadEasyMode == 1)
        {
            GlobalStats.EasyMode = true;
        }

        LoadDifficultyLvl = PlayerPrefs.GetInt ("SaveDifficultyLvl");
        // The difficulty level is copied without any range check, and a missing key gives 0.
        GlobalStats.DifficultyLvl = LoadDifficultyLvl;

        // Load Unlocks

        LoadUnlockBalthor = PlayerPrefs.GetInt ("SaveUnlockBalthor");
        // Each unlock block only ever sets true. If a flag is already true in the statics from
        // earlier in the session, a save holding 0 for it will not clear it.
        if (LoadUnlockBalthor == 1)
        {
            GlobalStats.UnlockBalthor = true;
        }

        LoadUnlockAldren = PlayerPrefs.GetInt ("SaveUnlockAldren");
        if (LoadUnlockAldren == 1)
        {
            GlobalStats.UnlockAldren = true;
        }

        LoadUnlockDahkil = PlayerPrefs.GetInt ("SaveUnlockDahkil");
        if (LoadUnlockDahkil == 1)
        {
            GlobalStats.UnlockDahkil = true;
        }

        LoadUnlockKortakosh = PlayerPrefs.GetInt ("SaveUnlockKortakosh");
        if (LoadUnlockKortakosh == 1)
        {
            GlobalStats.UnlockKortakosh = true;
        }

        LoadUnlockDalrevio = PlayerPrefs.GetInt ("SaveUnlockDalrevio");
        if (LoadUnlockDalrevio == 1)
        {
            GlobalStats.UnlockDalrevio = true;
        }

        LoadUnlockTobias = PlayerPrefs.GetInt ("SaveUnlockTobias");
        if (LoadUnlockTobias == 1)
        {
            GlobalStats.UnlockTobias = true;
        }

        // Load Perks
        loadPLife = PlayerPrefs.GetInt ("SavePLife");
        // Perk levels are restored as independent integers, so the order of these read-and-copy
        // pairs does not affect the result.
        GlobalStats.PLifeUpgrade = loadPLife;

        loadPMana = PlayerPrefs.GetInt ("SavePMana");
        GlobalStats.PManaUpgrade = loadPMana;

        loadPLifePotion = PlayerPrefs.GetInt ("SavePLifePotion");
        GlobalStats.PLifePotionPotencyUpgrade = loadPLifePotion;

        loadPManaPotion = PlayerPrefs.GetInt ("SavePManaPotion");
        GlobalStats.PManaPotionPotencyUpgrade = loadPManaPotion;

        loadPMagicSword = PlayerPrefs.GetInt ("SavePMagicSword");
        GlobalStats.PMagicSwordUpgrade = loadPMagicSword;

        loadPMeleeDef = PlayerPrefs.GetInt ("SavePMeleeDef");
        GlobalStats.PMeleeDef = loadPMeleeDef;

        loadPMagicDef = PlayerPrefs.GetInt ("SavePMagicDef");
        GlobalStats.PMagicDef = loadPMagicDef;

        loadPReroll = PlayerPrefs.GetInt ("SavePReroll");
        // The value saved under SavePReroll is written to PWeaponRerollMax, so the GlobalStats
        // side of this perk has to be looked up by that name.
        GlobalStats.PWeaponRerollMax = loadPReroll;

        loadPSoulFind = PlayerPrefs.GetInt ("SavePSoulFind");
        GlobalStats.PSoulFindUpgrade = loadPSoulFind;

        loadPItemFind = PlayerPrefs.GetInt ("SavePItemFind");
        GlobalStats.PItemFindUpgrade = loadPItemFind;

        // Load Relics

        GlobalStats.RelicLife = 0;
        // Both totals are zeroed before the relic blocks so that the sums reflect only this save.
        // Because GlobalStats is accessed through its type name, these totals survive between
        // scene loads. Without the reset, running Start again in the same session would add every
        // relic bonus a second time on top of the old total.
        GlobalStats.RelicMana = 0;

        // Each of the fifty gold blocks follows one pattern: read SaveRelicGn, and on exactly 1
        // add 2 to RelicLife and mark GoldN as owned. Example: if only G1, G7 and G50 are saved as
        // 1, RelicLife ends at 6; with all fifty it ends at 100.
        LoadRelicG1 = PlayerPrefs.GetInt ("SaveRelicG1");
        if (LoadRelicG1 == 1)
        {
            // Uses += rather than = because RelicLife is a running total built up across all fifty
            // gold blocks.
            GlobalStats.RelicLife += 2;
            // RelicLife was reset above, but the GoldN flags are not, so a flag that is already
            // true stays true even when this save holds 0 for that relic.
            GlobalInventory.Gold1 = true;
        }

        LoadRelicG2 = PlayerPrefs.GetInt ("SaveRelicG2");
        if (LoadRelicG2 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold2 = true;
        }

        LoadRelicG3 = PlayerPrefs.GetInt ("SaveRelicG3");
        if (LoadRelicG3 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold3 = true;
        }

        LoadRelicG4 = PlayerPrefs.GetInt ("SaveRelicG4");
        if (LoadRelicG4 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold4 = true;
        }

        LoadRelicG5 = PlayerPrefs.GetInt ("SaveRelicG5");
        if (LoadRelicG5 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold5 = true;
        }

        LoadRelicG6 = PlayerPrefs.GetInt ("SaveRelicG6");
        if (LoadRelicG6 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold6 = true;
        }

        LoadRelicG7 = PlayerPrefs.GetInt ("SaveRelicG7");
        if (LoadRelicG7 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold7 = true;
        }

        LoadRelicG8 = PlayerPrefs.GetInt ("SaveRelicG8");
        if (LoadRelicG8 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold8 = true;
        }

        LoadRelicG9 = PlayerPrefs.GetInt ("SaveRelicG9");
        if (LoadRelicG9 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold9 = true;
        }

        // The key string must match the saved key exactly; a key that differs by even one
        // character reads as 0, because GetInt falls back to 0 for unknown keys, and the relic
        // silently counts as not owned.
        LoadRelicG10 = PlayerPrefs.GetInt ("SaveRelicG10");
        if (LoadRelicG10 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold10 = true;
        }

        LoadRelicG11 = PlayerPrefs.GetInt ("SaveRelicG11");
        if (LoadRelicG11 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold11 = true;
        }

        LoadRelicG12 = PlayerPrefs.GetInt ("SaveRelicG12");
        if (LoadRelicG12 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold12 = true;
        }

        LoadRelicG13 = PlayerPrefs.GetInt ("SaveRelicG13");
        if (LoadRelicG13 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold13 = true;
        }

        LoadRelicG14 = PlayerPrefs.GetInt ("SaveRelicG14");
        if (LoadRelicG14 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold14 = true;
        }

        LoadRelicG15 = PlayerPrefs.GetInt ("SaveRelicG15");
        if (LoadRelicG15 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold15 = true;
        }

        LoadRelicG16 = PlayerPrefs.GetInt ("SaveRelicG16");
        if (LoadRelicG16 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold16 = true;
        }

        LoadRelicG17 = PlayerPrefs.GetInt ("SaveRelicG17");
        if (LoadRelicG17 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold17 = true;
        }

        LoadRelicG18 = PlayerPrefs.GetInt ("SaveRelicG18");
        if (LoadRelicG18 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold18 = true;
        }

        LoadRelicG19 = PlayerPrefs.GetInt ("SaveRelicG19");
        if (LoadRelicG19 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold19 = true;
        }

        LoadRelicG20 = PlayerPrefs.GetInt ("SaveRelicG20");
        if (LoadRelicG20 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold20 = true;
        }

        LoadRelicG21 = PlayerPrefs.GetInt ("SaveRelicG21");
        if (LoadRelicG21 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold21 = true;
        }

        LoadRelicG22 = PlayerPrefs.GetInt ("SaveRelicG22");
        if (LoadRelicG22 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold22 = true;
        }

        LoadRelicG23 = PlayerPrefs.GetInt ("SaveRelicG23");
        if (LoadRelicG23 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold23 = true;
        }

        LoadRelicG24 = PlayerPrefs.GetInt ("SaveRelicG24");
        if (LoadRelicG24 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold24 = true;
        }

        // Adding a gold relic means adding a field, a key string, a GoldN member and a block in
        // this sequence; the bonus comes only from the += inside the block, not from any count
        // stored elsewhere.
        LoadRelicG25 = PlayerPrefs.GetInt ("SaveRelicG25");
        if (LoadRelicG25 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold25 = true;
        }

        LoadRelicG26 = PlayerPrefs.GetInt ("SaveRelicG26");
        if (LoadRelicG26 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold26 = true;
        }

        LoadRelicG27 = PlayerPrefs.GetInt ("SaveRelicG27");
        if (LoadRelicG27 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold27 = true;
        }

        LoadRelicG28 = PlayerPrefs.GetInt ("SaveRelicG28");
        if (LoadRelicG28 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold28 = true;
        }

        LoadRelicG29 = PlayerPrefs.GetInt ("SaveRelicG29");
        if (LoadRelicG29 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold29 = true;
        }

        LoadRelicG30 = PlayerPrefs.GetInt ("SaveRelicG30");
        if (LoadRelicG30 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold30 = true;
        }

        LoadRelicG31 = PlayerPrefs.GetInt ("SaveRelicG31");
        if (LoadRelicG31 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold31 = true;
        }

        LoadRelicG32 = PlayerPrefs.GetInt ("SaveRelicG32");
        if (LoadRelicG32 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold32 = true;
        }

        LoadRelicG33 = PlayerPrefs.GetInt ("SaveRelicG33");
        if (LoadRelicG33 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold33 = true;
        }

        LoadRelicG34 = PlayerPrefs.GetInt ("SaveRelicG34");
        if (LoadRelicG34 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold34 = true;
        }

        LoadRelicG35 = PlayerPrefs.GetInt ("SaveRelicG35");
        if (LoadRelicG35 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold35 = true;
        }

        LoadRelicG36 = PlayerPrefs.GetInt ("SaveRelicG36");
        if (LoadRelicG36 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold36 = true;
        }

        LoadRelicG37 = PlayerPrefs.GetInt ("SaveRelicG37");
        if (LoadRelicG37 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold37 = true;
        }

        LoadRelicG38 = PlayerPrefs.GetInt ("SaveRelicG38");
        if (LoadRelicG38 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold38 = true;
        }

        LoadRelicG39 = PlayerPrefs.GetInt ("SaveRelicG39");
        if (LoadRelicG39 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold39 = true;
        }

        // The gold blocks do not depend on one another, so a gap in ownership, such as G39 owned
        // and G40 not, only skips those 2 points.
        LoadRelicG40 = PlayerPrefs.GetInt ("SaveRelicG40");
        if (LoadRelicG40 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold40 = true;
        }

        LoadRelicG41 = PlayerPrefs.GetInt ("SaveRelicG41");
        if (LoadRelicG41 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold41 = true;
        }

        LoadRelicG42 = PlayerPrefs.GetInt ("SaveRelicG42");
        if (LoadRelicG42 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold42 = true;
        }

        LoadRelicG43 = PlayerPrefs.GetInt ("SaveRelicG43");
        if (LoadRelicG43 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold43 = true;
        }

        LoadRelicG44 = PlayerPrefs.GetInt ("SaveRelicG44");
        if (LoadRelicG44 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold44 = true;
        }

        LoadRelicG45 = PlayerPrefs.GetInt ("SaveRelicG45");
        if (LoadRelicG45 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold45 = true;
        }

        LoadRelicG46 = PlayerPrefs.GetInt ("SaveRelicG46");
        if (LoadRelicG46 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold46 = true;
        }

        LoadRelicG47 = PlayerPrefs.GetInt ("SaveRelicG47");
        if (LoadRelicG47 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold47 = true;
        }

        LoadRelicG48 = PlayerPrefs.GetInt ("SaveRelicG48");
        if (LoadRelicG48 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold48 = true;
        }

        LoadRelicG49 = PlayerPrefs.GetInt ("SaveRelicG49");
        if (LoadRelicG49 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold49 = true;
        }

        // This is the last gold block; after it, RelicLife equals 2 times the number of gold keys
        // stored as exactly 1, a value between 0 and 100.
        LoadRelicG50 = PlayerPrefs.GetInt ("SaveRelicG50");
        if (LoadRelicG50 == 1)
        {
            GlobalStats.RelicLife += 2;
            GlobalInventory.Gold50 = true;
        }

        // Silvers

        LoadRelicS1 = PlayerPrefs.GetInt ("SaveRelicS1");
        // The silver blocks mirror the gold ones but feed RelicMana and the SilverN flags.
        // Example: with only S2 and S3 saved as 1, RelicMana ends at 4.
        if (LoadRelicS1 == 1)
        {
            // RelicMana is not reset here; it starts from the 0 it was set to before the gold
            // blocks, so the silver blocks must stay after that reset.
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver1 = true;
        }

        LoadRelicS2 = PlayerPrefs.GetInt ("SaveRelicS2");
        if (LoadRelicS2 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver2 = true;
        }

        LoadRelicS3 = PlayerPrefs.GetInt ("SaveRelicS3");
        if (LoadRelicS3 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver3 = true;
        }

        LoadRelicS4 = PlayerPrefs.GetInt ("SaveRelicS4");
        if (LoadRelicS4 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver4 = true;
        }

        LoadRelicS5 = PlayerPrefs.GetInt ("SaveRelicS5");
        if (LoadRelicS5 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver5 = true;
        }

        LoadRelicS6 = PlayerPrefs.GetInt ("SaveRelicS6");
        if (LoadRelicS6 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver6 = true;
        }

        LoadRelicS7 = PlayerPrefs.GetInt ("SaveRelicS7");
        if (LoadRelicS7 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver7 = true;
        }

        LoadRelicS8 = PlayerPrefs.GetInt ("SaveRelicS8");
        if (LoadRelicS8 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver8 = true;
        }

        LoadRelicS9 = PlayerPrefs.GetInt ("SaveRelicS9");
        if (LoadRelicS9 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver9 = true;
        }

        LoadRelicS10 = PlayerPrefs.GetInt ("SaveRelicS10");
        if (LoadRelicS10 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver10 = true;
        }

        LoadRelicS11 = PlayerPrefs.GetInt ("SaveRelicS11");
        if (LoadRelicS11 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver11 = true;
        }

        LoadRelicS12 = PlayerPrefs.GetInt ("SaveRelicS12");
        if (LoadRelicS12 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver12 = true;
        }

        LoadRelicS13 = PlayerPrefs.GetInt ("SaveRelicS13");
        if (LoadRelicS13 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver13 = true;
        }

        LoadRelicS14 = PlayerPrefs.GetInt ("SaveRelicS14");
        if (LoadRelicS14 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver14 = true;
        }

        LoadRelicS15 = PlayerPrefs.GetInt ("SaveRelicS15");
        if (LoadRelicS15 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver15 = true;
        }

        LoadRelicS16 = PlayerPrefs.GetInt ("SaveRelicS16");
        if (LoadRelicS16 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver16 = true;
        }

        LoadRelicS17 = PlayerPrefs.GetInt ("SaveRelicS17");
        if (LoadRelicS17 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver17 = true;
        }

        LoadRelicS18 = PlayerPrefs.GetInt ("SaveRelicS18");
        if (LoadRelicS18 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver18 = true;
        }

        LoadRelicS19 = PlayerPrefs.GetInt ("SaveRelicS19");
        if (LoadRelicS19 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver19 = true;
        }

        // The gold and silver totals are kept apart: owning G20 adds nothing to RelicMana, and
        // owning S20 adds nothing to RelicLife.
        LoadRelicS20 = PlayerPrefs.GetInt ("SaveRelicS20");
        if (LoadRelicS20 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver20 = true;
        }

        LoadRelicS21 = PlayerPrefs.GetInt ("SaveRelicS21");
        if (LoadRelicS21 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver21 = true;
        }

        LoadRelicS22 = PlayerPrefs.GetInt ("SaveRelicS22");
        if (LoadRelicS22 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver22 = true;
        }

        LoadRelicS23 = PlayerPrefs.GetInt ("SaveRelicS23");
        if (LoadRelicS23 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver23 = true;
        }

        LoadRelicS24 = PlayerPrefs.GetInt ("SaveRelicS24");
        if (LoadRelicS24 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver24 = true;
        }

        LoadRelicS25 = PlayerPrefs.GetInt ("SaveRelicS25");
        if (LoadRelicS25 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver25 = true;
        }

        LoadRelicS26 = PlayerPrefs.GetInt ("SaveRelicS26");
        if (LoadRelicS26 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver26 = true;
        }

        LoadRelicS27 = PlayerPrefs.GetInt ("SaveRelicS27");
        if (LoadRelicS27 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver27 = true;
        }

        LoadRelicS28 = PlayerPrefs.GetInt ("SaveRelicS28");
        if (LoadRelicS28 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver28 = true;
        }

        LoadRelicS29 = PlayerPrefs.GetInt ("SaveRelicS29");
        if (LoadRelicS29 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver29 = true;
        }

        LoadRelicS30 = PlayerPrefs.GetInt ("SaveRelicS30");
        if (LoadRelicS30 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver30 = true;
        }

        LoadRelicS31 = PlayerPrefs.GetInt ("SaveRelicS31");
        if (LoadRelicS31 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver31 = true;
        }

        LoadRelicS32 = PlayerPrefs.GetInt ("SaveRelicS32");
        if (LoadRelicS32 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver32 = true;
        }

        LoadRelicS33 = PlayerPrefs.GetInt ("SaveRelicS33");
        if (LoadRelicS33 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver33 = true;
        }

        LoadRelicS34 = PlayerPrefs.GetInt ("SaveRelicS34");
        if (LoadRelicS34 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver34 = true;
        }

        LoadRelicS35 = PlayerPrefs.GetInt ("SaveRelicS35");
        if (LoadRelicS35 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver35 = true;
        }

        LoadRelicS36 = PlayerPrefs.GetInt ("SaveRelicS36");
        if (LoadRelicS36 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver36 = true;
        }

        LoadRelicS37 = PlayerPrefs.GetInt ("SaveRelicS37");
        if (LoadRelicS37 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver37 = true;
        }

        LoadRelicS38 = PlayerPrefs.GetInt ("SaveRelicS38");
        if (LoadRelicS38 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver38 = true;
        }

        LoadRelicS39 = PlayerPrefs.GetInt ("SaveRelicS39");
        if (LoadRelicS39 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver39 = true;
        }

        // As with the gold flags, SilverN is only ever set to true, so a relic missing from this
        // save keeps any true value it already had while contributing nothing to RelicMana.
        LoadRelicS40 = PlayerPrefs.GetInt ("SaveRelicS40");
        if (LoadRelicS40 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver40 = true;
        }

        LoadRelicS41 = PlayerPrefs.GetInt ("SaveRelicS41");
        if (LoadRelicS41 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver41 = true;
        }

        LoadRelicS42 = PlayerPrefs.GetInt ("SaveRelicS42");
        if (LoadRelicS42 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver42 = true;
        }

        LoadRelicS43 = PlayerPrefs.GetInt ("SaveRelicS43");
        if (LoadRelicS43 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver43 = true;
        }

        LoadRelicS44 = PlayerPrefs.GetInt ("SaveRelicS44");
        if (LoadRelicS44 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver44 = true;
        }

        LoadRelicS45 = PlayerPrefs.GetInt ("SaveRelicS45");
        if (LoadRelicS45 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver45 = true;
        }

        LoadRelicS46 = PlayerPrefs.GetInt ("SaveRelicS46");
        if (LoadRelicS46 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver46 = true;
        }

        LoadRelicS47 = PlayerPrefs.GetInt ("SaveRelicS47");
        if (LoadRelicS47 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver47 = true;
        }

        LoadRelicS48 = PlayerPrefs.GetInt ("SaveRelicS48");
        if (LoadRelicS48 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver48 = true;
        }

        LoadRelicS49 = PlayerPrefs.GetInt ("SaveRelicS49");
        if (LoadRelicS49 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver49 = true;
        }

        // This is the last silver block; after it, RelicMana equals 2 times the number of silver
        // keys stored as exactly 1, a value between 0 and 100.
        LoadRelicS50 = PlayerPrefs.GetInt ("SaveRelicS50");
        if (LoadRelicS50 == 1)
        {
            GlobalStats.RelicMana += 2;
            GlobalInventory.Silver50 = true;
        }

        // Teleport Stones
        TeleportStoneVag = PlayerPrefs.GetInt ("SaveTeleStoneVag");
        // The teleport keys use the prefix SaveTeleStone, which is shorter than the field names,
        // and their flags live as statics on TeleportMenu rather than in GlobalInventory.
        if (TeleportStoneVag == 1)
        {
            // Like the other flags, this is only set to true, so a stone already enabled in the
            // session stays enabled even if the save holds 0.
            TeleportMenu.VagTeleportStone = true;
        }

        TeleportStoneFor = PlayerPrefs.GetInt ("SaveTeleStoneFor");
        if (TeleportStoneFor == 1)
        {
            TeleportMenu.ForTeleportStone = true;
        }

        TeleportStoneAsh = PlayerPrefs.GetInt ("SaveTeleStoneAsh");
        if (TeleportStoneAsh == 1)
        {
            TeleportMenu.AshTeleportStone = true;
        }

        // Shards are counts, not flags: a stored 3 gives 3 and a missing key gives 0. The
        // assignment replaces rather than adds, so any count held before Start is overwritten,
        // unlike the bool flags above, which are never turned off.
        LoadIceShard = PlayerPrefs.GetInt ("SaveIceShard");
        GlobalInventory.IceShard = LoadIceShard;

        LoadFireShard = PlayerPrefs.GetInt ("SaveFireShard");
        GlobalInventory.FireShard = LoadFireShard;

        LoadThunderShard = PlayerPrefs.GetInt ("SaveThunderShard");
        GlobalInventory.ThunderShard = LoadThunderShard;

        // The glyph key is handled the same way as the shards, copied as an integer with no test
        // against 1.
        LoadGlyphKey = PlayerPrefs.GetInt ("SaveGlyphKey");
        // This is the final step; once it runs, every static this class touches reflects the save,
        // apart from the flags that were already true and were left unchanged.
        GlobalInventory.GlyphKey = LoadGlyphKey;
    }
}
