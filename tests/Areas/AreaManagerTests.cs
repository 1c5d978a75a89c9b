using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Areas;

namespace Game.Tests
{
    [Collection("Game")]
    public class AreaManagerTests
    {
        [Fact]
        public void AreaPlacesThePlayerGivesControlBackShowsTheLivingAndOpensOnClear()
        {
            World.Reset();
            GraveyardManager.GraveyardLocation = 2;
            GraveyardManager.EnemyCount = 4;
            GlobalInventory.Rope = 1;
            QuestManager.DahkilQuest = 12;
            // GraveyardLocation 2 is expected to place the player at the FromCrypt marker, which
            // the action builds at x 20 with a yaw of 90 degrees; the yaw is compared to three
            // decimals because eulerAngles is computed back from the rotation.
            var m = Visit<GraveyardManager>(g =>
            {
                g.FromCrypt = Marker(20, 90);
                g.TheDoorClosed = new GameObject("Closed");
                g.RopeItem = new GameObject("Rope");
            });
            Assert.Equal(20, Player.transform.position.x);
            Assert.Equal(90, Player.transform.eulerAngles.y, 3);
            Assert.True(InControl && GlobalHealth.PlayerActive);
            Assert.False(UpgradeMenu.SoulStoneActive);
            // With EnemyCount at 4 the expected list runs from 5 to 20, so the count stands for
            // the first enemies already killed and only the rest are shown.
            Assert.Equal(Range(5, 20), Shown(m, "Enemy", 1, 20));
            Assert.True(m.TutorialManager.activeSelf && m.TutorialButton.activeSelf);
            Assert.False(m.RopeItem.activeSelf);

            GraveyardManager.EnemyCount = 19; // counted by the enemies as they die
            // At 19 kills the closed door still stands; it comes down only once NecroDeath1 is set
            // as well, and that clear moves DahkilQuest from 12 to 15.
            Engine.Step();
            Assert.True(m.TheDoorClosed.activeSelf);
            GraveyardManager.NecroDeath1 = true;
            Engine.Step();
            Assert.False(m.TheDoorClosed.activeSelf);
            Assert.True(m.TheDoorOpen.activeSelf && m.TheCohort.activeSelf && GraveyardManager.Vanquished);
            Assert.Equal(15, QuestManager.DahkilQuest);
            Assert.True(QuestManager.QuestUpdate);

            // The revisit shows no enemy although EnemyCount is 19 of 20, so once the area is
            // cleared the count no longer decides who is shown.
            m = Visit<GraveyardManager>();
            Assert.Empty(Shown(m, "Enemy", 1, 20));
            Assert.True(m.TheDoorOpen.activeSelf && m.TheCohort.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void GrayrockRollsChestsOnceARunKeepsOpenedOnesShutAndAdvancesTheCrystalQuest()
        {
            World.Reset(2);
            GrayrockManager.Location = 1;
            GrayrockManager.EnemyCount = 10;
            GrayrockManager.FireCrystal2 = 1;
            QuestManager.DarkElfQuest1 = 10;
            GlobalInventory.GlyphKey = 1;
            var m = Visit<GrayrockManager>(g => { g.FromX2 = Marker(22); g.DarkElfKey = new GameObject("Key"); });
            Assert.Equal(22, Player.transform.position.x);
            Assert.True(InControl);
            // EnemyCount 10 of 15 leaves enemies 11 to 15, and FireCrystal2 at 1 leaves crystal 2
            // out of the shown crystals.
            Assert.Equal(Range(11, 15), Shown(m, "Enemy", 1, 15));
            Assert.True(m.FireCrystalGroup.activeSelf);
            Assert.Equal(new[] { 1, 3, 4, 5 }, Shown(m, "FireCrystalObj", 1, 5));
            Assert.False(m.DarkElfKey.activeSelf);
            // The chests are rolled, so only their count, one to four of five, is fixed; the list
            // is kept to compare with the revisit.
            int[] chests = Shown(m, "RelicChest", 1, 5);
            Assert.InRange(chests.Length, 1, 4);

            Build<RelicOpenChest>(c => World.Set(c, "GrayrockChest" + chests[0], 1)); // the first chest is opened
            // With all five crystal flags at 1, one frame moves DarkElfQuest1 from 10 to 20 and
            // raises QuestUpdate.
            GrayrockManager.FireCrystal1 = GrayrockManager.FireCrystal3 = GrayrockManager.FireCrystal4 = GrayrockManager.FireCrystal5 = 1;
            Engine.Step();
            Assert.Equal(20, QuestManager.DarkElfQuest1);
            Assert.True(QuestManager.QuestUpdate);

            m = Visit<GrayrockManager>();
            // The revisit expects the first roll minus the opened chest, so the roll is kept for
            // the run instead of being made again.
            Assert.Equal(chests.Skip(1), Shown(m, "RelicChest", 1, 5));
            Assert.False(m.FireCrystalGroup.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void RedMagicCaveBringsBackOnlyTheEnemiesStillAlive()
        {
            World.Reset();
            RedMagicCaveManager.EnemyCount = 3;
            QuestManager.FayMeadowsRedMagicQuest = 10;
            var m = Visit<RedMagicCaveManager>(c => c.FromForest = Marker(8));
            Assert.Equal(8, Player.transform.position.x);
            Assert.True(InControl);
            // EnemyCount 3 of 17 leaves enemies 4 to 17 shown.
            Assert.Equal(Range(4, 17), Shown(m, "Enemy", 1, 17));
            Assert.True(m.RelicChest1.activeSelf && m.TheNecro.activeSelf && m.RedMagicGather.activeSelf);

            // A count of 17 together with NecroDeath turns into Vanquished on the next frame; the
            // revisit then shows neither enemies nor the necromancer.
            RedMagicCaveManager.EnemyCount = 17;
            RedMagicCaveManager.NecroDeath = true;
            Engine.Step();
            Assert.True(RedMagicCaveManager.Vanquished);

            m = Visit<RedMagicCaveManager>();
            Assert.Empty(Shown(m, "Enemy", 1, 17));
            Assert.False(m.TheNecro.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ForestHidesATakenUpgradePointOnEveryDifficulty()
        {
            World.Reset();
            ForestManager.WUP1 = 1; // taken by a WUPickup with DarkForest1
            var m = Visit<ForestManager>(f => f.TheWUP1 = new GameObject("WUP"));
            Assert.False(m.TheWUP1.activeSelf);
            // After World.Reset no difficulty has been set, and neither hard-tier enemy is
            // expected.
            Assert.False(m.EnemyHard1.activeSelf || m.EnemyUHard1.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void HardAddsTheHardEnemyAndOnlyUltraHardAddsTheUltraHardOnes()
        {
            // Each level starts from its own World.Reset; levels 2 and 3 both show EnemyHard1,
            // while the EnemyUHard ones show only at level 3.
            foreach (int level in new[] { 2, 3 })
            {
                World.Reset();
                GlobalStats.DifficultyLvl = level;
                // ultraHard is how many EnemyUHard objects area T has: three in most areas, one
                // for NorthPlainsManager and NorthRoadManager.
                void Tiers<T>(int ultraHard) where T : Component
                {
                    var m = Visit<T>();
                    Assert.True(On(m, "EnemyHard1"));
                    Assert.Equal(level == 3 ? Range(1, ultraHard) : new int[0], Shown(m, "EnemyUHard", 1, ultraHard));
                }
                Tiers<AshlandsManager>(3);
                Tiers<ForestManager>(3);
                Tiers<NekroInnerManager>(3);
                Tiers<AbandonedCityManager>(3);
                Tiers<DITowerManager>(3);
                Tiers<HinterlandsManager>(3);
                Tiers<NekroGateManager>(3);
                Tiers<NorthPlainsManager>(1);
                Tiers<NorthRoadManager>(1);
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void VagreLowerKeepsAPickedUpgradePointGone()
        {
            World.Reset();
            var m = Visit<VagreLowerManager>(v => v.TheWUP1 = new GameObject("WUP"));
            // The pickup is wired by hand onto the scene's WUP object; two triggers must still
            // give a single point.
            m.TheWUP1.AddComponent<Animation>();
            var pickup = m.TheWUP1.AddComponent<WUPickup>();
            pickup.Vagre1 = true;
            pickup.TheWUP = m.TheWUP1;
            World.Touch(pickup, "OnTriggerEnter");
            World.Touch(pickup, "OnTriggerEnter");
            Assert.Equal(1, GlobalStats.WeaponUpgradePoints);
            Assert.Equal("WUPointAnim", m.TheWUP1.GetComponent<Animation>().playing);
            // After Engine.Run(3.1f) the object is destroyed, which the stub's implicit bool on
            // Object reports as false.
            Engine.Run(3.1f);
            Assert.False(m.TheWUP1);

            // A fresh WUP object on the revisit must start hidden, so the taken point is
            // remembered outside the scene.
            m = Visit<VagreLowerManager>(v => v.TheWUP1 = new GameObject("WUP"));
            Assert.False(m.TheWUP1.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TownFollowsTheStoryAndOpensWhatTheKeysOpen()
        {
            World.Reset();
            GYDungeonManager.NecroDeath = true;
            DialogueManager.StoryPoint = 5;
            GlobalInventory.Rope = 1;
            System.Action<TownManager> scene = t =>
            {
                t.Guard1Pre = new GameObject("G1");
                t.WellLocked = new GameObject("Well");
                t.TavernLocked = new GameObject("Tavern");
            };
            // At StoryPoint 5 with the dungeon's necromancer dead, the visit moves the story to 10
            // and shows the visage, the well entry and the locked tavern.
            var m = Visit(scene);
            Assert.Equal(-1, Player.transform.position.x);
            Assert.True(m.TheVisage.activeSelf && m.WellEntry.activeSelf && m.TavernLocked.activeSelf && m.Guard1Pre.activeSelf);
            Assert.False(m.WarningMessage.activeSelf || m.WellLocked.activeSelf || m.TavernEntry.activeSelf);
            Assert.Equal(10, DialogueManager.StoryPoint);

            // At StoryPoint 40 with TavernKey held, the tavern opens, Guard1Pre gives way to both
            // post guards, and the story point stays at 40.
            DialogueManager.StoryPoint = 40;
            GlobalInventory.TavernKey = 1;
            m = Visit(scene);
            Assert.False(m.TheVisage.activeSelf || m.TavernLocked.activeSelf || m.Guard1Pre.activeSelf);
            Assert.True(m.TavernEntry.activeSelf && m.Guard1Post.activeSelf && m.Guard2Post.activeSelf);
            Assert.Equal(40, DialogueManager.StoryPoint);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AbandonedCityShowsEachGroupsLivingAndTheHardOnesWithoutMovingThePlayer()
        {
            World.Reset();
            GlobalStats.DifficultyLvl = 3;
            AbandonedCityManager.EnemyCountCreep = 2;
            AbandonedCityManager.EnemyCountZombie = 10;
            AbandonedCityManager.EnemyCountSkeleMagic = 4;
            AbandonedCityManager.EnemyCountH = 78;
            AbandonedCityManager.EnemyUHardCt1 = 1;
            var m = Visit<AbandonedCityManager>();
            Assert.Equal(-1, Player.transform.position.x);
            Assert.True(GlobalHealth.PlayerActive);
            // EnemyCountCreep 2, EnemyCountZombie 10 and EnemyCountSkeleMagic 4 together leave
            // these ten of 26 enemies shown; EnemyCountH 78 of 80 leaves 79 and 80.
            Assert.Equal(new[] { 3, 4, 5, 6, 17, 18, 19, 20, 21, 26 }, Shown(m, "Enemy", 1, 26));
            Assert.Equal(new[] { 79, 80 }, Shown(m, "EnemyH", 1, 80));
            Assert.True(m.UndeadMage.activeSelf && m.EnemyHard1.activeSelf);
            // EnemyUHardCt1 at 1 hides the first ultra-hard enemy, which leaves 2 and 3 at level
            // 3.
            Assert.Equal(new[] { 2, 3 }, Shown(m, "EnemyUHard", 1, 3));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void OldRoadRewardsTheClearAndGivesWayToCrookstaffAfterTheDarkImmortal()
        {
            World.Reset();
            OldRoadManager.OldRoadLocation = 5;
            OldRoadManager.EnemyCount = 16;
            OldRoadManager.PortalGateEntered = true;
            QuestManager.BalthorQuest = 10;
            // OldRoadLocation 5 is expected to place the player at FromTeleport (x 55), and
            // PortalGateEntered keeps the gate hidden; EnemyCount 16 of 17 leaves only enemy 17.
            var m = Visit<OldRoadManager>(o => { o.FromTeleport = Marker(55); o.PortalGate = new GameObject("Gate"); });
            Assert.Equal(55, Player.transform.position.x);
            Assert.True(InControl);
            Assert.False(m.PortalGate.activeSelf || m.MerchantGroup.activeSelf);
            Assert.Equal(new[] { 17 }, Shown(m, "Enemy", 1, 17));

            OldRoadManager.EnemyCount = 17;
            Engine.Step();
            // One frame at 17 kills clears the road, moves BalthorQuest from 10 to 20 and shows
            // the merchants.
            Assert.True(OldRoadManager.Vanquished && QuestManager.QuestUpdate && m.MerchantGroup.activeSelf);
            Assert.Equal(20, QuestManager.BalthorQuest);

            // Even with the count reset to 0 the revisit shows no enemy, so the cleared state
            // outlasts the count; DefeatedDI brings out Crookstaff.
            OldRoadManager.EnemyCount = 0;
            GlobalStats.DefeatedDI = true;
            m = Visit<OldRoadManager>();
            Assert.Empty(Shown(m, "Enemy", 1, 17));
            Assert.True(m.CrookstaffNPC.activeSelf && m.MerchantGroup.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void KeepSendsGhostWavesWhileItsNecromancerLivesAndOpensTheExitWhenHeDies()
        {
            World.Reset();
            var m = Visit<SHKeepManager>(k => { k.FromStormhold = Marker(3); k.EnemyKillSwitch = new GameObject("Switch"); });
            Assert.Equal(3, Player.transform.position.x);
            Assert.True(InControl && m.TheNecro.activeSelf);
            Assert.Empty(Shown(m, "Ghost", 1, 20));
            // No ghost shows at first; five show after Engine.Run(5.1f) and ten after a further
            // Engine.Run(15f).
            Engine.Run(5.1f);
            Assert.Equal(Range(1, 5), Shown(m, "Ghost", 1, 20));
            Engine.Run(15f);
            Assert.Equal(Range(1, 10), Shown(m, "Ghost", 1, 20));

            SHKeepManager.NecroDeath = true;
            Engine.Step();
            Assert.True(m.ExitObject.activeSelf && m.GhiltDialogue.activeSelf);
            // Once the necromancer is dead, Engine.Run(30f) adds no ghost beyond the ten, so the
            // waves stop with him.
            Engine.Run(30f);
            Assert.Equal(Range(1, 10), Shown(m, "Ghost", 1, 20));

            m = Visit<SHKeepManager>(k => k.EnemyKillSwitch = new GameObject("Switch"));
            Assert.False(m.EnemyKillSwitch.activeSelf || m.TheNecro.activeSelf);
            Assert.True(m.ExitObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void UpperTowerOpensItsDoorsOnceWhenTold()
        {
            World.Reset();
            DIUpperTowerManager.Location = 1;
            var m = Visit<DIUpperTowerManager>(t => t.FromX2 = Marker(29));
            Assert.Equal(29, Player.transform.position.x);
            Assert.True(InControl);
            // Until DoorOpen is set, the right door has played nothing; three frames later each
            // door has played its clip exactly once, so the flag opens them a single time.
            Assert.Empty(m.DoorRight.GetComponent<Animation>().played);

            DIUpperTowerManager.DoorOpen = true;
            Engine.Step(3);
            Assert.Equal(new[] { "DIDoorRight" }, m.DoorRight.GetComponent<Animation>().played);
            Assert.Equal(new[] { "DIDoorLeft" }, m.DoorLeft.GetComponent<Animation>().played);
            Assert.Empty(Engine.Errors);
        }
    }
}
