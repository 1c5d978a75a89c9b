/*
 * Exercises enemy-side scripts by hand: a swing box that hurts the player, magic walls, and timed,
 * spin and burst shooters. Box builds swing boxes, Stay sends trigger contacts directly, and
 * Points fills in each spawner's transform fields.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Arms;

namespace Game.Tests
{
    [Collection("Game")]
    public class EnemySideTests
    {
        /// <summary>
        /// Damage and the red flag are set before the box's first frame, which rewrites
        /// CallDamageNumber by difficulty, so each new box needs a Step before it is read.
        /// </summary>
        static SwingBoxScript Box(int damage, bool red = false) =>
            Engine.Create<SwingBoxScript>("SwingBox", null, b => { b.CallDamageNumber = damage; b.RedMagic = red; });

        /// <summary>
        /// Calls the trigger handler by message, with no physics step; DontRequireReceiver avoids
        /// an error when a target has no such handler.
        /// </summary>
        static void Stay(Component target, Collider other) =>
            target.SendMessage("OnTriggerStay", other, SendMessageOptions.DontRequireReceiver);

        [Fact]
        public void AnEnemySwingBoxHurtsThePlayerOnceByDifficulty()
        {
            World.Reset();
            GlobalStats.DifficultyLvl = 2;
            GlobalStats.TotalMeleeDefense = 5;
            GlobalHealth.PlayerActive = true;
            Engine.Create<GlobalHealth>("Health");
            var box = Box(10);
            var other = Box(10);
            Engine.Step();
            Assert.Equal(20, box.CallDamageNumber);

            var player = World.Toucher("PlayerArea");
            // BoxCheck is static, so one box's hit blocks every box: the second box's touch
            // changes nothing until the flag clears within 0.6 s.
            Stay(box, player);
            Assert.True(SwingBoxScript.BoxCheck);
            Engine.Step();
            Assert.Equal(85, GlobalHealth.CurrentHealth);
            Stay(other, player);
            Engine.Step();
            Assert.Equal(85, GlobalHealth.CurrentHealth);
            Engine.Run(0.6f);
            Assert.False(SwingBoxScript.BoxCheck);

            // The shield in the box keeps it off the player for half a second.
            Stay(box, World.Toucher("Shield"));
            Stay(box, player);
            Engine.Step();
            Assert.Equal(85, GlobalHealth.CurrentHealth);
            Engine.Run(0.52f);
            Stay(box, player);
            Engine.Step();
            // The hit after the shield's half second takes the same 15 as the first, 85 down to
            // 70.
            Assert.Equal(70, GlobalHealth.CurrentHealth);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SwingBoxDamageHalvesOnEasyAndRedMagicMultipliesItUnlessProtected()
        {
            World.Reset();
            GlobalStats.DifficultyLvl = 1;
            var easy = Box(5);
            Engine.Step();
            // On easy, 5 becomes 2; at difficulty 3 a red box's 5 becomes 100, and 20 with evil
            // magic protection set.
            Assert.Equal(2, easy.CallDamageNumber);

            GlobalStats.DifficultyLvl = 3;
            var red = Box(5, true);
            Engine.Step();
            Assert.Equal(100, red.CallDamageNumber);
            GlobalStats.EvilMagicProtection = true;
            var warded = Box(5, true);
            Engine.Step();
            Assert.Equal(20, warded.CallDamageNumber);
        }

        /// <summary>
        /// Gives every public Transform field the transform of a new object, so the spawner has
        /// positions to fire from.
        /// </summary>
        static void Points(Component c)
        {
            foreach (var f in c.GetType().GetFields())
                if (f.FieldType == typeof(Transform)) f.SetValue(c, new GameObject(f.Name).transform);
        }

        [Fact]
        public void MagicWallsFireTheirFansAndStreams()
        {
            World.Reset();
            var ball = Prefab("WallBall");
            var wall = Engine.Create<MagicWall>("Wall", null, w => { w.PlayerMBPrefab = ball; Points(w); });
            // A contact with any other tag fires nothing; a MagicBall contact fires 25 balls at
            // once, the last moving at 15 along +z.
            World.Touch(wall, "OnTriggerEnter", "Untagged");
            Assert.Empty(World.Clones(ball));
            World.Touch(wall, "OnTriggerEnter", "MagicBall");
            Assert.Equal(25, World.Clones(ball).Count);
            Assert.Equal(new Vector3(0, 0, 15), World.Clones(ball)[24].GetComponent<Rigidbody>().velocity);

            var auto = Prefab("AutoBall");
            Engine.Create<MagicWallAuto>("AutoWall", null, w => { w.PlayerMBPrefab = auto; Points(w); });
            // The automatic wall first fires between 2.9 and 3.1 s, then once more over the next 3
            // s.
            Engine.Run(2.9f);
            Assert.Empty(World.Clones(auto));
            Engine.Run(0.2f);
            Assert.Single(World.Clones(auto));
            Engine.Run(3f);
            Assert.Equal(2, World.Clones(auto).Count);

            var shot = Prefab("SpinShot");
            var red = Prefab("RedShot");
            // With life 1 the spinner fires four shots in its first frame and four more by 0.3 s,
            // is destroyed within 1.3 s, and leaves the red prefab unused.
            var spin = Engine.Create<SpinMagicShoot>("Spin", null, s => { s.EnemyRngPrefab = shot; s.RedMagicEnemyRngPrefab = red; s.life = 1; });
            Engine.Step();
            Assert.Equal(4, World.Clones(shot).Count);
            Engine.Run(0.3f);
            Assert.Equal(8, World.Clones(shot).Count);
            Engine.Run(1f);
            Assert.False(spin);
            Assert.Empty(World.Clones(red));

            var burst = Engine.Create<BurstMagic>("Burst", null, b => b.EnemyRngPrefab = shot);
            int before = World.Clones(shot).Count;
            Engine.Run(4f);
            Assert.Equal(before + 32, World.Clones(shot).Count);
            // Deactivating and then reactivating the burst restarts it: another 32 shots come in
            // the next 4 s.
            burst.gameObject.SetActive(false);
            burst.gameObject.SetActive(true);
            Engine.Run(4f);
            Assert.Equal(before + 64, World.Clones(shot).Count);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ASlowSpinShooterAndARedOneUseTheirDelayAndPrefab()
        {
            World.Reset();
            var shot = Prefab("SpinShot");
            var red = Prefab("RedShot");
            // RedMagic swaps in the red prefab, and LargeDelay pushes the second set of four to
            // between 1.4 and 1.6 s.
            Engine.Create<SpinMagicShoot>("Spin", null, s => { s.EnemyRngPrefab = shot; s.RedMagicEnemyRngPrefab = red; s.RedMagic = true; s.LargeDelay = true; });
            Engine.Step();
            Assert.Equal(4, World.Clones(red).Count);
            Engine.Run(1.4f);
            Assert.Equal(4, World.Clones(red).Count);
            Engine.Run(0.2f);
            Assert.Equal(8, World.Clones(red).Count);
            Assert.Empty(World.Clones(shot));
        }
    }
}
