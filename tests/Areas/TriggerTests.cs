/*
 * Drives area trigger scripts through collider callbacks and checks what they show, play, move or
 * spawn. Each test resets the world and builds the script with Build, which turns unset references
 * into blank objects and leaves those GameObjects inactive. It then usually steps once so Start
 * runs, and World.Touch sends OnTriggerEnter, OnTriggerStay or OnTriggerExit; a tag such as Enemy
 * shows that other colliders are ignored. Static fields on TwoWayManager, RuinsManager,
 * GlobalInventory and the skeleton AIs are state that the scripts and tests share, so tests set
 * them before touching.
 */
using Steamworks;
using UnityEngine;
using Xunit;
using static Game.Tests.Areas;

namespace Game.Tests
{
    /// <summary>
    /// Sharing the Game collection keeps xUnit from running these tests in parallel with the other
    /// classes in it, which matters because they all reset and mutate the same static world and
    /// manager fields.
    /// </summary>
    [Collection("Game")]
    public class TriggerTests
    {
        [Fact]
        public void TwoWayPassageSendsThePlayerToTheExitTheLoaderChose()
        {
            World.Reset();
            var player = World.Player();
            // The two exits get distinct x values, 4 and 9, and From0 also gets a yaw of 180, so
            // the assertions can tell which marker the player was moved to.
            var passage = Build<TwoWayCatch>(t => { t.From0 = Marker(4, 180); t.From1 = Marker(9); });
            Engine.Step();

            // The Enemy touch must leave the player at x 0, where World.Player put it.
            World.Touch(passage, "OnTriggerEnter", "Enemy");
            Assert.Equal(0, player.transform.position.x);
            // TwoWayManager.Location picks the exit: 1 sends the player to From1 at x 9, and 0
            // sends it to From0 at x 4, turned to its yaw of 180.
            TwoWayManager.Location = 1;
            World.Touch(passage, "OnTriggerEnter");
            Assert.Equal(9, player.transform.position.x);
            TwoWayManager.Location = 0;
            World.Touch(passage, "OnTriggerEnter");
            Assert.Equal(4, player.transform.position.x);
            Assert.Equal(180, player.transform.eulerAngles.y, 3);
            // Two player touches give two portal effect plays; the Enemy touch played none.
            Assert.Equal(2, passage.PortalFx.playCount);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void HiddenWallOpensOnceAndWakesTheSkeletonsThreeSecondsLater()
        {
            World.Reset();
            // Setting HiddenWall1 and RuinsCircle1 to 1 selects the behaviour of this
            // TriggerOnEnter instance; the next test sets other fields on the same type.
            var wall = Build<TriggerOnEnter>(t => { t.HiddenWall1 = 1; t.RuinsCircle1 = 1; });
            Engine.Step();

            // Two stay callbacks in a row check that the wall opens only once: the animation is
            // recorded a single time and the sound plays once.
            World.Touch(wall, "OnTriggerStay");
            World.Touch(wall, "OnTriggerStay");
            Assert.True(wall.TheObject.activeSelf && wall.TheObject2.activeSelf && RuinsManager.Circle1);
            Assert.False(RuinsManager.Circle2);
            Assert.Equal(new[] { "HiddenWallAnim" }, wall.TheObject.GetComponent<Animation>().played);
            Assert.Equal(1, wall.SoundFx.playCount);
            // The skeletons wake between 2.9 and 3.1 seconds after the wall opens:
            // SkeletonActivate is still 0 at 2.9 seconds and 1 after another 0.2.
            Engine.Run(2.9f);
            Assert.Equal(0, AldSkeletonWarrior1AI.SkeletonActivate);
            Engine.Run(0.2f);
            Assert.Equal(1, AldSkeletonWarrior1AI.SkeletonActivate);
            Assert.Equal(1, AldSkeletonWarrior2AI.SkeletonActivate);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void CurseAndMoonGatesStayArmedUntilTheirConditionsHold()
        {
            World.Reset();
            // These are two separate instances, one for the curse and one for the moon gates, and
            // both read the same RuinsManager and GlobalInventory statics.
            var curse = Build<TriggerOnEnter>(t => t.CurseTrigger = 1);
            var gates = Build<TriggerOnEnter>(t => t.MoonDoors = 1);
            Engine.Step();

            // Before NecroDeath and GlyphKey are set, neither trigger reacts: no curse and no gate
            // sound.
            World.Touch(curse, "OnTriggerStay");
            World.Touch(gates, "OnTriggerStay");
            Assert.False(RuinsManager.DoCurse);
            Assert.Equal(0, gates.SoundFx.playCount);

            RuinsManager.NecroDeath = true;
            GlobalInventory.GlyphKey = 1;
            // With both conditions set, both triggers fire, and touching the gates twice checks
            // that their sound plays only once.
            World.Touch(curse, "OnTriggerStay");
            World.Touch(gates, "OnTriggerStay");
            World.Touch(gates, "OnTriggerStay");
            Assert.True(RuinsManager.DoCurse);
            Assert.Equal(1, gates.SoundFx.playCount);
            Assert.Equal("MoonGate1Anim", gates.TheObject.GetComponent<Animation>().playing);
            Assert.Equal("MoonGate2Anim", gates.TheObject2.GetComponent<Animation>().playing);
            Assert.Empty(Engine.Errors);
        }

        /// <summary>
        /// Seeding World.Reset makes the illusion's random rolls repeat from run to run. The event,
        /// the animated illusion, the spawn marker at x 6 and the two tagged prefabs placed at x
        /// 1000 are set by hand, and Build makes the rest blank objects.
        /// </summary>
        static TriggerRandomOnEnter Illusion(int seed)
        {
            World.Reset(seed);
            var illusion = Build<TriggerRandomOnEnter>(t =>
            {
                // The collider is added so the test can check that the first enter disables it.
                t.gameObject.AddComponent<BoxCollider>();
                t.TheEvent = new GameObject("Event");
                t.TheIllusion1 = new GameObject("Illusion");
                t.TheIllusion1.AddComponent<Animation>();
                t.itemSpawnPoint = Marker(6);
                t.DropSoul = Prefab("Soul");
                t.DropCrazyItem = Prefab("Crazy");
            });
            // The first roll is already made when this returns: with seed 2, TheEvent is hidden
            // before any touch.
            Engine.Step();
            return illusion;
        }

        [Fact]
        public void IllusionPlaysOnceAndDropsWhatItsRollChose()
        {
            var illusion = Illusion(22); // rolls 1, then 28: a soul
            World.Touch(illusion, "OnTriggerEnter");
            // The second enter changes nothing, and the effect still counts one play.
            World.Touch(illusion, "OnTriggerEnter");
            Assert.Equal(1, illusion.IllusionMagicFx.playCount);
            Assert.False(illusion.GetComponent<Collider>().enabled);
            Assert.Equal("IllusionEventAnim", illusion.TheIllusion1.GetComponent<Animation>().playing);
            Assert.False(illusion.MonsterSpawn.activeSelf);
            // After 3.1 seconds the illusion is hidden and one soul copy stands at the spawn point
            // x 6; Copies also checks that x and switches the copies off.
            Engine.Run(3.1f);
            Assert.False(illusion.TheIllusion1.activeSelf);
            Assert.Equal(1, Copies(illusion.DropSoul, 6));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void IllusionRollsHideTheEventSpawnMonstersOrGiveTheCrazyItem()
        {
            var illusion = Illusion(2); // rolls 3: no event
            Assert.False(illusion.TheEvent.activeSelf);
            World.Touch(illusion, "OnTriggerEnter");
            // With the event hidden, an enter plays no illusion effect.
            Assert.Equal(0, illusion.IllusionMagicFx.playCount);

            illusion = Illusion(1); // rolls 1, then 12: monsters
            World.Touch(illusion, "OnTriggerEnter");
            Assert.True(illusion.MonsterSpawn.activeSelf);
            Assert.Equal(0, Copies(illusion.DropSoul, 6));

            illusion = Illusion(330); // rolls 1, then 65: the crazy item
            // The crazy-item branch runs with a SteamManager present, and the achievement it sets
            // is read back through SteamUserStats afterwards.
            Engine.Create<SteamManager>("Steam");
            World.Touch(illusion, "OnTriggerEnter");
            Assert.Equal(1, illusion.CrazyItemFx.playCount);
            Assert.Equal(1, Copies(illusion.DropCrazyItem, 6));
            SteamUserStats.GetAchievement("NECROSLAYER_CRAZYITEM", out bool achieved);
            Assert.True(achieved);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void MagicHitSpawnsThePrefabEachTime()
        {
            World.Reset();
            var spawner = Build<SpawnOnEnter>(s => { s.ThePrefab = Prefab("Spawned"); s.TheSpawnPoint = Marker(7); });
            // Only the MagicBall touches spawn, so the PlayerArea touch is ignored and two copies
            // appear at x 7.
            World.Touch(spawner, "OnTriggerEnter", "PlayerArea");
            World.Touch(spawner, "OnTriggerEnter", "MagicBall");
            World.Touch(spawner, "OnTriggerEnter", "MagicBall");
            Assert.Equal(2, Copies(spawner.ThePrefab, 7));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ObjectsShowOrHideWhileThePlayerIsInside()
        {
            World.Reset();
            var show = Build<EnableOnEnter>();
            // EnableOnEnter's TheObject is left blank, so Build makes it an inactive placeholder;
            // DisableOnEnter gets a new object, which starts active.
            var hide = Build<DisableOnEnter>(d => d.TheObject = new GameObject("Shown"));
            World.Touch(show, "OnTriggerEnter", "Enemy");
            World.Touch(hide, "OnTriggerEnter", "Enemy");
            Assert.False(show.TheObject.activeSelf);
            Assert.True(hide.TheObject.activeSelf);

            // A player enter flips each object and the exit flips it back, while the Enemy touches
            // above changed neither.
            World.Touch(show, "OnTriggerEnter");
            World.Touch(hide, "OnTriggerEnter");
            Assert.True(show.TheObject.activeSelf);
            Assert.False(hide.TheObject.activeSelf);
            World.Touch(show, "OnTriggerExit");
            World.Touch(hide, "OnTriggerExit");
            Assert.False(show.TheObject.activeSelf);
            Assert.True(hide.TheObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }
}
