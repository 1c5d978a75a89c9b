/*
 * Runs each melee enemy script through whole fights: the player stands at z = -2 and the enemy at
 * At, seven units away. Table properties pair a spawn with what to expect, and each fact loops
 * over its table with World.Reset at the top of every pass, so counters, stats and Random start
 * alike for each enemy. Time passes only through Engine.Run, Engine.Step and Foe.Watch, and
 * trigger contacts arrive as messages, so the order of calls sets what the enemy sees.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MeleeEnemyTests
    {
        /// <summary>
        /// Each row sets one area's kill flag, reads that area's counter and gives the experience
        /// one kill awards. The CreepAI counter weighs zombies by ten, so it reads 1 only when the
        /// creep counter alone rose; a counted zombie would read 10.
        /// </summary>
        static (Func<GameObject, Component> spawn, Func<int> counter, int exp)[] Chasers => new (Func<GameObject, Component>, Func<int>, int)[]
        {
            (p => Foe.Spawn<SkeletonWarriorAI>(p, At, e => e.GraveyardKill = 1), () => GraveyardManager.EnemyCount, 50),
            (p => Foe.Spawn<ZombieAI>(p, At, e => e.AshlandsKill = 1), () => AshlandsManager.EnemyCountZombie, 50),
            (p => Foe.Spawn<MummyAI>(p, At, e => e.RuinsMummyWKill = 1), () => RuinsManager.EnemyCountMummyW, 15),
            (p => Foe.Spawn<MummyBlackAI>(p, At, e => e.RuinsMummyBKill = 1), () => RuinsManager.EnemyCountMummyB, 20),
            (p => Foe.Spawn<PirateAI>(p, At, e => e.NorthPlainsKillGroup1 = 1), () => NorthPlainsManager.EnemyCount1, 20),
            (p => Foe.Spawn<CreepAI>(p, At, e => e.NekroGateKill = 1), () => NekroGateManager.EnemyCountCreep + 10 * NekroGateManager.EnemyCountZombie, 90),
            (p => Foe.Spawn<PumpkinMonsterAI>(p, At, e => e.PortalKill = 1), () => PortalManager.EnemyCount, 50),
            (p => Foe.Spawn<UndeadMutantAI>(p, At, e => e.PortalKill = 1), () => PortalManager.EnemyCount, 80),
            (p => Foe.Spawn<GhostAI>(p, At, e => e.PortalKill = 1), () => PortalManager.EnemyCount, 10),
        };

        static readonly Vector3 At = new Vector3(0, 0, 5);

        [Fact]
        public void EveryMeleeChaserWakesChasesDiesAndCountsInItsArea()
        {
            foreach (var (spawn, counter, exp) in Chasers)
            {
                World.Reset();
                var player = World.Player(new Vector3(0, 0, -2));
                var foe = spawn(player);
                Engine.Run(3f);
                Assert.Equal(player.transform.position, foe.GetComponent<NavMeshAgent>().destination);
                // 100000 damage kills in one bash, and the 2.5 seconds after it let the death
                // update the counter, the stats and the agent before they are read.
                Foe.Bash(foe, 100000);
                Engine.Run(2.5f);
                Assert.Equal(1, counter());
                Assert.Equal((1, exp), (GlobalStats.KillCount, GlobalStats.Experience));
                Assert.False(foe.GetComponent<NavMeshAgent>().enabled);
                Assert.Empty(Engine.Errors);
            }
        }

        /// <summary>
        /// Each row gives the agent speed expected once the ice slow is over; the fast mummy
        /// expects 4 where the plain one expects 2.
        /// </summary>
        static (Func<GameObject, Component> spawn, float speed)[] Staggered => new (Func<GameObject, Component>, float)[]
        {
            (p => Foe.Spawn<SkeletonAI>(p, At, e => e.SwingBox = Foe.Box()), 2f),
            (p => Foe.Spawn<SkeletonWarriorAI>(p, At, e => e.SwingBox = Foe.Box()), 4f),
            (p => Foe.Spawn<ZombieAI>(p, At, e => e.SwingBox = Foe.Box()), 3f),
            (p => Foe.Spawn<MummyAI>(p, At, e => e.SwingBox = Foe.Box()), 2f),
            (p => Foe.Spawn<MummyAI>(p, At, e => { e.SwingBox = Foe.Box(); e.FastMummy = true; }), 4f),
            (p => Foe.Spawn<MummyBlackAI>(p, At, e => e.SwingBox = Foe.Box()), 4f),
            (p => Foe.Spawn<PirateAI>(p, At, e => e.SwingBox = Foe.Box()), 2f),
            (p => Foe.Spawn<CreepAI>(p, At, e => e.SwingBox = Foe.Box()), 2f),
            (p => Foe.Spawn<PumpkinMonsterAI>(p, At, e => { e.SwingBox = Foe.Box(); e.SwingBoxBig = Foe.Box(); }), 2f),
            (p => Foe.Spawn<UndeadMutantAI>(p, At, e => { e.SwingBox = Foe.Box(); e.IceSlowEffect = World.Hidden(); }), 2f),
            (p => Foe.Spawn<GhostAI>(p, At, e => { e.SwingBox = Foe.Box(); e.IceSlowEffect = World.Hidden(); }), 2f),
        };

        [Fact]
        public void AStaggerLeavesNoSwingBoxOpenNoStepsSilentAndNoIceSlowOnPastItsTenSeconds()
        {
            foreach (var (spawn, speed) in Staggered)
            {
                World.Reset();
                var foe = spawn(World.Player(new Vector3(0, 0, -2)));
                var box = World.Get<GameObject>(foe, "SwingBox");
                // Other enemies get a box that no script holds, which stays closed, so the box
                // checks below come down to SwingBox for them.
                var bigBox = (foe as PumpkinMonsterAI)?.SwingBoxBig ?? Foe.Box();
                Func<int> steps = () => Enumerable.Range(1, 5).Sum(i => World.Get<AudioSource>(foe, "EnemyStep" + i).playCount);
                Engine.Run(3f);

                // Footsteps go on after a stagger (for those that have them).
                int before = foe.GetType().GetField("EnemyStep1") == null ? -1 : steps();
                Foe.Bash(foe, 1);
                Engine.Run(2f);
                Assert.True(before < 0 || steps() > before);

                World.Touch(foe, "OnTriggerEnter", "PlayerArea");
                // Foe.InArea resends OnTriggerStay before every frame, as physics does while the
                // player stays in range.
                Assert.True(Foe.Watch(20f, () => Foe.Open(box) || Foe.Open(bigBox), Foe.InArea(foe)));
                // A knockback while the swing is open, then the player leaving, must close both
                // boxes within a second.
                World.Touch(foe, "OnTriggerEnter", "KnockbackArea");
                World.Touch(foe, "OnTriggerExit", "PlayerArea");
                Engine.Run(1f);
                Assert.False(Foe.Open(box) || Foe.Open(bigBox));

                // Ice, then a Dash five seconds later: 10.5 seconds in all run past the ten
                // seconds the test is named for, before the speed and the effect are read.
                World.Touch(foe, "OnTriggerEnter", "IceMagic");
                Engine.Run(5f);
                World.Touch(foe, "OnTriggerEnter", "Dash");
                Engine.Run(5.5f);
                Assert.Equal(speed, foe.GetComponent<NavMeshAgent>().speed);
                Assert.False(World.Get<GameObject>(foe, "IceSlowEffect").activeSelf);

                // A parry after a swing has landed leaves the next swing free to hit.
                Assert.True(Foe.Watch(20f, () => Foe.Open(box) || Foe.Open(bigBox), Foe.InArea(foe)));
                // The knockback lands 0.3 seconds into the open swing; a private AttackNumber,
                // where the enemy has one, must be back at 0.
                Engine.Run(0.3f);
                World.Touch(foe, "OnTriggerEnter", "KnockbackArea");
                Assert.True(foe.GetType().GetField("AttackNumber", BindingFlags.NonPublic | BindingFlags.Instance) == null || World.Get<int>(foe, "AttackNumber") == 0);
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void PumpkinBigAttackSwingsTheBigBox()
        {
            World.Reset();
            var pm = Foe.Spawn<PumpkinMonsterAI>(World.Player(), At, e => { e.SwingBox = Foe.Box(); e.SwingBoxBig = Foe.Box(); });
            Assert.True(Foe.Watch(40f, () => Foe.Open(pm.SwingBoxBig), Foe.InArea(pm)));
        }

        [Fact]
        public void GhostRisesInSightAndWhenStaggeredDuringItsRiseWakesAfterTheStagger()
        {
            World.Reset();
            var player = World.Player(new Vector3(0, 0, -2));
            var ghost = Foe.Spawn<GhostAI>(player, At);
            Engine.Run(0.5f);
            // Half a second in, the ghost plays its from_the_ground clip; the stagger lands during
            // it, and the ghost must still take the player as its destination afterwards.
            Assert.StartsWith("from_the_ground", ghost.TheEnemy.GetComponent<Animation>().playing);
            Foe.Bash(ghost, 1);
            Engine.Run(2.5f);
            Assert.Equal(player.transform.position, ghost.GetComponent<NavMeshAgent>().destination);
        }
    }
}
