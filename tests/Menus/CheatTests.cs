/*
 * Checks the cheat menu. Five presses of the backquote key inside a CheatonEnter zone unlock it,
 * and leaving the zone restarts the count. CheatMenuPanel's buttons each grant a bonus once,
 * recording use in PlayerPrefs, and a saved use brings the menu back when a panel starts.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class CheatTests
    {
        /// <summary>
        /// Each round presses the key, reports the player still inside the zone, then runs 0.1
        /// seconds, so every press is seen while in the zone.
        /// </summary>
        static void PressInZone(CheatonEnter zone, int times)
        {
            for (int i = 0; i < times; i++)
            {
                Engine.PressButton("`");
                World.Touch(zone, "OnTriggerStay");
                Engine.Run(0.1f);
            }
        }

        [Fact]
        public void FiveKeyPressesOpenTheCheatTabAndEachBonusIsGrantedOnce()
        {
            World.Reset();
            World.Player();
            GlobalInventory.LifePotion = GlobalInventory.ManaPotion = 1;
            // The cheat button starts hidden, so finding it active later shows the unlock turned
            // it on.
            var pause = Engine.Create<PauseMenu1>("PauseMenu", null, p => p.CheatMenuButton = World.Hidden("CheatButton"));
            var zone = Engine.Create<CheatonEnter>("CheatZone", null, c => { c.DemoScreen = true; c.NecroslayerTitle = World.Hidden("Title"); });
            var panel = Engine.Create<CheatMenuPanel>("CheatPanel", null, c => c.CheatScreen = World.Hidden("CheatScreen"));

            PressInZone(zone, 5);
            // With DemoScreen set, the unlock also shows the title and hides PlayCanvas.
            Assert.True(pause.CheatMenuButton.activeSelf && zone.NecroslayerTitle.activeSelf);
            Assert.False(zone.PlayCanvas.activeSelf);

            // Opens the pause menu and the cheat tab, then presses all three bonus buttons while
            // paused.
            Engine.Press("PauseMenu");
            pause.CheatButton();
            panel.Level5CheatButton();
            panel.WeaponRollCheatButton();
            panel.PotionCheatButton();
            Engine.Step();
            Assert.True(pause.CheatMenu.activeSelf && panel.CheatScreen.activeSelf);
            // Potions go from 1 to 6 at once. Experience and the weapon roll stay unapplied until
            // the pause closes.
            Assert.Equal((6, 6), (GlobalInventory.LifePotion, GlobalInventory.ManaPotion));
            Assert.Equal(0, GlobalStats.Experience);
            Assert.False(WeaponFindRoll.WeaponFind);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveUsedCheat"));
            // Each used bonus is saved as 2, alongside SaveUsedCheat set to 1.
            Assert.Equal((2, 2, 2), (PlayerPrefs.GetInt("SaveCheatBoost"), PlayerPrefs.GetInt("SaveCheatWeapon"), PlayerPrefs.GetInt("SaveCheatPotions")));

            Engine.Press("PauseMenu");
            Engine.Step(2);
            // Two steps after unpausing, the boost has given 1000 experience and the weapon roll
            // is active.
            Assert.Equal(1000, GlobalStats.Experience);
            Assert.True(WeaponFindRoll.WeaponFind);

            // Repeat presses are refused: Deny plays twice and the potion count stays at 6.
            panel.Level5CheatButton();
            panel.PotionCheatButton();
            Assert.Equal(2, panel.Deny.playCount);
            Assert.Equal(6, GlobalInventory.LifePotion);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void LeavingTheZoneResetsTheCountAndASavedUseIsRestored()
        {
            World.Reset();
            var zone = Engine.Create<CheatonEnter>("CheatZone");
            PressInZone(zone, 4);
            // Leaving after four presses restarts the count. Four more presses make eight in
            // total, yet nothing unlocks and no sound plays, until the fifth press after
            // re-entering.
            World.Touch(zone, "OnTriggerExit");
            PressInZone(zone, 4);
            Assert.False(PauseMenu1.CheatMenuOn);
            Assert.Equal(0, zone.PlaySound.playCount);
            PressInZone(zone, 1);
            Assert.True(PauseMenu1.CheatMenuOn);

            PauseMenu1.CheatMenuOn = false;
            // The flag is cleared, then a saved use is stored along with the boost already marked
            // as taken (2).
            PlayerPrefs.SetInt("SaveUsedCheat", 1);
            PlayerPrefs.SetInt("SaveCheatBoost", 2);
            var panel = Engine.Create<CheatMenuPanel>("CheatPanel", null, c => c.CheatScreen = World.Hidden("CheatScreen"));
            Engine.Step(2);
            // Within two steps the new panel reads the save, turning the cheat menu and its screen
            // back on.
            Assert.True(PauseMenu1.CheatMenuOn && panel.CheatScreen.activeSelf);
            // The boost is refused because the save marks it as used, so experience stays at 0.
            panel.Level5CheatButton();
            Engine.Step();
            Assert.Equal(1, panel.Deny.playCount);
            Assert.Equal(0, GlobalStats.Experience);
            // The weapon roll has no saved use, so it is still granted.
            panel.WeaponRollCheatButton();
            Engine.Step();
            Assert.True(WeaponFindRoll.WeaponFind);
            Assert.Empty(Engine.Errors);
        }
    }
}
