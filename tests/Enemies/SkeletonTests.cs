using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class SkeletonTests
    {
        [Fact]
        public void SkeletonChasesSwingsIsBlockedStaggersDiesAndCounts()
        {
            World.Reset();
            var player = World.Player();
            var sk = Foe.Spawn<SkeletonAI>(player, new Vector3(0, 0, 10), s => { s.GraveyardKill = 1; s.SwingBox = Foe.Box(); s.ItemSpawn = Foe.Hidden(); s.DeadSkeletonParts = Foe.Hidden(); });
            var agent = sk.GetComponent<NavMeshAgent>();
            Engine.Step(2);
            Assert.Equal(player.transform.position, agent.destination);
            Assert.Equal("SkWalking", sk.TheEnemy.GetComponent<Animation>().playing);

            // The shield in contact turns the swing into a block; away from it the swing box opens.
            Foe.Hit(sk, "PlayerArea");
            Assert.False(Foe.Watch(1.3f, () => Foe.Open(sk.SwingBox), Foe.InArea(sk, "Shield")));
            Assert.True(ShieldManager.ShieldBlock);
            Foe.Hit(sk, "Shield", "OnTriggerExit");
            Engine.Run(3f);
            Foe.Hit(sk, "PlayerArea");
            Assert.True(Foe.Watch(3f, () => Foe.Open(sk.SwingBox)));

            // A bash staggers; death waits for the stagger to end.
            GlobalStats.TotalWeaponBaseDamage = 30;
            Foe.Bash(sk, 40);
            Foe.Hit(sk, "PlayerWeaponDamage");
            Foe.Hit(sk, "PlayerWeaponDamage");
            Assert.Equal(0, sk.EnemyHealth);
            Assert.True(Swing1HSword.BashImpactCk);
            Engine.Step();
            Assert.Equal(0, GlobalStats.KillCount);
            Engine.Run(0.5f);
            Assert.Equal(1, GlobalStats.KillCount);
            Assert.Equal(10, GlobalStats.Experience);
            Assert.Equal(110f, SpiritBarManager.CurrentSpirit);
            Assert.Equal(1, GraveyardManager.EnemyCount);
            Assert.True(sk.ItemSpawn.activeSelf && sk.DeadSkeletonParts.activeSelf);
            Assert.False(agent.enabled);
            Assert.Empty(Engine.Errors);
        }
    }
}
