/*
 * Exercises the weapon find flow. When WeaponFind is set, WeaponFindRoll plays a short roll; then
 * WeaponFindManager reveals one unowned weapon, pauses the game and offers take, reroll or
 * destroy. OwnAllBut fixes which of the ten weapons are owned, and Screen builds both components
 * and lets them start, so each test only raises the request flag and advances time. Rerolls, souls
 * and inventory flags are static, so World.Reset runs first.
 */
using EFPController;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class FindTests
    {
        /// <summary>
        /// Sets each of the ten GlobalInventory weapon flags by reflection: true unless the name is
        /// listed. So OwnAllBut("ThrowAxe") leaves exactly one weapon to find.
        /// </summary>
        static void OwnAllBut(params string[] unowned)
        {
            foreach (var name in new[] { "Crossbow", "MagicStaff", "GreatSword", "ThrowAxe", "PoleArm", "GhostSwords", "MagicBurst", "GhostFlame", "GhostSpirit", "GhostDagger" })
                typeof(GlobalInventory).GetField(name).SetValue(null, System.Array.IndexOf(unowned, name) < 0);
        }

        /// <summary>
        /// The holders and the destroy text start hidden so the screen can be seen switching them
        /// on. The single step lets both components run their setup.
        /// </summary>
        static (WeaponFindRoll roll, WeaponFindManager find) Screen()
        {
            World.Player();
            var roll = Engine.Create<WeaponFindRoll>("Roll", setup: r => r.WFRollHolder = World.Hidden("RollHolder"));
            var find = Engine.Create<WeaponFindManager>("Find", setup: f => { f.WFHolder = World.Hidden("Holder"); f.DestroyText1 = World.Hidden("Destroy1"); });
            Engine.Step();
            return (roll, find);
        }

        [Fact]
        public void BossWeaponFindRollsRevealsRerollsToAnotherAndTakesIt()
        {
            World.Reset();
            OwnAllBut("Crossbow", "GhostDagger");
            GlobalStats.WeaponRerollCurrent = 1;
            var (roll, find) = Screen();
            var look = GameObject.FindGameObjectWithTag("CameraRoot").GetComponent<SmoothLook>();

            // Raising the request starts the roll on the next step: the holder is shown and the
            // roll sound plays once.
            WeaponFindRoll.WeaponFind = true;
            Engine.Step();
            Assert.True(WeaponFindRoll.InWeaponRoll && roll.WFRollHolder.activeSelf);
            Assert.Equal(1, roll.WeaponRollsound.playCount);
            // After one second the roll has ended, and thirty more steps let the find screen
            // reveal its weapon.
            Engine.Run(1f);
            Assert.False(WeaponFindRoll.InWeaponRoll || roll.WFRollHolder.activeSelf);
            Engine.Step(30);
            // The pick between the two unowned weapons is random, so the test reads which one came
            // up and expects the other after the reroll.
            bool crossbow = find.WeaponFindText.text == "You found the Crossbow!";
            Assert.Equal(crossbow ? "You found the Crossbow!" : "You found the Ghost Daggers!", find.WeaponFindText.text);
            Assert.True(WeaponFindManager.InWeaponFind && find.WFHolder.activeSelf && UpgradeMenu.SoulStoneActive);
            // While the find screen is up, time scale is 0 and both the camera look and the
            // regular event manager are off.
            Assert.Equal(0f, Time.timeScale);
            Assert.False(look.enabled || find.EventManagerRegular.activeSelf);

            // Rerolling spends the only reroll, restores time scale 1 and raises WeaponFind again,
            // so the roll runs a second time.
            find.WFRerollButton();
            Assert.Equal(0, GlobalStats.WeaponRerollCurrent);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(look.enabled && WeaponFindRoll.WeaponFind);
            Engine.Run(1f);
            Engine.Step(30);
            Assert.Equal(crossbow ? "You found the Ghost Daggers!" : "You found the Crossbow!", find.WeaponFindText.text);

            // With no rerolls left, the button only plays the disabled sound.
            find.WFRerollButton();
            Assert.Equal(1, find.UIDisable.playCount);
            // Taking grants the shown weapon and leaves the other one unowned. It also closes the
            // screen, clears SoulStoneActive and relocks the cursor.
            find.WFTakeButton();
            Assert.Equal(!crossbow, GlobalInventory.Crossbow);
            Assert.Equal(crossbow, GlobalInventory.GhostDagger);
            Assert.False(WeaponFindManager.InWeaponFind || find.WFHolder.activeSelf || UpgradeMenu.SoulStoneActive);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            Assert.True(look.enabled && find.EventManagerRegular.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void WithNineOwnedTheFindCannotBeRerolledAndIsDestroyedForSouls()
        {
            World.Reset();
            // Only the throwing axe is unowned, so every roll must land on it.
            OwnAllBut("ThrowAxe");
            GlobalStats.WeaponRerollCurrent = 2;
            GlobalStats.Level = 7;
            GlobalInventory.Souls = 5;
            var (roll, find) = Screen();
            WeaponFindRoll.WeaponFind = true;
            Engine.Run(1f);
            Engine.Step(60);
            Assert.Equal("You found the Throwing Axe!", find.WeaponFindText.text);

            // Selecting entry number 1 shows why a reroll is impossible. Pressing reroll then only
            // plays the disabled sound and keeps both rerolls.
            Engine.Create<WFButton>("RerollEntry", setup: b => World.Set(b, "ButtonNumberInput", 1)).OnSelect(null);
            Engine.Step();
            Assert.Equal("There are no more weapons to roll for.", find.WFDesc.text);
            find.WFRerollButton();
            Assert.Equal(1, find.UIDisable.playCount);
            Assert.Equal(2, GlobalStats.WeaponRerollCurrent);

            // Entry number 2 selects destroy, which shows a gain of 70 at level 7. Destroying adds
            // it to the 5 souls held, giving 75, removes the axe and restores time scale 1.
            Engine.Create<WFButton>("DestroyEntry", setup: b => World.Set(b, "ButtonNumberInput", 2)).OnSelect(null);
            Engine.Step();
            Assert.Equal("70", find.WFDestroyGain.text);
            Assert.True(find.DestroyText1.activeSelf);
            find.WFDestroyButton();
            Assert.Equal(75, GlobalInventory.Souls);
            Assert.False(GlobalInventory.ThrowAxe);
            Assert.Equal(1f, Time.timeScale);

            // With all ten owned a request is dropped without a roll.
            GlobalInventory.ThrowAxe = true;
            // With all ten owned, the request is cleared at the next step and no roll starts. The
            // roll sound count stays at 1, from the earlier roll.
            WeaponFindRoll.WeaponFind = true;
            Engine.Step();
            Assert.False(WeaponFindRoll.WeaponFind || WeaponFindRoll.InWeaponRoll);
            Assert.Equal(1, roll.WeaponRollsound.playCount);
            Assert.Empty(Engine.Errors);
        }
    }
}
