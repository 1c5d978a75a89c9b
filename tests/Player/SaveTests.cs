/*
 * Covers saving and loading. The game-over menu counts the death, moves the player to the origin
 * and writes the run's souls and upgrades to PlayerPrefs. It reports to Steam when a SteamManager
 * exists and turns on easy mode at five deaths, and its buttons load the town or the main menu.
 * LOADMANAGER reads the saved keys back, which the third test checks across a restart by pointing
 * the engine at one prefs file. The pause menu's main menu button starts a reset that clears the
 * run but keeps the permanent upgrades.
 */
using System;
using System.IO;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class SaveTests
    {
        [Fact]
        public void TheGameOverScreenCountsTheDeathAndSavesThePerks()
        {
            World.Reset();
            Engine.Create<SteamManager>("Steam");
            bool town = false;
            Engine.RegisterScene(4, "Town", () => town = true);
            var player = World.Player(new Vector3(9, 0, 9));
            CharacterConfig.CharacterInPlay = 4;
            // 4 earlier deaths plus this one make 5, the count at which easy mode and its
            // achievement are expected.
            GlobalStats.DeathCount = 4;
            GlobalStats.KillCount = 17;
            GlobalInventory.Souls = 120;
            GlobalStats.PMagicSwordUpgrade = 2;
            var menu = Engine.Create<GameOverMenu>("GameOver");
            Engine.Step();

            // The hero is cleared to 0 and the player is moved to the origin.
            Assert.Equal(0, CharacterConfig.CharacterInPlay);
            Assert.Equal(Vector3.zero, player.transform.position);
            Assert.True(PlayerCameraControl.PlayerCamOff);
            Assert.Equal(5, PlayerPrefs.GetInt("SaveDeaths"));
            Assert.True(SteamUserStats.GetStat("NECROSLAYER_DEATHS", out int deaths) && deaths == 5);
            SteamUserStats.GetAchievement("NECROSLAYER_EASYMODE", out bool easyAchieved);
            Assert.True(easyAchieved);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveEasyMode"));
            Assert.True(GlobalStats.EasyMode);
            Assert.Equal("17", menu.GOKills.text);
            Assert.Equal(120, PlayerPrefs.GetInt("SaveSouls"));
            Assert.Equal(2, PlayerPrefs.GetInt("SavePMagicSword"));
            // RESET.DoReset is raised so the next scene wipes the run.
            Assert.True(RESET.DoReset);

            menu.NewGameButton();
            Engine.Run(2f);
            Assert.True(town);
            Assert.Equal(4, Engine.ActiveScene);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AnEarlyDeathWithoutSteamOffersNoEasyModeAndReturnsToTheMenu()
        {
            // No SteamManager is created, so the stat read fails; a first death offers no easy
            // mode and leaves SaveEasyMode unset.
            World.Reset();
            World.Player();
            var menu = Engine.Create<GameOverMenu>("GameOver");
            Engine.Step();

            Assert.Equal(1, PlayerPrefs.GetInt("SaveDeaths"));
            Assert.False(SteamUserStats.GetStat("NECROSLAYER_DEATHS", out _));
            Assert.False(PlayerPrefs.HasKey("SaveEasyMode"));
            Assert.False(GlobalStats.EasyMode);

            menu.GOMMButton();
            Engine.Run(0.12f);
            Assert.Equal(1, Engine.ActiveScene);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheHardSaveComesBackAfterTheProgramStartsAgain()
        {
            World.Reset();
            // A unique temp file keeps this save apart from the prefs of any other run.
            string file = Path.Combine(Path.GetTempPath(), "player-save-" + Guid.NewGuid().ToString("N") + ".prefs");
            Engine.Reset(file);
            World.Player();
            GlobalStats.DeathCount = 4;
            GlobalInventory.Souls = 250;
            GlobalStats.PLifeUpgrade = 6;
            GlobalStats.PWeaponRerollMax = 2;
            GlobalStats.PItemFindUpgrade = 3;
            Engine.Create<GameOverMenu>("GameOver");
            Engine.Step();
            // Shutdown ends the first session, and the second Reset reads the same file as a fresh
            // start.
            Engine.Shutdown();

            World.Reset();
            Engine.Reset(file);
            Engine.Create<LOADMANAGER>("Load");
            Engine.Step();
            // The file is removed before the asserts, so it is gone even if one of them fails.
            File.Delete(file);

            Assert.Equal(250, GlobalInventory.Souls);
            // The 4 deaths became 5 at game over, which is why EasyMode comes back true.
            Assert.Equal(5, GlobalStats.DeathCount);
            Assert.True(GlobalStats.EasyMode);
            Assert.Equal(6, GlobalStats.PLifeUpgrade);
            Assert.Equal(2, GlobalStats.PWeaponRerollMax);
            Assert.Equal(3, GlobalStats.PItemFindUpgrade);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void LoadingRaisesFlagsKeepsTheHighestPotionCapAndCountsRelicsOnce()
        {
            World.Reset();
            foreach (string key in new[] { "SaveBeatGameNormal", "SaveBeatGameHard", "SaveRelicG1", "SaveRelicG50", "SaveRelicS3", "SaveTeleStoneAsh" })
                PlayerPrefs.SetInt(key, 1);
            // A value of 2 does not count as found; only the keys set to 1 raise their relic
            // flags, so Gold2 stays false.
            PlayerPrefs.SetInt("SaveRelicG2", 2);
            // Tobias is saved as 0 but is already unlocked; loading only raises flags, so it stays
            // true.
            PlayerPrefs.SetInt("SaveUnlockTobias", 0);
            PlayerPrefs.SetInt("SaveDifficultyLvl", 3);
            PlayerPrefs.SetInt("SaveIceShard", 3);
            GlobalStats.UnlockTobias = true;
            // RelicLife starts at 40 and ends at 4, so relic totals are recomputed from the keys,
            // not added on.
            GlobalStats.RelicLife = 40;
            Engine.Create<LOADMANAGER>("Load");
            Engine.Step();

            Assert.Equal(10, GlobalInventory.MaxLifePotion);
            Assert.Equal(10, GlobalInventory.MaxManaPotion);
            Assert.True(GlobalStats.BeatGameNormal && GlobalStats.BeatGameHard);
            Assert.False(GlobalStats.BeatGameUltraHard);
            Assert.Equal(4, GlobalStats.RelicLife);
            Assert.Equal(2, GlobalStats.RelicMana);
            Assert.True(GlobalInventory.Gold1 && GlobalInventory.Gold50 && GlobalInventory.Silver3);
            Assert.False(GlobalInventory.Gold2);
            Assert.True(GlobalStats.UnlockTobias);
            // Only the Ash stone key is saved, so Ash opens and Vag stays locked.
            Assert.True(TeleportMenu.AshTeleportStone);
            Assert.False(TeleportMenu.VagTeleportStone);
            Assert.Equal(3, GlobalStats.DifficultyLvl);
            Assert.Equal(3, GlobalInventory.IceShard);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void LeavingForTheMainMenuWipesTheRun()
        {
            World.Reset();
            // The main menu scene creates RESET, which does the wipe once that scene loads.
            Engine.RegisterScene(1, "MainMenu", () => Engine.Create<RESET>("Reset"));
            World.Player();
            var pause = Engine.Create<PauseMenu1>("Pause");
            Engine.Step();
            GlobalHealth.MaxHealth = GlobalHealth.CurrentHealth = 300;
            GlobalStats.Level = 9;
            GlobalStats.TotalExperience = 900;
            WeaponSwap.WeaponEquip = 4;
            GlobalInventory.Crossbow = true;
            QuestManager.MainQuest = 20;
            CharacterSelect.doOnce = true;
            SpiritBarManager.CurrentSpirit = 40;
            GlobalStats.PLifeUpgrade = 5;
            // Time is stopped as if paused; MMButton sets it back to 1 before leaving.
            Time.timeScale = 0;

            pause.MMButton();
            Assert.Equal(1f, Time.timeScale);
            Assert.True(RESET.DoReset);
            // After two steps scene 1 is active and RESET has run and cleared DoReset.
            Engine.Step(2);

            Assert.Equal(1, Engine.ActiveScene);
            Assert.False(RESET.DoReset);
            // Run stats return to their starting values: 1 health, level 1 with 100 total
            // experience, weapon 1, no crossbow, quest 0, no spirit and a maximum of 100.
            Assert.Equal(1, GlobalHealth.MaxHealth);
            Assert.Equal(1, GlobalHealth.CurrentHealth);
            Assert.Equal(1, GlobalStats.Level);
            Assert.Equal(100, GlobalStats.TotalExperience);
            Assert.Equal(1, WeaponSwap.WeaponEquip);
            Assert.False(GlobalInventory.Crossbow);
            Assert.Equal(0, QuestManager.MainQuest);
            Assert.False(CharacterSelect.doOnce);
            Assert.Equal(0f, SpiritBarManager.CurrentSpirit);
            Assert.Equal(100f, SpiritBarManager.MaxSpirit);
            Assert.True(PauseMenu1.CheatMenuOff);
            // The permanent life upgrade survives the reset.
            Assert.Equal(5, GlobalStats.PLifeUpgrade);
            Assert.Empty(Engine.Errors);
        }
    }
}
