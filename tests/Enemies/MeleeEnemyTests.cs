using System;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MeleeEnemyTests
    {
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
                Foe.Bash(foe, 100000);
                Engine.Run(2.5f);
                Assert.Equal(1, counter());
                Assert.Equal((1, exp), (GlobalStats.KillCount, GlobalStats.Experience));
                Assert.False(foe.GetComponent<NavMeshAgent>().enabled);
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void SkeletonWarriorStaggeredWhileSlowedMidStepOrMidSwingKeepsStepsSpeedAndSwingBoxRight()
        {
            World.Reset();
            var sk = Foe.Spawn<SkeletonWarriorAI>(World.Player(new Vector3(0, 0, -2)), At, e => e.SwingBox = Foe.Box());
            var agent = sk.GetComponent<NavMeshAgent>();
            int Steps() => sk.EnemyStep1.playCount + sk.EnemyStep2.playCount + sk.EnemyStep3.playCount + sk.EnemyStep4.playCount + sk.EnemyStep5.playCount;
            Engine.Step();
            World.Touch(sk, "OnTriggerEnter", "IceMagic");
            World.Touch(sk, "OnTriggerEnter", "Dash");
            Engine.Run(1f);
            int steps = Steps();
            Engine.Run(10f);
            Assert.True(Steps() > steps);
            Assert.Equal(4f, agent.speed);
            Assert.False(sk.IceSlowEffect.activeSelf);

            World.Touch(sk, "OnTriggerEnter", "PlayerArea");
            Assert.True(Foe.Watch(2f, () => Foe.Open(sk.SwingBox)));
            Foe.Bash(sk, 1);
            Engine.Step();
            Assert.False(Foe.Open(sk.SwingBox));
        }
    

        [Fact]
        public void PumpkinBigAttackSwingsTheBigBox()
        {
            World.Reset();
            var pm = Foe.Spawn<PumpkinMonsterAI>(World.Player(), At, e => { e.SwingBox = Foe.Box(); e.SwingBoxBig = Foe.Box(); });
            Assert.True(Foe.Watch(40f, () => Foe.Open(pm.SwingBoxBig), Foe.InArea(pm)));
        }

        [Fact]
        public void GhostStaggeredDuringItsRiseWakesAfterTheStagger()
        {
            World.Reset();
            var player = World.Player(new Vector3(0, 0, -2));
            var ghost = Foe.Spawn<GhostAI>(player, At);
            Engine.Run(0.5f);
            Foe.Bash(ghost, 1);
            Engine.Run(2.5f);
            Assert.Equal(player.transform.position, ghost.GetComponent<NavMeshAgent>().destination);
        }
    }
}
