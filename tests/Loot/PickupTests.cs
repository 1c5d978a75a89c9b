/*
 * Checks the small pickup and drop components: random drop containers, soul, potion and ammo
 * pickups, the ammo counter, a cheat pickup, and breakable pots with set-dressing spawners. Each
 * test resets the world, builds components with Engine.Create and a setup lambda, and triggers
 * them with World.Touch or SendMessage. It then advances time to check what was spawned, granted,
 * hidden or destroyed, and expects Engine.Errors to stay empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class PickupTests
    {
        [Fact]
        public void DropContainersSpawnWhatTheirRollBandGives()
        {
            World.Reset();
            GlobalInventory.Crossbow = true;
            GlobalStats.PSoulFindUpgrade = 5;
            GlobalStats.PItemFindUpgrade = 4;
            // One plain object per drop prefab. World.Clones later finds the copies each container
            // spawns from it.
            var prefabs = new[] { "DropSoul", "DropBolt", "DropAxe", "DropLifePotion", "DropManaPotion" }.ToDictionary(n => n, n => new GameObject(n));
            // 400 containers, each with its own spawn point at x = i, so a clone's x position
            // tells which container made it.
            var drops = Enumerable.Range(0, 400).Select(i => Engine.Create<RegularItemDrop>("Drop", setup: d =>
            {
                foreach (var p in prefabs) World.Set(d, p.Key, p.Value);
                d.itemSpawnPoint = new GameObject("Spawn").transform;
                d.itemSpawnPoint.position = new Vector3(i, 0, 0);
            })).ToList();
            // One step lets every container roll and spawn.
            Engine.Step();
            var seen = new HashSet<string>();
            for (int i = 0; i < drops.Count; i++)
            {
                // itemGen and ammoGen are read back from each container to build its expected
                // drops. Under 25 gives a soul; 42 to 59 with ammoGen 1 gives bolts, with the
                // crossbow owned; 99 gives a life potion and 100 a mana potion. No band expects an
                // axe.
                int roll = World.Get<int>(drops[i], "itemGen"), ammo = World.Get<int>(drops[i], "ammoGen");
                var expected = new List<string>();
                if (roll < 25) expected.Add("DropSoul");
                if (roll >= 42 && roll <= 59 && ammo == 1) expected.Add("DropBolt");
                if (roll == 99) expected.Add("DropLifePotion");
                if (roll == 100) expected.Add("DropManaPotion");
                // Clones are matched to this container by x. got lists prefab names in the
                // dictionary's enumeration order, and the expected list is built in the same
                // relative order.
                var got = prefabs.Where(p => World.Clones(p.Value).Any(c => c.transform.position.x == i)).Select(p => p.Key).ToList();
                Assert.Equal(expected, got);
                seen.UnionWith(got);
            }
            // Across 400 containers, each of the four expected kinds must turn up at least once,
            // and the axe never does.
            Assert.Equal(4, seen.Count);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SoulsAreCollectedOnceWithTheDifficultyMultiplier()
        {
            // With difficulty 2 and level 4, a 10-soul pickup gives 30. Touching it twice still
            // counts once.
            World.Reset();
            GlobalStats.DifficultyLvl = 2;
            GlobalStats.Level = 4;
            var soul = Engine.Create<SoulPickup>("Soul", setup: s => s.SoulNo = 10);
            var bonus = Engine.Create<SoulPickupBonus>("Bonus", setup: s => s.SoulNo = 10);
            World.Touch(soul, "OnTriggerEnter");
            World.Touch(soul, "OnTriggerEnter");
            Assert.Equal(30, GlobalInventory.Souls);
            Assert.True(SoulPanel.Collected);
            Assert.Equal("SoulCollectAnim", soul.TheSoul.GetComponent<Animation>().playing);
            Assert.Equal(1, soul.SoulPickupSound.playCount);
            // The pickup sound's pitch is randomised within 0.85 to 1.15.
            Assert.InRange(soul.SoulPickupSound.pitch, 0.85f, 1.15f);
            // The bonus pickup with the same SoulNo adds 42, reaching 72.
            World.Touch(bonus, "OnTriggerEnter");
            Assert.Equal(72, GlobalInventory.Souls);
            // At difficulty 3 a fresh 10-soul pickup adds 50, reaching 122.
            GlobalStats.DifficultyLvl = 3;
            World.Touch(Engine.Create<SoulPickup>("Soul", setup: s => s.SoulNo = 10), "OnTriggerEnter");
            Assert.Equal(122, GlobalInventory.Souls);

            // The soul visual is hidden within half a second. The object survives to 3.4 seconds
            // and is gone by 3.6, along with the bonus pickup.
            Engine.Run(0.5f);
            Assert.False(soul.TheSoul.activeSelf);
            Engine.Run(2.9f);
            Assert.True(soul);
            Engine.Run(0.2f);
            Assert.False(soul || bonus);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PotionAndAmmoPickupsAreTakenOnlyBelowTheirCap()
        {
            World.Reset();
            // Life potions at 3 and axes at 50 are at their caps, so those pickups are refused.
            // Mana goes from 1 to 2 and bolts from 90 to 110.
            GlobalInventory.LifePotion = 3;
            GlobalInventory.ManaPotion = 1;
            FireCrossbow.BoltCount = 90;
            ThrowAxe.AxeCount = 50;
            var life = Engine.Create<LifePotionPickup>("Life");
            var mana = Engine.Create<ManaPotionPickup>("Mana");
            var bolts = Engine.Create<BoltsPickup>("Bolts");
            var axes = Engine.Create<AxePickup>("Axes");
            foreach (Component p in new Component[] { life, mana, bolts, axes }) World.Touch(p, "OnTriggerEnter");
            Assert.Equal(3, GlobalInventory.LifePotion);
            Assert.Equal(2, GlobalInventory.ManaPotion);
            Assert.Equal(110, FireCrossbow.BoltCount);
            Assert.Equal(50, ThrowAxe.AxeCount);
            // A refused pickup plays no sound.
            Assert.Equal(0, axes.ItemPickupSound.playCount);

            // Dropping life potions to 2 lets the life pickup take effect on its next touch. The
            // mana pickup, already taken, adds nothing.
            GlobalInventory.LifePotion = 2;
            World.Touch(life, "OnTriggerEnter");
            World.Touch(mana, "OnTriggerEnter");
            Assert.Equal(3, GlobalInventory.LifePotion);
            Assert.Equal(2, GlobalInventory.ManaPotion);
            // Taken pickups hide their visual within 0.1 seconds. Life and mana are destroyed by
            // 2.2 seconds and bolts only by 3.2, while the refused axe pickup stays.
            Engine.Run(0.1f);
            Assert.False(life.ThePotion.activeSelf || bolts.TheItem.activeSelf);
            Assert.True(axes.TheItem.activeSelf);
            Engine.Run(2.1f);
            Assert.False(life || mana);
            Assert.True(bolts && axes);
            Engine.Run(1f);
            Assert.False(bolts);
            Assert.True(axes);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AmmoCounterShowsTheEquippedWeaponsAmmo()
        {
            World.Reset();
            FireCrossbow.BoltCount = 42;
            ThrowAxe.AxeCount = 17;
            var box = Engine.Create<AmmoBoxScript>("Ammo", setup: a => Loot.OffFields(a, "AmmoBox", "AxeIcon", "BoltIcon"));
            // WeaponEquip 3 shows the box with the bolt icon and bolt count. 6 shows the axe icon
            // and axe count, and 5 hides the box.
            WeaponSwap.WeaponEquip = 3;
            Engine.Step();
            Assert.True(box.AmmoBox.activeSelf && box.BoltIcon.activeSelf);
            Assert.False(box.AxeIcon.activeSelf);
            Assert.Equal("42", box.AmmoNumber.text);
            WeaponSwap.WeaponEquip = 6;
            Engine.Step();
            Assert.True(box.AmmoBox.activeSelf && box.AxeIcon.activeSelf);
            Assert.False(box.BoltIcon.activeSelf);
            Assert.Equal("17", box.AmmoNumber.text);
            WeaponSwap.WeaponEquip = 5;
            Engine.Step();
            Assert.False(box.AmmoBox.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void CheatPickupGrantsEveryTickedCheatOnce()
        {
            World.Reset();
            FireCrossbow.BoltCount = ThrowAxe.AxeCount = 5;
            // All four cheat flags are ticked, and two touches must grant once: the weapon flags
            // checked below, 100 bolts and 100 axes (5 to 105), 2500 souls, 10 upgrade points and
            // 1000 experience.
            var cheat = Engine.Create<TestPickup>("Cheat", setup: c => { c.CheatWeapons = c.CheatSouls = c.CheatWP = c.CheatExp = true; });
            World.Touch(cheat, "OnTriggerEnter");
            World.Touch(cheat, "OnTriggerEnter");
            Assert.True(GlobalInventory.Crossbow && GlobalInventory.PoleArm && GlobalInventory.GhostDagger && GlobalInventory.GhostSpirit);
            Assert.Equal(105, FireCrossbow.BoltCount);
            Assert.Equal(105, ThrowAxe.AxeCount);
            Assert.Equal(2500, GlobalInventory.Souls);
            Assert.Equal(10, GlobalStats.WeaponUpgradePoints);
            Assert.Equal(1000, GlobalStats.Experience);
            // The cheat pickup removes itself within two steps.
            Engine.Step(2);
            Assert.False(cheat);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void BreakablesShatterOnWeaponHitsAndSetDressingRollsOnce()
        {
            World.Reset();
            var broken = new GameObject("Broken");
            // Pot builds a breakable at the given x with scale 2, so broken copies can be matched
            // to it by x and must keep that scale.
            Destructible Pot(float x) => Engine.Create<Destructible>("Pot", setup: d =>
            {
                d.brokenVariant = broken;
                d.transform.position = new Vector3(x, 1, 0);
                d.transform.localScale = new Vector3(2, 2, 2);
            });
            var hit = Pot(1);
            var bashed = Pot(2);
            var kept = Pot(3);
            // An Axe-tagged trigger and a BashEnemy message each break a pot; an Enemy-tagged
            // trigger does not.
            World.Touch(hit, "OnTriggerEnter", "Axe");
            bashed.SendMessage("BashEnemy", 5, SendMessageOptions.DontRequireReceiver);
            World.Touch(kept, "OnTriggerEnter", "Enemy");
            // Two collisions on the kept pot, at relative velocity 0.5 and 3, are expected to play
            // one impact effect in total across its three effects.
            kept.SendMessage("OnCollisionEnter", new Collision(null, new Vector3(0.5f, 0, 0)), SendMessageOptions.DontRequireReceiver);
            kept.SendMessage("OnCollisionEnter", new Collision(null, new Vector3(0, 3, 0)), SendMessageOptions.DontRequireReceiver);
            Engine.Step();
            Assert.False(hit || bashed);
            Assert.True(kept);
            Assert.Equal(new[] { 1f, 2f }, World.Clones(broken).Select(c => c.transform.position.x).OrderBy(x => x));
            Assert.All(World.Clones(broken), c => Assert.Equal(new Vector3(2, 2, 2), c.transform.localScale));
            Assert.Equal(1, kept.ImpactFx1.playCount + kept.ImpactFx2.playCount + kept.ImpactFx3.playCount);

            // Set dressing rolls once at setup. One of three sounds is shown, PotSpawn with
            // TotalSpawnChance 2 shows only Pot1, a default SpawnChance keeps its object, and
            // chanceToSpawn 1000 removes it.
            var sound = Engine.Create<PotBreakSound>("Sound", setup: s => Loot.OffFields(s, "Sound1", "Sound2", "Sound3"));
            var pots = Engine.Create<PotSpawn>("Pots", setup: p => { p.TotalSpawnChance = 2; Loot.OffFields(p, Enumerable.Range(1, 12).Select(n => "Pot" + n).ToArray()); });
            var bone = Engine.Create<BoneDropSk>("Bone");
            var always = Engine.Create<SpawnChance>("Always");
            var rare = Engine.Create<SpawnChance>("Rare", setup: s => s.chanceToSpawn = 1000);
            Engine.Step();
            Assert.Equal(1, new[] { sound.Sound1, sound.Sound2, sound.Sound3 }.Count(s => s.activeSelf));
            Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, 11)), Enumerable.Range(1, 12).Select(n => World.Get<GameObject>(pots, "Pot" + n).activeSelf));
            Assert.True(always);
            Assert.False(rare);
            // The bone drop still exists at 0.9 seconds and is gone by 1.1.
            Engine.Run(0.9f);
            Assert.True(bone);
            Engine.Run(0.2f);
            Assert.False(bone);
            Assert.Empty(Engine.Errors);
        }
    }
}
