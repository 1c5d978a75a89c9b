/*
 * Covers relic chests and relic displays: a random chest, a unique chest that grants the first
 * unowned relic, area managers that hide chests already opened, the town display and a story
 * relic. Relics holds the 100 relic object names, RelicG1 to RelicG50 and RelicS1 to RelicS50.
 * Chest fills those with hidden objects plus a soul prefab and an open-state object, and Flag maps
 * a relic name to its GlobalInventory bool. Chests open when OnTriggerStay brings the player in
 * range and Action is pressed.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class RelicTests
    {
        static readonly string[] Relics = Enumerable.Range(1, 50).SelectMany(n => new[] { "RelicG" + n, "RelicS" + n }).ToArray();

        /// <summary>
        /// When no open object is given, a hidden one is made, so its activeSelf shows whether the
        /// chest was opened.
        /// </summary>
        static T Chest<T>(GameObject soul, GameObject open = null) where T : Component =>
            Engine.Create<T>("Chest", setup: c => { Loot.OffFields(c, Relics); World.Set(c, "DropSoul", soul); World.Set(c, "RelicOpen", open ?? World.Hidden("Open")); });

        /// <summary>
        /// Index 5 is the G or S after "Relic" and the rest is the number, so "RelicS12" maps to
        /// the field Silver12.
        /// </summary>
        static System.Reflection.FieldInfo Flag(string relic) =>
            typeof(GlobalInventory).GetField((relic[5] == 'G' ? "Gold" : "Silver") + relic.Substring(6));

        [Fact]
        public void RandomChestGrantsTheRolledRelicOnceOrASoulWhenItIsOwned()
        {
            World.Reset();
            var soul = new GameObject("Soul");
            var chest = Chest<RelicSpawnRandom>(soul);
            Engine.Step();
            // Pressing Action before the player is in range does nothing, so no roll is made.
            Engine.Press("Action");
            Assert.Equal(0, chest.RelicRoll);
            World.Touch(chest, "OnTriggerStay");
            Assert.Equal("Open Chest", chest.ActionText.text);
            int hp = GlobalHealth.MaxHealth;
            float mp = GlobalMana.MaxMana;
            // Pressing twice must still grant only one relic.
            Engine.Press("Action");
            Engine.Press("Action");
            int roll = chest.RelicRoll;
            // Rolls 1 to 50 are gold relics and 51 to 100 silver; roll 63 would map to RelicS13.
            string relic = roll <= 50 ? "RelicG" + roll : "RelicS" + (roll - 50);
            Assert.True((bool)Flag(relic).GetValue(null));
            Assert.Equal(1, PlayerPrefs.GetInt("SaveRelic" + relic.Substring(5)));
            Assert.Equal(new[] { relic }, Relics.Where(r => World.Get<GameObject>(chest, r).activeSelf));
            // A gold relic brings RelicLife to 2 and raises max health by 2. A silver one does the
            // same for RelicMana and max mana.
            Assert.Equal(2, roll <= 50 ? GlobalStats.RelicLife : GlobalStats.RelicMana);
            Assert.Equal(2f, roll <= 50 ? GlobalHealth.MaxHealth - hp : GlobalMana.MaxMana - mp);
            Assert.Equal("Relic Found!", chest.ActionText.text);
            Assert.False(chest.RelicChest.activeSelf);
            Assert.True(chest.RelicOpen.activeSelf && SOFTSAVE.DoSoftSave);
            Assert.Equal(1, chest.OpenChest.playCount);
            Assert.Empty(World.Clones(soul));
            // Five seconds later the prompt and the open object are hidden again.
            Engine.Run(5f);
            Assert.False(chest.ActionDisplay.activeSelf || chest.RelicOpen.activeSelf);

            // The same roll on a relic already owned drops a soul at the spawn point instead.
            World.Reset();
            // The test expects the same roll after the reset. Marking that relic owned first makes
            // the chest drop a soul at its spawn point instead, with no relic stats and no save
            // key.
            Flag(relic).SetValue(null, true);
            soul = new GameObject("Soul");
            chest = Chest<RelicSpawnRandom>(soul);
            chest.itemSpawnPoint.position = new Vector3(3, 0, 4);
            World.Touch(chest, "OnTriggerStay");
            Engine.Press("Action");
            Assert.Equal(roll, chest.RelicRoll);
            Assert.Equal(new Vector3(3, 0, 4), Assert.Single(World.Clones(soul)).transform.position);
            Assert.Equal(0, GlobalStats.RelicLife + GlobalStats.RelicMana);
            Assert.Equal(0, PlayerPrefs.GetInt("SaveRelic" + relic.Substring(5)));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void UniqueChestGrantsTheFirstUnownedRelicOrASoulWhenAllAreOwned()
        {
            World.Reset();
            // With gold 1, 2, 3 and 5 owned, the unique chest must give Gold4, the first unowned
            // in order.
            GlobalInventory.Gold1 = GlobalInventory.Gold2 = GlobalInventory.Gold3 = GlobalInventory.Gold5 = true;
            var soul = new GameObject("Soul");
            var chest = Chest<RelicSpawnUnique>(soul);
            World.Touch(chest, "OnTriggerStay");
            Engine.Press("Action");
            Assert.True(GlobalInventory.Gold4);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveRelicG4"));
            Assert.Equal(new[] { "RelicG4" }, Relics.Where(r => World.Get<GameObject>(chest, r).activeSelf));
            Assert.Equal(2, GlobalStats.RelicLife);
            Assert.Empty(World.Clones(soul));

            // With every relic owned except RelicS50, the next chest grants it. The chest after
            // that, with all owned, drops the only soul clone and leaves RelicMana at 2.
            foreach (var r in Relics) Flag(r).SetValue(null, r != "RelicS50");
            var last = Chest<RelicSpawnUnique>(soul);
            World.Touch(last, "OnTriggerStay");
            Engine.Press("Action");
            Assert.True(GlobalInventory.Silver50);
            Assert.Equal(2, GlobalStats.RelicMana);
            var full = Chest<RelicSpawnUnique>(soul);
            World.Touch(full, "OnTriggerStay");
            Engine.Press("Action");
            Assert.Single(World.Clones(soul));
            Assert.Equal(2, GlobalStats.RelicMana);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void OpenedGraveyardDungeonChestStaysHiddenOnTheNextVisit()
        {
            World.Reset();
            // DoOnce and all five relic chances at 1 set up the dungeon manager to show every
            // chest when the scene loads.
            GYDungeonManager.DoOnce = true;
            GYDungeonManager.RelicChance1 = GYDungeonManager.RelicChance2 = GYDungeonManager.RelicChance3 = 1;
            GYDungeonManager.RelicChance4 = GYDungeonManager.RelicChance5 = 1;
            GYDungeonManager dungeon = null;
            RelicSpawnRandom chest = null;
            // The builder registered for scene 6 lets LoadScene create the player, the manager and
            // a chest whose open object carries RelicOpenChest marking dungeon chest 3.
            Engine.RegisterScene(6, "GYDungeon", () =>
            {
                World.Player();
                dungeon = Engine.Create<GYDungeonManager>("Dungeon", setup: d =>
                    Loot.OffFields(d, "RelicChest1", "RelicChest2", "RelicChest3", "RelicChest4", "RelicChest5"));
                var open = World.Hidden("Open");
                open.AddComponent<RelicOpenChest>().GYDungeonRelicChest3 = 1;
                chest = Chest<RelicSpawnRandom>(new GameObject("Soul"), open);
            });
            Engine.LoadScene(6);
            Engine.Step();
            Assert.True(dungeon.RelicChest3.activeSelf);
            World.Touch(chest, "OnTriggerStay");
            Engine.Press("Action");
            Engine.Step();

            // On the second load, only chest 3 stays hidden.
            Engine.LoadScene(6);
            Engine.Step();
            Assert.Equal(new[] { true, true, false, true, true },
                new[] { dungeon.RelicChest1, dungeon.RelicChest2, dungeon.RelicChest3, dungeon.RelicChest4, dungeon.RelicChest5 }.Select(c => c.activeSelf));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void OpenedInnerNekroWestSpireAndAbandonedCityChestsStayHidden()
        {
            World.Reset();
            World.Player();
            NekroInnerManager.DoOnce = true;
            NekroInnerManager.RelicChance9 = 1;
            AbandonedCityManager.DoOnce = 1;
            AbandonedCityManager.RelicChance5 = 1;
            // The open object marks four chests as opened. After one step,
            // ForestManager.RelicChance2 reads 1.
            var open = Engine.Create<RelicOpenChest>("Open", setup: o => { o.NekroChest9 = 1; o.WestSpireChest = 1; o.AbandonedCityChest5 = 1; o.ForestRelicChest2 = 1; });
            Engine.Step();
            Assert.Equal(1, ForestManager.RelicChance2);

            // Managers created after that hide the marked chests. The frozen north's chest 1 is
            // expected hidden too, with no setup.
            var nekro = Engine.Create<NekroInnerManager>("Nekro", setup: m => Loot.OffFields(m, "RelicChest9"));
            var city = Engine.Create<AbandonedCityManager>("City", setup: m => Loot.OffFields(m, "RelicChest5"));
            var north = Engine.Create<FrozenNorthManager>("North");
            Engine.Step();
            Assert.False(nekro.RelicChest9.activeSelf);
            Assert.False(city.RelicChest5.activeSelf);
            Assert.False(north.RelicChest1.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TownDisplayShowsOwnedRelicsWhileThePlayerIsInside()
        {
            World.Reset();
            // Only owned relics are shown, and the group only while the player is inside the
            // trigger.
            GlobalInventory.Gold3 = GlobalInventory.Silver50 = true;
            var town = Engine.Create<RelicsInTown>("Town", setup: t => Loot.OffFields(t, Relics));
            Engine.Step();
            Assert.Equal(new[] { "RelicG3", "RelicS50" }, Relics.Where(r => World.Get<GameObject>(town, r).activeSelf).OrderBy(r => r));
            Assert.False(town.RelicGroup.activeSelf);
            World.Touch(town, "OnTriggerEnter");
            Assert.True(town.RelicGroup.activeSelf);
            World.Touch(town, "OnTriggerExit");
            Assert.False(town.RelicGroup.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void StoryRelicIsPickedUpOnceAndUnlocksItsAchievement()
        {
            World.Reset();
            Engine.Create<SteamManager>("Steam");
            var relic = Engine.Create<PickUpRelic>("Relic", setup: r => { r.PickUpMessage = "Take the relic"; r.MysanaRelic = true; });
            // Action outside range does nothing. Two in-range presses must pick the relic up once:
            // one sound, one achievement store counted by SteamUserStats.storeCount, and the item
            // group hidden.
            Engine.Press("Action");
            Assert.Equal(0, GlobalInventory.MysanaRelic);
            World.Touch(relic, "OnTriggerStay");
            Assert.Equal("Take the relic", relic.ActionText.text);
            Engine.Press("Action");
            World.Touch(relic, "OnTriggerStay");
            Engine.Press("Action");
            Assert.Equal(1, GlobalInventory.MysanaRelic);
            Assert.Equal(1, relic.ItemSound.playCount);
            Assert.Equal(1, SteamUserStats.storeCount);
            Assert.False(relic.ItemGroup.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }
}
