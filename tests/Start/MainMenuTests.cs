/*
 * Drives the main menu through the Engine harness: each test calls World.Reset, seeds PlayerPrefs
 * or static game fields, builds scene 1 through Scenes, presses a menu button, and then checks the
 * active build index, the count of game-scene builds and the stored keys. The static menu and
 * gameScenesBuilt fields carry what the scene builders produce into the test body, so Scenes must
 * run before any call on menu. The Continue tests first write a save through SOFTSAVE in SaveIn,
 * then overwrite the live statics so that only the read-back can restore them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MainMenuTests
    {
        /// <summary>
        /// Assigned by the scene 1 builder registered in Scenes, so it holds the menu only after
        /// Scenes has loaded and stepped that scene.
        /// </summary>
        static MainMenuFunction menu;
        /// <summary>
        /// Bumped by every game-scene builder but never by scene 1. An assertion of 1 shows that a
        /// button loaded its target exactly once.
        /// </summary>
        static int gameScenesBuilt;

        /// <summary>Scene 1 as the start builds it (the menu and the player), and the scenes a
        /// menu button may load, which count their loads.</summary>
        static void Scenes(params int[] gameScenes)
        {
            // Zeroed before registering so that a count from an earlier test cannot reach this
            // test's assertion.
            gameScenesBuilt = 0;
            Engine.RegisterScene(1, "MainMenu", () =>
            {
                World.Player();
                menu = Engine.Create<MainMenuFunction>("MainMenu");
            });
            // With no arguments only the menu scene exists. Scenes(4, 12), for example, registers
            // Scene4 and Scene12 alongside it.
            foreach (int i in gameScenes)
                Engine.RegisterScene(i, "Scene" + i, () =>
                {
                    World.Player();
                    gameScenesBuilt++;
                });
            // Callers use menu right after this returns, so the load plus one Step must be enough
            // for the builder to have assigned it.
            Engine.LoadScene(1);
            Engine.Step();
        }

        [Fact]
        public void NewGameWithoutSaveClearsCheatKeysAndLoadsHeroSelection()
        {
            World.Reset();
            // Both cheat keys start at 1, so the zeros asserted below can only come from New Game
            // clearing them.
            PlayerPrefs.SetInt("SaveUsedCheat", 1);
            PlayerPrefs.SetInt("SaveCheatBoost", 1);
            Scenes(4);

            menu.NewGameButton();
            Engine.Run(2f);

            Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
            Assert.Equal(1, gameScenesBuilt);
            Assert.Equal(0, PlayerPrefs.GetInt("SaveUsedCheat"));
            Assert.Equal(0, PlayerPrefs.GetInt("SaveCheatBoost"));
            Assert.True(PauseMenu1.CheatMenuOff);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void NewGameWithSaveOffersContinueAndLoadsNothing()
        {
            World.Reset();
            // With SoftSaved at 1, New Game loads nothing. Index 1 stays active, the first button
            // group hides, the second shows, and SaveUsedCheat keeps its 1.
            PlayerPrefs.SetInt("SoftSaved", 1);
            PlayerPrefs.SetInt("SaveUsedCheat", 1);
            Scenes(4);

            menu.NewGameButton();
            Engine.Run(2f);

            Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
            Assert.False(menu.ButtonsDisableOnLoad.activeSelf);
            Assert.True(menu.ButtonsDisableOnLoad2.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveUsedCheat"));
        }

        [Fact]
        public void DiscardClearsTheSaveAndLoadsHeroSelection()
        {
            World.Reset();
            PlayerPrefs.SetInt("SoftSaved", 1);
            // The saved scene 12 is registered as well, so landing on 4 shows that Discard ignored
            // the save.
            PlayerPrefs.SetInt("SSCurrentScene", 12);
            Scenes(4, 12);

            menu.DontContinueButton();
            Engine.Run(2f);

            Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
            Assert.Equal(0, PlayerPrefs.GetInt("SoftSaved"));
        }

        [Fact]
        public void ClosingTheOptionsShowsTheMenuWithAFreeCursor()
        {
            World.Reset();
            Scenes();

            // OptionsButton toggles. The first call hides MMCanvas, and the second shows it again
            // with the cursor visible and unlocked.
            menu.OptionsButton();
            Engine.Step();
            Assert.False(menu.MMCanvas.activeSelf);
            menu.OptionsButton();
            Engine.Step();
            Assert.True(menu.MMCanvas.activeSelf);
            Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);
        }

        [Fact]
        public void AClearBeforeAHeroIsChosenSavesNothingAndTheHeroIsSavedOncePicked()
        {
            World.Reset();
            // Scene 4 holds only the SOFTSAVE object, so any SoftSaved write must come from it.
            Engine.RegisterScene(4, "CharacterSelect", () => Engine.Create<SOFTSAVE>("SOFTSAVE"));
            Engine.LoadScene(4);
            Engine.Step();
            // A soft reset before CharacterInPlay is set writes nothing. After CharacterInPlay is
            // set to 3, one more Step writes SoftSaved = 1 and SSCharacterInPlay = 3.
            SOFTSAVE.DoSoftReset = true;
            Engine.Step();
            Assert.Equal(0, PlayerPrefs.GetInt("SoftSaved"));

            CharacterConfig.CharacterInPlay = 3;
            Engine.Step();
            Assert.Equal(1, PlayerPrefs.GetInt("SoftSaved"));
            Assert.Equal(3, PlayerPrefs.GetInt("SSCharacterInPlay"));
        }

        /// <summary>SOFTSAVE in a game scene writes the run; the menu's Continue reads it back.</summary>
        static void SaveIn(int scene)
        {
            Engine.RegisterScene(scene, "Saved", () => Engine.Create<SOFTSAVE>("SOFTSAVE"));
            Engine.LoadScene(scene);
            Engine.Step(3);
            Assert.Equal(1, PlayerPrefs.GetInt("SoftSaved"));
        }

        [Fact]
        public void ContinueRestoresWhatTheSoftSaveWroteAndLoadsTheSavedScene()
        {
            World.Reset();
            // These nonzero values are what SaveIn(12) stores. The block after it resets each
            // field to a different value, so every assertion after Continue passes only if the
            // save was read back.
            CharacterConfig.CharacterInPlay = 3;
            GlobalHealth.MaxHealth = 140;
            GlobalHealth.CurrentHealth = 90;
            GrayrockManager.FireCrystal2 = 1;
            AbandonedCityManager.UndeadMageX = 1;
            SunderedManager.FireDragonDefeated = 1;
            SaveIn(12);

            CharacterConfig.CharacterInPlay = 0;
            GlobalHealth.MaxHealth = GlobalHealth.CurrentHealth = 100;
            GrayrockManager.FireCrystal2 = 0;
            AbandonedCityManager.UndeadMageX = 0;
            SunderedManager.FireDragonDefeated = 0;
            Scenes(12);
            menu.ContinueButton();
            Engine.Run(2f);

            Assert.Equal(12, SceneManager.GetActiveScene().buildIndex);
            Assert.Equal(1, gameScenesBuilt);
            Assert.Equal(3, CharacterConfig.CharacterInPlay);
            Assert.Equal(140, GlobalHealth.MaxHealth);
            Assert.Equal(90, GlobalHealth.CurrentHealth);
            Assert.Equal(1, GrayrockManager.FireCrystal2);
            Assert.Equal(1, AbandonedCityManager.UndeadMageX);
            Assert.Equal(1, SunderedManager.FireDragonDefeated);
        }

        [Fact]
        public void ContinueFromAPortalSceneLoadsTheSceneBeforeThePortal()
        {
            World.Reset();
            CharacterConfig.CharacterInPlay = 1;
            // The save still records 35 as SSCurrentScene, yet Continue lands on 9, the other
            // registered scene. So Continue does not simply load the stored index when that index
            // is a portal scene.
            PortalManager.PortalEnterLocation = 2;
            SaveIn(35);
            Assert.Equal(35, PlayerPrefs.GetInt("SSCurrentScene"));

            Scenes(9, 35);
            menu.ContinueButton();
            Engine.Run(2f);

            Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);
        }
    }
}
