/*
 * Covers GlobalStats and the spirit and mana bars. Experience past the threshold levels up the
 * hero and rolls class stat gains, and every third level grants a weapon upgrade point; that point
 * opens the upgrade screen in PauseMenu1 unless the player has died. Other tests cover the curse
 * episode's bloom and freeze, the weapon damage and defence totals picked by hero and slot, and
 * mana regeneration in one-second ticks up to the cap. The ghost passive drains spirit while
 * toggled on and is refused without a ghost item, while paused or when spirit is empty.
 */
using EFPController;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class StatsTests
    {
        [Fact]
        public void EveryThirdLevelOpensTheWeaponUpgradeScreen()
        {
            World.Reset();
            World.Player();
            var pause = Engine.Create<PauseMenu1>("Pause");
            var stats = Engine.Create<GlobalStats>("Stats");
            var upgrades = Engine.Create<WeaponUpgradeManager>("Upgrades");
            CharacterConfig.CharacterInPlay = 4;
            GlobalHealth.MaxHealth = 50;
            GlobalHealth.CurrentHealth = 40;
            GlobalMana.MaxMana = GlobalMana.CurrentMana = 25;
            SpiritBarManager.CurrentSpirit = 50;
            GlobalInventory.Crossbow = true;
            GlobalInventory.GhostDagger = true;
            GhostDaggers.GhostDaggerLevel = 3;
            // Level 3 with 130 experience levels up to 4, carrying 30 over, with TotalExperience
            // then at 200.
            GlobalStats.Level = 3;
            GlobalStats.Experience = 130;
            Engine.Step();

            Assert.Equal(4, GlobalStats.Level);
            Assert.Equal(30, GlobalStats.Experience);
            Assert.Equal(200, GlobalStats.TotalExperience);
            Assert.Equal(6, GlobalStats.WUPonLevel);
            Assert.Equal(1, GlobalStats.WeaponUpgradePoints);
            Assert.True(stats.LevelUpSound.isPlaying);
            Assert.True(LevelBarManager.DoLevelUpAnim);
            // Hero 4 gains 1 to 8 health and 1 to 4 mana, its row in the limits table below;
            // current health stays the same 10 below the new maximum.
            Assert.InRange(GlobalHealth.MaxHealth, 51, 58);
            Assert.Equal(GlobalHealth.MaxHealth - 10, GlobalHealth.CurrentHealth);
            Assert.InRange(GlobalMana.MaxMana, 26f, 29f);
            // The spirit maximum and current value both rise by 5.
            Assert.Equal(105f, SpiritBarManager.MaxSpirit);
            Assert.Equal(55f, SpiritBarManager.CurrentSpirit);

            // The upgrade screen waits while the player is dead and opens on the first step after.
            GlobalHealth.PlayerDied = true;
            Engine.Step();
            Assert.False(PauseMenu1.WeaponUpgradeOnLevelup);
            GlobalHealth.PlayerDied = false;
            Engine.Step();
            Assert.True(PauseMenu1.WeaponUpgradeOnLevelup);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(CursorLockMode.None, Cursor.lockState);
            Assert.True(pause.WeaponUpgradeScreen.activeSelf);
            Assert.False(pause.EventSystemRegular.activeSelf);
            Assert.True(pause.Weapon1lvlGroup.activeSelf);
            Assert.True(pause.Weapon10lvlGroup.activeSelf);
            Assert.False(pause.Weapon2lvlGroup.activeSelf);

            // Upgrading the crossbow raises it to level 2, closes the screen, resumes time and
            // locks the cursor.
            upgrades.UpButtonCB();
            Engine.Step();
            Assert.Equal(2, FireCrossbow.CrossbowLevel);
            Assert.False(PauseMenu1.WeaponUpgradeOnLevelup);
            Assert.False(pause.WeaponUpgradeScreen.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void EachHeroRollsItsClassStatsAndNoScreenOpensWithoutAnUpgradableWeapon()
        {
            World.Reset();
            Engine.Create<GlobalStats>("Stats");
            // Per-level gain limits in the order health, mana, base damage, magic damage; hero 0
            // has no row and must gain nothing.
            var combat = new[] { 12, 4, 12, 4 };
            var balanced = new[] { 8, 8, 8, 8 };
            var magic = new[] { 4, 12, 4, 12 };
            var limits = new[] { null, combat, combat, balanced, new[] { 8, 4, 12, 4 }, balanced, magic, new[] { 4, 20, 4, 12 }, combat, balanced };
            for (int hero = 0; hero <= 9; hero++)
            {
                CharacterConfig.CharacterInPlay = hero;
                for (int level = 0; level < 10; level++)
                {
                    int health = GlobalHealth.MaxHealth, damage = GlobalStats.BaseDamage, magicDamage = GlobalStats.MagicDamage;
                    float mana = GlobalMana.MaxMana;
                    // Setting Experience to TotalExperience makes every step a level-up.
                    GlobalStats.Experience = GlobalStats.TotalExperience;
                    Engine.Step();
                    // Mana is a float, and its gain is truncated to an int before the range check.
                    int[] rolled = { GlobalHealth.MaxHealth - health, (int)(GlobalMana.MaxMana - mana), GlobalStats.BaseDamage - damage, GlobalStats.MagicDamage - magicDamage };
                    for (int i = 0; i < 4; i++)
                        if (hero == 0) Assert.Equal(0, rolled[i]);
                        else Assert.InRange(rolled[i], 1, limits[hero][i]);
                }
            }
            // 10 heroes times 10 level-ups take level 1 to 101, and one point every third level
            // gives 33; with no PauseMenu1 and no upgradable weapon, the screen never activates.
            Assert.Equal(101, GlobalStats.Level);
            Assert.Equal(33, GlobalStats.WeaponUpgradePoints);
            Assert.False(PauseMenu1.WeaponUpgradeActivate);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ACurseEpisodeBlindsAndFreezesThePlayerThenComesBack()
        {
            World.Reset();
            var stats = Engine.Create<GlobalStats>("Stats");
            var look = stats.ThePlayerCam.GetComponent<SmoothLook>();
            // The curse raises bloom to 30 on both volumes and plays its sound once.
            GlobalStats.TheCurse = 1;
            Engine.Step();
            Assert.Equal(30f, Bloom(stats.volume));
            Assert.Equal(30f, Bloom(stats.volume2));
            Assert.Equal(1, stats.CurseSound.playCount);

            // By 3.1 s the player is frozen through SoulStoneActive and the look is disabled; by
            // 5.1 s bloom is back to 2 and control returns.
            Engine.Run(3.1f);
            Assert.True(UpgradeMenu.SoulStoneActive);
            Assert.False(look.enabled);
            Engine.Run(2f);
            Assert.Equal(2f, Bloom(stats.volume));
            Assert.Equal(2f, Bloom(stats.volume2));
            Assert.False(UpgradeMenu.SoulStoneActive);
            Assert.True(look.enabled);

            // Steps until the curse sound plays again and gives up at 130 s; the next episode must
            // come between about 30 and 120 s after the last one ended.
            float end = Time.time;
            while (stats.CurseSound.playCount == 1 && Time.time < end + 130) Engine.Step();
            Assert.InRange(Time.time - end, 29.9f, 120f);
            Assert.Empty(Engine.Errors);
        }

        /// <summary>
        /// Reads the bloom intensity from a volume profile; TryGetSettings leaves bloom null when
        /// the profile has none.
        /// </summary>
        static float Bloom(PostProcessVolume volume)
        {
            volume.profile.TryGetSettings(out Bloom bloom);
            return bloom.intensity.value;
        }

        [Fact]
        public void TheWeaponDamageTotalFollowsTheSlotAndHero()
        {
            World.Reset();
            Engine.Create<GlobalStats>("Stats");
            Daggers.BaseDamage = 7;
            Fists.BaseDamage = 3;
            ClubandTorch.BaseDamage = 9;
            FireCrossbow.BaseDamage = 20;
            GlobalStats.PMeleeDef = 2;
            GlobalStats.MeleeDefense = 3;
            GlobalStats.PMagicDef = 1;
            GlobalStats.MagicDefense = 10;
            CharacterConfig.CharacterInPlay = 4;
            // Hero 4 in slot 1 uses the daggers; each defence total adds its two parts, 2 + 3 = 5
            // and 1 + 10 = 11.
            WeaponSwap.WeaponEquip = 1;
            Engine.Step();
            Assert.Equal(7, GlobalStats.TotalWeaponBaseDamage);
            Assert.Equal(5, GlobalStats.TotalMeleeDefense);
            Assert.Equal(11, GlobalStats.TotalMagicDefense);

            // For hero 3, slots 1, 2 and 3 give the fists, the club and torch, and the crossbow.
            CharacterConfig.CharacterInPlay = 3;
            Engine.Step();
            Assert.Equal(3, GlobalStats.TotalWeaponBaseDamage);
            WeaponSwap.WeaponEquip = 2;
            Engine.Step();
            Assert.Equal(9, GlobalStats.TotalWeaponBaseDamage);
            WeaponSwap.WeaponEquip = 3;
            Engine.Step();
            Assert.Equal(20, GlobalStats.TotalWeaponBaseDamage);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheGhostPassiveDrainsSpiritUntilToggledOff()
        {
            World.Reset();
            var spirit = Engine.Create<SpiritBarManager>("Spirit");
            spirit.TutorialPassive.SetActive(false);
            SpiritBarManager.CurrentSpirit = 10;
            Engine.Step();
            // Without a ghost item the ghost bar stays hidden.
            Assert.False(spirit.GhostBar.activeSelf);

            GlobalInventory.GhostDagger = true;
            Engine.Step();
            Assert.True(spirit.GhostBar.activeSelf);
            Assert.True(spirit.TutorialPassive.activeSelf);

            // Toggling on sets every ghost weapon flag, shows the bar effect, plays one of the
            // five cast sounds and takes 0.1 spirit at once.
            Engine.Press("PassiveAbilities");
            Assert.True(SpiritBarManager.GhostPassiveTrig);
            Assert.True(GhostDaggers.shootGhostDaggers && GhostMagic.shootGhostMagic);
            Assert.True(GhostWeapons.ghostWeaponActive && GhostWeapons.summonSpiritGhosts);
            Assert.True(spirit.GhostBarOnEffect.activeSelf);
            Assert.Equal(1, spirit.GhostCast1.playCount + spirit.GhostCast2.playCount + spirit.GhostCast3.playCount
                + spirit.GhostCast4.playCount + spirit.GhostCast5.playCount);
            Assert.Equal(9.9f, SpiritBarManager.CurrentSpirit, 3);

            // Over one second about one more point drains, from 9.9 to between 8.85 and 9.05, and
            // the slider tracks it against a maximum of 100.
            Engine.Run(1f);
            Assert.InRange(SpiritBarManager.CurrentSpirit, 8.85f, 9.05f);
            Assert.Equal(SpiritBarManager.CurrentSpirit, spirit.SpiritSlider.value);
            Assert.Equal(100f, spirit.SpiritSlider.maxValue);

            // Toggling off plays the drained sound, and the passive tutorial is hidden within the
            // next 7 s.
            Engine.Press("PassiveAbilities");
            Assert.False(SpiritBarManager.GhostPassiveTrig);
            Assert.False(GhostDaggers.shootGhostDaggers);
            Assert.True(spirit.GhostMagicDrained.isPlaying);
            Engine.Run(7f);
            Assert.False(spirit.TutorialPassive.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ThePassiveIgnoresTheToggleWhenBlockedAndStopsWhenEmpty()
        {
            World.Reset();
            Engine.Create<SpiritBarManager>("Spirit");
            // With 0.25 spirit and no ghost item, the toggle is ignored.
            SpiritBarManager.CurrentSpirit = 0.25f;
            Engine.Step();
            Engine.Press("PassiveAbilities");
            Assert.False(SpiritBarManager.GhostPassiveTrig);

            GlobalInventory.GhostSwords = true;
            // With GhostSwords owned but the pause menu open, the toggle is still ignored.
            PauseMenu1.PauseMenuActive = true;
            Engine.Press("PassiveAbilities");
            Assert.False(SpiritBarManager.GhostPassiveTrig);

            PauseMenu1.PauseMenuActive = false;
            Engine.Press("PassiveAbilities");
            Assert.True(SpiritBarManager.GhostPassiveTrig);
            // The 0.25 spirit is gone within half a second, and the passive switches itself off at
            // 0.
            Engine.Run(0.5f);
            Assert.False(SpiritBarManager.GhostPassiveTrig);
            Assert.False(GhostWeapons.ghostWeaponActive);
            Assert.Equal(0f, SpiritBarManager.CurrentSpirit);

            // At 0 spirit the toggle is refused.
            Engine.Press("PassiveAbilities");
            Assert.False(SpiritBarManager.GhostPassiveTrig);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ManaRegeneratesEachSecondUpToTheCap()
        {
            World.Reset();
            Engine.Create<GlobalMana>("Mana");
            GlobalMana.MaxMana = 6;
            GlobalMana.CurrentMana = 5;
            GlobalStats.ManaRegenBonus = 0.4f;
            // The first step adds 0.5 at once, and the next tick needs a full second: 0.5 s later
            // mana is unchanged, and by 1.1 s it reaches the cap of 6, where it stays.
            Engine.Step();
            Assert.Equal(5.5f, GlobalMana.CurrentMana, 3);
            Engine.Run(0.5f);
            Assert.Equal(5.5f, GlobalMana.CurrentMana, 3);
            Engine.Run(0.6f);
            Assert.Equal(6f, GlobalMana.CurrentMana, 3);
            Engine.Run(2f);
            Assert.Equal(6f, GlobalMana.CurrentMana);
            Assert.Empty(Engine.Errors);
        }
    }
}
