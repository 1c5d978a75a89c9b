/*
 * Covers hero selection and hero setup. The select screen reads unlock flags and stat upgrades on
 * its first step, holds player movement and frees the cursor. A hero button sets CharacterInPlay
 * and ChangeCharacter and swaps canvases, and a short delay later health and mana are applied and
 * the cursor is locked. Once the game is beaten, the difficulty menu comes before the hero is set;
 * with doOnce already set, the screen is skipped and the player is placed by TownLocation. The
 * last test checks that CharacterConfig shows only the chosen hero's models and that the grain
 * setting zeroes or restores the grain intensity.
 */
using System.Linq;
using System.Reflection;
using EFPController;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class HeroSelectTests
    {
        [Fact]
        public void PickingAHeroSetsItsStatsAndHandsOverControl()
        {
            World.Reset();
            var player = World.Player();
            // With only UnlockAldren set, button 4 opens, button 3 is open as well and button 2
            // stays locked.
            GlobalStats.UnlockAldren = true;
            GlobalStats.PLifeUpgrade = 10;
            GlobalStats.RelicLife = 4;
            GlobalStats.PManaUpgrade = 2;
            GlobalStats.RelicMana = 6;
            UpgradeMenu.SoulStoneActive = true;
            var select = Engine.Create<CharacterSelect>("CharacterSelect");
            Engine.Step();

            Assert.False(player.GetComponent<PlayerMovement>().enabled);
            // The relic and soul-stone life bonuses are shown on the menu as plain numbers.
            Assert.Equal("4", select.PMRelicLife.text);
            Assert.Equal("10", select.PMSoulLife.text);
            Assert.True(select.CharButton4.interactable);
            Assert.False(select.C4LockIcon.activeSelf);
            Assert.True(select.CharButton3.interactable);
            Assert.False(select.CharButton2.interactable);
            Assert.True(select.C2LockIcon.activeSelf);
            Assert.Equal(CursorLockMode.None, Cursor.lockState);

            select.CC4Button();
            Assert.Equal(4, CharacterConfig.CharacterInPlay);
            Assert.True(CharacterConfig.ChangeCharacter);
            Assert.False(select.CCcanvas.activeSelf);
            Assert.True(select.PlayCanvas.activeSelf);
            Assert.True(player.GetComponent<PlayerMovement>().enabled);

            // 64 and 33 leave 50 and 25 once the 10 + 4 life and 2 + 6 mana bonuses are taken off.
            Engine.Run(0.1f);
            Assert.Equal(64, GlobalHealth.MaxHealth);
            Assert.Equal(64, GlobalHealth.CurrentHealth);
            Assert.Equal(33f, GlobalMana.MaxMana);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

            // SoulStoneActive clears and the first challenge audio starts by 0.6 s, while doOnce
            // is set only about a second after the pick.
            Engine.Run(0.5f);
            Assert.False(UpgradeMenu.SoulStoneActive);
            Assert.True(select.Challenge0.isPlaying);
            Assert.False(CharacterSelect.doOnce);
            Engine.Run(0.5f);
            Assert.True(CharacterSelect.doOnce);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AfterBeatingTheGameTheDifficultyMenuComesFirst()
        {
            World.Reset();
            World.Player();
            GlobalStats.BeatGameNormal = true;
            var hard = new Material();
            var select = Engine.Create<CharacterSelect>("CharacterSelect", setup: s => s.Material2 = hard);
            Engine.Step();

            // With the game beaten, the hero button opens the difficulty menu instead, and
            // CharacterInPlay stays 0 until a difficulty is chosen.
            select.CC2Button();
            Assert.True(select.DiffMenu.activeSelf);
            Assert.True(select.DiffEventManagerNorm.activeSelf);
            Assert.False(select.CCbuttons.activeSelf);
            Assert.Equal(0, CharacterConfig.CharacterInPlay);

            // Hard is level 2; it is saved and applied, and it switches the skybox to Material2
            // and shows the hard flame.
            select.HardPress();
            Assert.Equal(2, PlayerPrefs.GetInt("SaveDifficultyLvl"));
            Assert.Equal(2, GlobalStats.DifficultyLvl);
            Assert.Same(hard, RenderSettings.skybox);
            Assert.True(select.FlameHard.activeSelf);
            Assert.False(select.FlameNormal.activeSelf);
            Assert.False(select.TutorialManager.activeSelf);

            // The hero is set 0.7 s later: hero 2 starts with 125 health.
            Engine.Run(0.7f);
            Assert.Equal(2, CharacterConfig.CharacterInPlay);
            Assert.Equal(125, GlobalHealth.MaxHealth);
            Assert.True(select.Challenge2.isPlaying);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ReturningToTownPlacesTheChosenHeroByTownLocation()
        {
            World.Reset();
            var player = World.Player();
            // doOnce marks the selection as done, so the screen is skipped and TownLocation 3
            // places the player at FromTavern.
            CharacterSelect.doOnce = true;
            CharacterConfig.CharacterInPlay = 6;
            TownManager.TownLocation = 3;
            var select = Engine.Create<CharacterSelect>("CharacterSelect");
            select.FromTavern.position = new Vector3(5, 0, 7);
            Engine.Step();

            Assert.Equal(new Vector3(5, 0, 7), player.transform.position);
            Assert.False(select.CCcanvas.activeSelf);
            Assert.True(select.PlayCanvas.activeSelf);
            // For hero 6 the Herwig in-game object is shown and the Mysana one hidden.
            Assert.False(select.IGMysana.activeSelf);
            Assert.True(select.IGHerwig.activeSelf);
            Assert.True(player.GetComponent<PlayerMovement>().enabled);
            Assert.Equal(100, GlobalHealth.MaxHealth);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void HeroModelsAndGrainFollowTheRequests()
        {
            World.Reset();
            // A grainToggle of 1 means grain off: both volumes read 0 and the off toggle is shown.
            PlayerPrefs.SetInt("grainToggle", 1);
            var config = Engine.Create<CharacterConfig>("Config");
            var settings = Engine.Create<CustomSettings>("Settings");
            // 0.5 is a starting intensity that both settings must overwrite.
            Grain(config.volume).intensity.value = Grain(config.volume2).intensity.value = 0.5f;
            CharacterConfig.CharacterInPlay = 3;
            CharacterConfig.ChangeCharacter = true;
            Engine.Step();

            Assert.Equal(0f, Grain(config.volume).intensity.value);
            Assert.Equal(0f, Grain(config.volume2).intensity.value);
            Assert.False(settings.StartToggleOn.activeSelf);
            Assert.True(settings.StartToggleOff.activeSelf);
            var shown = Shown(config);
            Assert.Equal(8, shown.Length);
            Assert.All(shown, name => Assert.StartsWith("Anamus", name));
            Assert.False(CharacterConfig.ChangeCharacter);

            // The toggle turns grain on and stores 0, and both volumes go to 1.
            settings.UI_ToggleGrain();
            CharacterConfig.CharacterInPlay = 1;
            CharacterConfig.ChangeCharacter = true;
            Engine.Step();
            Assert.Equal(1f, Grain(config.volume).intensity.value);
            Assert.Equal(1f, Grain(config.volume2).intensity.value);
            Assert.Equal(0, PlayerPrefs.GetInt("grainToggle"));
            shown = Shown(config);
            Assert.Equal(12, shown.Length);
            Assert.All(shown, name => Assert.StartsWith("Herwig", name));
            Assert.Empty(Engine.Errors);
        }

        static Grain Grain(PostProcessVolume volume)
        {
            volume.profile.TryGetSettings(out Grain grain);
            return grain;
        }

        /// <summary>
        /// Lists the private GameObject fields of CharacterConfig whose objects are active; the
        /// counts and name prefixes above check which hero's models are shown.
        /// </summary>
        static string[] Shown(CharacterConfig config) =>
            typeof(CharacterConfig).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(GameObject) && ((GameObject)f.GetValue(config)).activeSelf)
                .Select(f => f.Name).ToArray();
    }
}
