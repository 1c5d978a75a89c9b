/*
 * Tests quest pickups, breakable quest objects, candles and memory shards. Each test builds the
 * component in a reset world, drives it with enter, press, leave and timed engine runs, then
 * checks the static quest, inventory, save and stats fields it should change. The shared "Game"
 * collection keeps these tests from running in parallel with other tests that read and write the
 * same static state. Timed steps use exact second counts, so the assertions pin down when each
 * text box, fade or destroy happens.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Visit;

namespace Game.Tests
{
    [Collection("Game")]
    public class QuestItemTests
    {
        [Fact]
        public void PickingUpAQuestItemAppliesEveryTickedEffectOnce()
        {
            World.Reset();
            // Starting the staff quest at 10 shows the pickup moves it to 20. The next test starts
            // from zero and gets 25 instead.
            QuestManager.SSQuest = 10;
            var item = Make<PickupItemForQuest>(p => { p.PickUpMessage = "Take the staff"; p.SSQuest = p.IceShard = p.Herb = p.RedMagicQuest = true; });
            // Pressing before entering the trigger must do nothing, so the sound count stays at
            // zero.
            Press();
            Assert.Equal(0, item.ItemSound.playCount);
            Enter(item);
            Assert.Equal("Take the staff", item.ActionText.text);
            Press();
            Assert.Equal(1, item.ItemSound.playCount);
            // The SSQuest flag moves the quest from 10 to 20 and also sets IceStaff and
            // QuestUpdate.
            Assert.Equal(20, QuestManager.SSQuest);
            Assert.True(GlobalInventory.IceStaff && QuestManager.QuestUpdate);
            Assert.Equal(1, GlobalInventory.IceShard);
            // The ice shard count is also written to the "SaveIceShard" save key.
            Assert.Equal(1, PlayerPrefs.GetInt("SaveIceShard"));
            // The Herb flag sets the second alchemist quest to 20 and gives one herb.
            Assert.Equal((20, 1), (QuestManager.AlchQuest2, GlobalInventory.AlchHerb));
            Assert.Equal(20, QuestManager.FayMeadowsRedMagicQuest);
            // The red magic effect swaps the empty bottle for a full one.
            Assert.True(GlobalInventory.FullBottle && !GlobalInventory.EmptyBottle);
            Assert.False(item.ItemGroup.activeSelf || item.ActionDisplay.activeSelf);
            // Effects that were not ticked leave their inventory flags false.
            Assert.False(GlobalInventory.RelicSword || GlobalInventory.BoxofHerbs || GlobalInventory.DeadCat);
            // Entering and pressing a second time still leaves the play count at one, so the
            // pickup cannot be taken twice.
            Enter(item);
            Press();
            Assert.Equal(1, item.ItemSound.playCount);
        }

        [Fact]
        public void QuestPickupsStartTheirQuests()
        {
            World.Reset();
            // Both pickups are in range when the single Press happens, so both respond to it.
            var staff = Make<PickupItemForQuest>(p => p.SSQuest = true);
            var sword = Make<PickupItemForQuest>(p => { p.TobiasQuest = p.GlyphKey = true; });
            Enter(staff);
            Enter(sword);
            Press();
            Assert.Equal(25, QuestManager.SSQuest);
            Assert.Equal(10, QuestManager.TobiasQuest);
            // Picking up a quest item with no prior quest stage raises QuestStart, not
            // QuestUpdate.
            Assert.True(GlobalInventory.RelicSword && QuestManager.QuestStart && !QuestManager.QuestUpdate);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveGlyphKey"));
        }

        [Fact]
        public void WeaponsAndBashesBreakTheQuestObjectIntoItsRemains()
        {
            World.Reset();
            // The rubble template sits at x = 100, well away from the ray cast below, so only the
            // spawned clone can be hit.
            var rubble = new GameObject("Rubble");
            rubble.AddComponent<BoxCollider>();
            rubble.transform.position = new Vector3(100, 0, 0);
            var crate = Make<BreakObjectForQuest>(b => { b.InstObject = rubble; b.DoFireCrystal = b.FireCrystal2 = true; });
            crate.transform.position = new Vector3(0, 0, 5);
            crate.transform.localScale = new Vector3(2, 2, 2);
            // A touch with no tag only shows the DestroyedObject; the crate does not break.
            World.Touch(crate, "OnTriggerEnter");
            Assert.True(crate.DestroyedObject.activeSelf);
            // A "Fireball" touch breaks the crate and hides DestroyedObject again.
            World.Touch(crate, "OnTriggerEnter", "Fireball");
            Assert.False(crate.DestroyedObject.activeSelf);
            // DoFireCrystal with FireCrystal2 ticked sets only the second crystal counter.
            Assert.Equal((0, 1), (GrayrockManager.FireCrystal1, GrayrockManager.FireCrystal2));
            Assert.True(Physics.Raycast(new Vector3(0, 0, 10), new Vector3(0, 0, -1), out RaycastHit hit));
            // The ray starts at z = 10 and reports a distance of 4, so the clone's collider face
            // is at z = 6. That fits a clone at the crate's z = 5 whose unit box is scaled by the
            // crate's 2.
            Assert.Equal(("Rubble(Clone)", 4f), (hit.transform.gameObject.name, hit.distance));
            Engine.Run(0.1f);
            // Unity's overloaded equality makes a destroyed component compare equal to null, so
            // this checks the crate removed itself within 0.1 s.
            Assert.True(crate == null);

            var barrel = Make<BreakObjectForQuest>(b => b.InstObject = rubble);
            // A BashEnemy message breaks the object just as a Fireball does, without any fire
            // crystal flags.
            barrel.SendMessage("BashEnemy", 5, SendMessageOptions.DontRequireReceiver);
            Assert.False(barrel.DestroyedObject.activeSelf);
            Engine.Run(0.1f);
            Assert.True(barrel == null);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void CandlesCountWhenLeftAndTheThirdCallsTheGhostLady()
        {
            World.Reset();
            var candles = new[] { Make<CandleQuest>(), Make<CandleQuest>(), Make<CandleQuest>() };
            // The light and ghost children start hidden so that any later activation can be seen.
            foreach (var c in candles) Hide(c, "CandleLight", "GhostLady");
            Press();
            Assert.False(candles[0].CandleLight.activeSelf);
            foreach (var c in candles)
            {
                // Each candle is pressed on two separate visits. The count of 3 afterwards shows a
                // candle counts once however often it is pressed.
                Enter(c);
                Assert.Equal("Light Candle", c.ActionText.text);
                Press();
                Assert.True(c.CandleLight.activeSelf);
                // Leaving the candle keeps its light on.
                Leave(c);
                Assert.True(c.CandleLight.activeSelf);
                Enter(c);
                Press();
                Leave(c);
            }
            // The counter is static, so it is shared by all three candles.
            Assert.Equal(3, CandleQuest.CandleLitCount);
            // Only the third lit candle is expected to show the ghost lady.
            Assert.True(candles[2].GhostLady.activeSelf);

            // Once the count has reached three, a new candle lights itself and shows the ghost on
            // its first step, without being entered or pressed.
            var again = Make<CandleQuest>();
            Hide(again, "CandleLight", "GhostLady");
            Engine.Step();
            Assert.True(again.CandleLight.activeSelf && again.GhostLady.activeSelf);
        }

        [Fact]
        public void MemoryShardPlaysItsMemoryThenPaysAndGivesBackControl()
        {
            World.Reset();
            // The shard only opens at SSCQuest 10. The refusal test below shows what happens at
            // zero.
            QuestManager.SSCQuest = 10;
            var shard = Menu<MemoryShards>(m => m.PickUpMessage = "Channel shard");
            Hide(shard, "TheMemoryGroup", "DreamCanvas", "TextBox1", "TextBox9", "NextGroup1");
            Enter(shard);
            Assert.Equal("Channel shard", shard.ActionText.text);
            Press();
            // Opening the memory hides the play canvas and enemy freeze, sets SoulStoneActive and
            // disables player movement.
            Assert.True(shard.TheMemoryGroup.activeSelf && shard.DreamCanvas.activeSelf);
            Assert.False(shard.PlayCanvas.activeSelf || shard.EnemyFreeze.activeSelf);
            Assert.Equal("LargeBoxFadeIn", Anim(shard, "DreamCanvas").playing);
            Assert.True(UpgradeMenu.SoulStoneActive);
            Assert.False(GameObject.FindGameObjectWithTag("PlayerMaster").GetComponent<EFPController.PlayerMovement>().enabled);
            // Text boxes appear one by one. TextBox1 is visible after 1 s, while TextBox9 and the
            // next button only appear by 10 s.
            Engine.Run(1f);
            Assert.True(shard.TextBox1.activeSelf);
            Assert.False(shard.TextBox9.activeSelf);
            Engine.Run(9f);
            Assert.True(shard.TextBox9.activeSelf && shard.NextGroup1.activeSelf && Held());

            // Exiting fades the dream canvas out and marks the first shard as read straight away.
            shard.ButtonExit();
            Assert.Equal("LargeBoxFadeOut", Anim(shard, "DreamCanvas").playing);
            Assert.Equal(1, SnowSpireManager.MemoryShard1Read);
            Assert.False(shard.TheMemoryGroup.activeSelf);
            // Experience of 100 arrives after a short delay, and control is handed back at the
            // same time.
            Engine.Run(0.1f);
            Assert.Equal(100, GlobalStats.Experience);
            Assert.False(Held() || shard.ItemGroup.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void MemoryShardRefusesBeforeTheQuestAndOpensOnceItIsReached()
        {
            World.Reset();
            var shard = Menu<MemoryShards>();
            Hide(shard, "CantChannel", "TheMemoryGroup");
            Enter(shard);
            Press();
            // Below quest stage 10 the shard shows CantChannel and opens nothing.
            Assert.True(shard.CantChannel.activeSelf);
            Assert.False(UpgradeMenu.SoulStoneActive || shard.TheMemoryGroup.activeSelf);
            Engine.Run(5f);
            // The refusal message hides itself within 5 s.
            Assert.False(shard.CantChannel.activeSelf);
            QuestManager.SSCQuest = 10;
            Enter(shard);
            // The prompt reappears once the quest stage is reached, without a new pickup.
            Assert.True(shard.ActionDisplay.activeSelf);
            Press();
            Assert.True(shard.TheMemoryGroup.activeSelf);
        }

        [Fact]
        public void SecondMemoryShardAdvancesTheNereidsQuest()
        {
            World.Reset();
            QuestManager.SSCQuest = 10;
            var shard = Menu<MemoryShards2>();
            Enter(shard);
            Press();
            Engine.Run(10f);
            shard.ButtonExit();
            // The second shard also moves SSCQuest from 10 to 20, gives the MemoryShard item and
            // flags a quest update.
            Assert.Equal((20, 1), (QuestManager.SSCQuest, SnowSpireManager.MemoryShard2Read));
            Assert.True(GlobalInventory.MemoryShard && QuestManager.QuestUpdate);
            Engine.Run(0.1f);
            Assert.Equal(100, GlobalStats.Experience);
        }

        [Fact]
        public void ThirdMemoryShardShowsEightLines()
        {
            World.Reset();
            // Any stage at or above 10 seems enough; 30 still opens this shard.
            QuestManager.SSCQuest = 30;
            var shard = Menu<MemoryShards3>();
            Hide(shard, "TextBox8", "NextGroup1");
            Enter(shard);
            Press();
            Engine.Run(8f);
            Assert.True(shard.TextBox8.activeSelf);
            // With eight lines, TextBox8 appears by 8 s and the exit group one second later.
            Assert.False(shard.NextGroup1.activeSelf);
            Engine.Run(1f);
            Assert.True(shard.NextGroup1.activeSelf && Held());
            shard.ButtonExit();
            Engine.Run(0.1f);
            Assert.Equal(1, SnowSpireManager.MemoryShard3Read);
            Assert.False(Held());
        }

        [Fact]
        public void FourthMemoryShardTurnsToASecondPage()
        {
            World.Reset();
            QuestManager.SSCQuest = 10;
            var shard = Menu<MemoryShards4>();
            Hide(shard, "TheMemoryGroup2", "TextBox13", "NextGroup2");
            Enter(shard);
            Press();
            Engine.Run(9f);
            Assert.True(Held());
            // Turning the page locks the cursor and swaps the first memory group for the second.
            shard.NextButton1();
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            Assert.False(shard.TheMemoryGroup.activeSelf);
            Assert.True(shard.TheMemoryGroup2.activeSelf);
            Engine.Run(5f);
            Assert.True(shard.TextBox13.activeSelf);
            // The second page shows TextBox13 by 5 s and its exit group by 6 s.
            Assert.False(shard.NextGroup2.activeSelf);
            Engine.Run(1f);
            Assert.True(shard.NextGroup2.activeSelf && Held());
            shard.ButtonExit();
            Assert.False(shard.TheMemoryGroup2.activeSelf);
            Engine.Run(0.1f);
            Assert.Equal((1, 100), (SnowSpireManager.MemoryShard4Read, GlobalStats.Experience));
            Assert.False(Held());
        }
    }
}
