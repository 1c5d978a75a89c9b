/*
 * Checks how weapon upgrade points are spent and shown. Points go through WeaponUpgradeManager's
 * button callbacks, and WeaponUpgradeUI's text and level markers follow the result. The file also
 * covers UpgradeSoulManager's markers lighting from GlobalStats values, a WUPickup granting one
 * point and recording its area, and the Stormhold pickup staying taken across a soft save, a reset
 * and a continue. Each test calls World.Reset first because the checked state lives in static
 * fields such as GlobalStats and the weapon level fields. Each test ends by asserting that
 * Engine.Errors is empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// xUnit does not run tests in the same collection in parallel, which these tests need because
    /// they all read and write the same static fields.
    /// </summary>
    [Collection("Game")]
    public class UpgradeTests
    {
        [Fact]
        public void UpgradePointsRaiseAWeaponToLevelThreeAndTheScreenFollows()
        {
            World.Reset();
            // Two points are exactly enough to take the crossbow from level 1 to level 3, so the
            // final checks can expect zero points left.
            GlobalStats.WeaponUpgradePoints = 2;
            GlobalInventory.Crossbow = true;
            var manager = Engine.Create<WeaponUpgradeManager>("Upgrades");
            // OffFields switches the named markers off first, so any marker later found active
            // must have been turned on by the screen.
            var ui = Engine.Create<WeaponUpgradeUI>("Screen", setup: u => Loot.OffFields(u, "Weapon1L2", "Weapon1L3", "NoWeaponsAvailable"));
            // WEButtonNumberInput 1 makes this entry the crossbow's, so selecting it writes the
            // crossbow's next-level text into the description.
            var entry = Engine.Create<WeaponUpgradeButton>("CrossbowEntry", setup: b => World.Set(b, "WEButtonNumberInput", 1));
            entry.OnSelect(null);
            Engine.Step();
            // At level 1 the description describes level 2, and the counter shows the two unspent
            // points.
            Assert.Equal("Upon Level 2, bolts explode on impact.", ui.DescriptionText.text);
            Assert.Equal("2", ui.WeaponUpgradePtsNo.text);
            Assert.False(ui.NoWeaponsAvailable.activeSelf);

            // The first spend takes the crossbow from 1 to 2 and leaves one point. The description
            // moves on to level 3, and only the L2 marker lights.
            manager.UpButtonCB();
            Engine.Step();
            Assert.Equal(2, FireCrossbow.CrossbowLevel);
            Assert.Equal("Upon Level 3, bolts explode even bigger on impact.", ui.DescriptionText.text);
            Assert.True(ui.Weapon1L2.activeSelf);
            Assert.False(ui.Weapon1L3.activeSelf);

            // The second spend reaches level 3 with the last point. UpgradeSound has played once
            // per spend, the points-available indicator hides, and the description turns to the
            // level-up prompt.
            manager.UpButtonCB();
            Engine.Step();
            Assert.Equal(3, FireCrossbow.CrossbowLevel);
            Assert.Equal(0, GlobalStats.WeaponUpgradePoints);
            Assert.Equal(2, manager.UpgradeSound.playCount);
            Assert.True(ui.Weapon1L3.activeSelf);
            Assert.False(ui.WeaponUpgradePointsAvail.activeSelf);
            Assert.Equal("Level up to gain weapon upgrade points.", ui.DescriptionText.text);

            // Refused without points, and at level 3 with a point: nothing is spent.
            manager.UpButtonCB();
            // The press before this one is refused for lack of points. This one is refused because
            // level 3 is the cap. DisabledSound plays for both, and the restored point is kept.
            GlobalStats.WeaponUpgradePoints = 1;
            manager.UpButtonCB();
            Engine.Step();
            Assert.Equal(2, manager.DisabledSound.playCount);
            Assert.Equal(1, GlobalStats.WeaponUpgradePoints);
            Assert.Equal("Maximum capacity reached.", ui.DescriptionText.text);
            // DescEmpty clears the description to an empty string.
            ui.DescEmpty();
            Engine.Step();
            Assert.Equal("", ui.DescriptionText.text);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void EachUpgradeButtonRaisesItsOwnWeaponAndLightsItsOwnMarker()
        {
            World.Reset();
            // Ten points give one spend to each of the ten weapons, and the final check expects
            // all of them used.
            GlobalStats.WeaponUpgradePoints = 10;
            var manager = Engine.Create<WeaponUpgradeManager>("Upgrades");
            // The markers run from Weapon1L2 to Weapon10L2, so index i in buttons, levels and
            // markers all refer to the same weapon.
            var markers = Enumerable.Range(1, 10).Select(n => "Weapon" + n + "L2").ToArray();
            var ui = Engine.Create<WeaponUpgradeUI>("Screen", setup: u => Loot.OffFields(u, markers.Append("NoWeaponsAvailable").ToArray()));
            Action[] buttons = { manager.UpButtonCB, manager.UpButtonMW, manager.UpButtonGS, manager.UpButtonTA, manager.UpButtonPA,
                manager.UpButtonGhostS, manager.UpButtonGhostMagic, manager.UpButtonGhostFlame, manager.UpButtonGhostSpirit, manager.UpButtonGhostDag };
            Func<int>[] levels = { () => FireCrossbow.CrossbowLevel, () => SwingWand.WandLevel, () => SwingSword.GreatswordLevel, () => ThrowAxe.AxeLevel,
                () => SwingPolearm.PolearmLevel, () => GhostWeapons.GhostSwordLevel, () => GhostMagic.GhostMagicLevel, () => GhostWeapons.GhostFlameLevel,
                () => GhostWeapons.GhostSpiritLevel, () => GhostDaggers.GhostDaggerLevel };
            Engine.Step();
            // No weapon is owned after the reset, so the screen shows NoWeaponsAvailable.
            Assert.True(ui.NoWeaponsAvailable.activeSelf);
            for (int i = 0; i < 10; i++)
            {
                buttons[i]();
                Engine.Step();
                Assert.Equal(2, levels[i]());
                // After the press at index i, exactly the first i + 1 markers are lit, in order.
                // Each button lights only its own marker, and earlier markers stay on.
                Assert.Equal(markers.Take(i + 1), markers.Where(m => World.Get<GameObject>(ui, m).activeSelf));
            }
            Assert.Equal(0, GlobalStats.WeaponUpgradePoints);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SoulUpgradeMarkersComeOnAtTheirThresholdsAndStayOn()
        {
            World.Reset();
            // Reflection collects every private instance GameObject field of UpgradeSoulManager,
            // so all of its markers start off and all of them are checked.
            var names = typeof(UpgradeSoulManager).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(GameObject)).Select(f => f.Name).ToArray();
            var markers = new System.Collections.Generic.Dictionary<string, GameObject>();
            // OffFields returns the switched-off objects by field name, and the lambda keeps that
            // map for the final comparison.
            Engine.Create<UpgradeSoulManager>("Marks", setup: m => markers = Loot.OffFields(m, names));
            GlobalStats.PLifeUpgrade = 35;
            GlobalStats.PManaPotionPotencyUpgrade = 100;
            GlobalStats.PMagicSwordUpgrade = 1;
            GlobalStats.PMagicDef = 9;
            GlobalStats.PWeaponRerollMax = 2;
            GlobalStats.PItemFindUpgrade = 5;
            Engine.Step();
            // The life upgrade value drops to 0 after the markers have been lit. The B1 markers
            // still being expected shows that a lit marker does not switch off again.
            GlobalStats.PLifeUpgrade = 0;
            Engine.Step();
            // This is the complete set of lit markers: any marker missing from it must be off.
            var on = new[] { "B1U1", "B1U2", "B1U3", "B4U1", "B4U2", "B4U3", "B4U4", "B5U1", "B7U1", "B7U2", "B7U3", "B7U4", "B8U1", "B8U2", "B10U1" };
            // Both sides are sorted because the dictionary gives no order.
            Assert.Equal(on.OrderBy(n => n), markers.Where(m => m.Value.activeSelf).Select(m => m.Key).OrderBy(n => n));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void UpgradePointPickupRecordsItsAreaAndGivesOnePoint()
        {
            World.Reset();
            var quest = Engine.Create<QuestManager>("Quests");
            // The pickup is flagged for two areas, so one touch must record the point in both
            // RuinsManager and NorthRoadManager.
            var pickup = Engine.Create<WUPickup>("WUP", setup: p => { p.Ruins1 = true; p.NorthRoad2 = true; });
            World.Touch(pickup, "OnTriggerEnter");
            // The second touch gives nothing more: the point total stays at 1.
            World.Touch(pickup, "OnTriggerEnter");
            Assert.Equal(1, RuinsManager.WUP1);
            Assert.Equal(1, NorthRoadManager.WUP2);
            Assert.Equal(0, NorthRoadManager.WUP1);
            Assert.Equal(1, GlobalStats.WeaponUpgradePoints);
            Assert.Equal("WUPointAnim", pickup.TheWUP.GetComponent<Animation>().playing);
            Engine.Step();
            // After a step, QuestManager.WUPoint reads false while WUPText plays QuestTextAnim, so
            // the notice has run.
            Assert.False(QuestManager.WUPoint);
            Assert.Equal("QuestTextAnim", quest.WUPText.GetComponent<Animation>().playing);
            // Unity's bool conversion on an Object is false once it is destroyed, so these two
            // checks place the pickup's removal between 2.9 and 3.1 seconds.
            Engine.Run(2.9f);
            Assert.True(pickup);
            Engine.Run(0.2f);
            Assert.False(pickup);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void StormholdUpgradePointIsSavedResetAndContinuedSoItIsTakenOnce()
        {
            World.Reset();
            const int stormhold = 20;
            CharacterConfig.CharacterInPlay = 1;
            StormholdManager.DoOnce = true;
            // The menu scene holds the RESET and MainMenuFunction objects that the continue half
            // of the test uses.
            Engine.RegisterScene(1, "Menu", () =>
            {
                World.Player();
                Engine.Create<RESET>("Reset");
                Engine.Create<MainMenuFunction>("Menu");
            });
            Engine.RegisterScene(stormhold, "Stormhold", () =>
            {
                World.Player();
                Engine.Create<SOFTSAVE>("Save");
                Engine.Create<StormholdManager>("Stormhold");
                Engine.Create<WUPickup>("WUP", setup: p => p.Stormhold1 = true);
            });
            Engine.LoadScene(stormhold);
            Engine.Step();
            // Before being taken, the Stormhold pickup's marker is shown.
            Assert.True(Object.FindObjectOfType<StormholdManager>().TheWUP1.activeSelf);
            World.Touch(Object.FindObjectOfType<WUPickup>(), "OnTriggerEnter");
            Assert.Equal(1, StormholdManager.WUP1);
            // The soft save writes the taken pickup to SSWUPStormhold as 1.
            SOFTSAVE.DoSoftSave = true;
            Engine.Step();
            Assert.Equal(1, PlayerPrefs.GetInt("SSWUPStormhold"));

            // The reset brings StormholdManager.WUP1 back to 0, so the later reading of 1 can only
            // come from the save.
            RESET.DoReset = true;
            Engine.LoadScene(1);
            Engine.Step();
            Assert.Equal(0, StormholdManager.WUP1);
            // Continue is given three seconds to load the saved scene and restore WUP1.
            Object.FindObjectOfType<MainMenuFunction>().ContinueButton();
            Engine.Run(3f);
            Assert.Equal(stormhold, Engine.ActiveScene);
            Assert.Equal(1, StormholdManager.WUP1);
            Engine.Step();
            // With WUP1 restored, the marker is hidden, so the point cannot be taken a second
            // time.
            Assert.False(Object.FindObjectOfType<StormholdManager>().TheWUP1.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }
}
