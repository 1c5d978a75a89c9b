/*
 * Checks PauseMenu1. Pausing shows the run's stats, relics and weapons, freezes time, frees the
 * cursor and disables SmoothLook, and unpausing undoes all of this. The file also covers the
 * screens that refuse pausing, the tab buttons, the options overlay, the cheat tab, and the main
 * menu button that wipes the run. Scene spawns the player and the menu with its pause screen
 * hidden.
 */
using System;
using EFPController;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class PauseMenuTests
    {
        static PauseMenu1 Scene()
        {
            World.Player();
            var menu = Engine.Create<PauseMenu1>("PauseMenu", null, p => p.PauseScreen1 = World.Hidden("PauseScreen"));
            Engine.Step();
            return menu;
        }

        /// <summary>
        /// SmoothLook sits on the object tagged CameraRoot, and the tests expect it disabled while
        /// paused.
        /// </summary>
        static SmoothLook Look() => GameObject.FindGameObjectWithTag("CameraRoot").GetComponent<SmoothLook>();

        [Fact]
        public void PauseShowsTheRunFreezesTimeAndTheMainMenuButtonWipesTheRun()
        {
            World.Reset();
            Engine.RegisterScene(1, "MainMenu", () => Engine.Create<RESET>("Reset"));
            CharacterConfig.CharacterInPlay = 2;
            GlobalStats.Level = 4;
            GlobalHealth.CurrentHealth = 80;
            GlobalMana.CurrentMana = 37.9f;
            GlobalInventory.Crossbow = true;
            GlobalInventory.Gold3 = GlobalInventory.Gold9 = GlobalInventory.Silver1 = true;
            GlobalInventory.Souls = 250;
            var menu = Scene();

            Engine.Press("PauseMenu");
            Assert.True(PauseMenu1.PauseMenuActive);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(menu.PauseScreen1.activeSelf && Cursor.visible && !Look().enabled);
            // Mana of 37.9 shows as "37", so the fraction is dropped rather than rounded.
            Assert.Equal(("4", "80", "37"), (menu.PMLevel.text, menu.PMcEnd.text, menu.PMcMana.text));
            // Gold3 and Gold9 count as two gold relics, and Silver1 as one silver.
            Assert.Equal(("2", "1"), (menu.GoldRelicTotalNo.text, menu.SilverRelicTotalNo.text));
            Assert.True(menu.Weapon1Group.activeSelf && menu.IcCrossbow.activeSelf && menu.IcBalthorAxe.activeSelf);
            Assert.False(menu.Weapon2Group.activeSelf || menu.IcHerwigSword.activeSelf);
            // Opening the pause menu stores the current souls in SaveSouls.
            Assert.Equal(250, PlayerPrefs.GetInt("SaveSouls"));

            // The stats tab replaces the weapon upgrade tab, which is the default one shown.
            menu.StatsButton();
            Engine.Step();
            Assert.True(menu.StatsMenu.activeSelf);
            Assert.False(menu.WeaponUpgradeMenu.activeSelf);

            // Unpausing restores time scale 1, locks the cursor and re-enables SmoothLook.
            Engine.Press("PauseMenu");
            Assert.False(PauseMenu1.PauseMenuActive || menu.PauseScreen1.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            Assert.True(Look().enabled);

            menu.ExitGame();
            Assert.Equal(1, Application.quitCount);

            // From the pause menu, the main menu button loads scene 1 within two steps, restores
            // time scale and resets the run: character 0, level 1, no crossbow.
            Engine.Press("PauseMenu");
            menu.MMButton();
            Engine.Step(2);
            Assert.Equal(1, Engine.ActiveScene);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal((0, 1), (CharacterConfig.CharacterInPlay, GlobalStats.Level));
            Assert.False(PauseMenu1.PauseMenuActive || GlobalInventory.Crossbow);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PauseIsRefusedUnderOtherScreensAndTabsFollowTheSwitch()
        {
            World.Reset();
            var menu = Scene();
            Action<bool>[] blockers =
            {
                b => GlobalHealth.PlayerDied = b, b => UpgradeMenu.SoulStoneActive = b,
                b => PauseMenu1.WeaponUpgradeOnLevelup = b, b => WeaponFindManager.InWeaponFind = b,
                b => WeaponFindRoll.InWeaponRoll = b, b => MainMenuFunction.OptionsButtonSwitch = b,
            };
            foreach (var block in blockers)
            {
                // Each blocker is raised only for the press, which must leave the game unpaused
                // and time running.
                block(true);
                Engine.Press("PauseMenu");
                block(false);
                Assert.False(PauseMenu1.PauseMenuActive);
                Assert.Equal(1f, Time.timeScale);
            }

            // The tab already shown only plays the disabled sound.
            menu.WeaponUpgradeButton();
            // DisableSound plays once, and UISound does not play.
            Assert.Equal((1, 0), (menu.DisableSound.playCount, menu.UISound.playCount));

            // Options opened over the pause screen hide it, and the pause input waits.
            Engine.Press("PauseMenu");
            // Options opened over the pause screen hide it and EventSystemRegular. A pause press
            // while options are open does not unpause, and closing options restores both with the
            // cursor free.
            menu.SettingsButton();
            Engine.Step();
            Assert.False(menu.PauseScreen1.activeSelf || menu.EventSystemRegular.activeSelf);
            Engine.Press("PauseMenu");
            Assert.True(PauseMenu1.PauseMenuActive);
            menu.SettingsButton();
            Engine.Step();
            Assert.True(menu.PauseScreen1.activeSelf && menu.EventSystemRegular.activeSelf);
            Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);

            // The cheat tab goes with its button in the same frame.
            PauseMenu1.CheatMenuOn = true;
            Engine.Step();
            menu.CheatButton();
            Engine.Step();
            Assert.True(menu.CheatMenuButton.activeSelf && menu.CheatMenu.activeSelf);
            // CheatMenuOff removes the button and the tab in one step and falls back to the weapon
            // upgrade tab.
            PauseMenu1.CheatMenuOff = true;
            Engine.Step();
            Assert.False(menu.CheatMenuButton.activeSelf || menu.CheatMenu.activeSelf);
            Assert.True(menu.WeaponUpgradeMenu.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheBoltIconShowsWithTheCrossbowDrawn()
        {
            World.Reset();
            CharacterConfig.CharacterInPlay = 1;
            GlobalInventory.Crossbow = true;
            var menu = Scene();

            // Key No3 equips weapon 3, the crossbow for this character, and the pause screen then
            // shows the bolt icon.
            Engine.PressButton("No3");
            Engine.Step();
            Assert.Equal(3, WeaponSwap.WeaponEquip);
            Engine.Press("PauseMenu");
            Assert.True(menu.IconBolt.activeSelf);

            // The menu is closed before swapping to weapon 2, and the icon is gone when it
            // reopens.
            Engine.Press("PauseMenu");
            Engine.PressButton("No2");
            Engine.Step();
            Engine.Press("PauseMenu");
            Assert.False(menu.IconBolt.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }
}
