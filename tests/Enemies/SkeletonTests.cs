/*
 * Drives skeleton enemies through a simulated engine. Each test resets the shared world, spawns a
 * player and skeletons with Foe.Spawn, and advances time with Engine.Step or Engine.Run. It
 * injects trigger contacts by tag with World.Touch, then checks static game state such as health,
 * kill counts and NavMeshAgent settings. Because that state is static, World.Reset has to come
 * first. The Game collection keeps these tests from running in parallel with the others.
 */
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
            // The setup fills the fields the death path uses. GraveyardKill 1 is checked against
            // GraveyardManager.EnemyCount at the end. ItemSpawn and DeadSkeletonParts start
            // switched off, so switching them on can be seen.
            var sk = Foe.Spawn<SkeletonAI>(player, new Vector3(0, 0, 10), s => { s.GraveyardKill = 1; s.SwingBox = Foe.Box(); s.ItemSpawn = World.Hidden(); s.DeadSkeletonParts = World.Hidden(); });
            var agent = sk.GetComponent<NavMeshAgent>();
            // Two steps let the skeleton, 10 units from the player, take the player's position as
            // its agent destination and start the walking animation.
            Engine.Step(2);
            Assert.Equal(player.transform.position, agent.destination);
            Assert.Equal("SkWalking", sk.TheEnemy.GetComponent<Animation>().playing);

            // The shield in contact turns the swing into a block; away from it the swing box opens.
            World.Touch(sk, "OnTriggerEnter", "PlayerArea");
            // Watch reports whether the swing box opened at any point in 1.3 seconds. Passing
            // InArea(sk, "Shield") keeps the shield in contact, so the swing is expected to stay
            // shut and set ShieldBlock instead.
            Assert.False(Foe.Watch(1.3f, () => Foe.Open(sk.SwingBox), Foe.InArea(sk, "Shield")));
            Assert.True(ShieldManager.ShieldBlock);
            World.Touch(sk, "OnTriggerExit", "Shield");
            // Three seconds let the blocked attack finish, so the fresh contact after it starts a
            // swing that should open the box.
            Engine.Run(3f);
            World.Touch(sk, "OnTriggerEnter", "PlayerArea");
            Assert.True(Foe.Watch(3f, () => Foe.Open(sk.SwingBox)));

            // A bash staggers; death waits for the stagger to end.
            GlobalStats.TotalWeaponBaseDamage = 30;
            // A bash of 40 and two weapon hits at base damage 30 are expected to bring health to
            // exactly 0 and to set BashImpactCk.
            Foe.Bash(sk, 40);
            World.Touch(sk, "OnTriggerEnter", "PlayerWeaponDamage");
            World.Touch(sk, "OnTriggerEnter", "PlayerWeaponDamage");
            Assert.Equal(0, sk.EnemyHealth);
            Assert.True(Swing1HSword.BashImpactCk);
            // One step after health reaches 0, no kill is counted yet. The kill, 10 experience,
            // spirit 110 and the graveyard count appear only within the next half second, once the
            // stagger has ended.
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

        [Fact]
        public void ElementalSkeletonsShrugOffTheirOwnElementAndTakeDoubleFromTheOther()
        {
            // MagicDamage 10 is the base for spell hits. Each skeleton is touched once by each of
            // the five magic tags.
            World.Reset();
            GlobalStats.MagicDamage = 10;
            var player = World.Player();
            var ice = Foe.Spawn<SkeletonAI>(player, new Vector3(0, 0, 10), s => s.IceEnemy = true);
            var fire = Foe.Spawn<SkeletonAI>(player, new Vector3(0, 0, -10), s => s.FireEnemy = true);
            Engine.Step();
            foreach (var tag in new[] { "IceMagic", "Fireball", "PlayerFire", "PlayerIce", "MagicBall" })
            {
                World.Touch(ice, "OnTriggerEnter", tag);
                World.Touch(fire, "OnTriggerEnter", tag);
            }
            // Both start at 100. The expected totals, 50 for ice and 40 for fire, are written as
            // the hits the test expects to land.
            Assert.Equal(100 - 20 - 10 - 20, ice.EnemyHealth);
            Assert.Equal(100 - 30 - 10 - 20, fire.EnemyHealth);
            var agent = fire.GetComponent<NavMeshAgent>();
            // One of the hits slows the fire skeleton to speed 0.5 and shows IceSlowEffect. Ten
            // seconds later its speed is back to 2 and the effect is hidden.
            Assert.Equal(0.5f, agent.speed);
            Assert.True(fire.IceSlowEffect.activeSelf);
            Engine.Run(10f);
            Assert.Equal(2f, agent.speed);
            Assert.False(fire.IceSlowEffect.activeSelf);
        }

        [Fact]
        public void DifficultyScalesHealthAndDamageWakesASkeletonOutOfRangeUnlessPaused()
        {
            World.Reset();
            // With difficulty 2 the skeleton spawns with 200 health. A weapon hit at base 160 is
            // expected to wake it without killing it.
            GlobalStats.DifficultyLvl = 2;
            GlobalStats.TotalWeaponBaseDamage = 160;
            var player = World.Player();
            var sk = Foe.Spawn<SkeletonAI>(player, new Vector3(0, 0, 40));
            var agent = sk.GetComponent<NavMeshAgent>();
            Engine.Step(2);
            Assert.Equal(200, sk.EnemyHealth);
            // At 40 units it is out of range, so its destination stays at its own position.
            Assert.Equal(sk.transform.position, agent.destination);

            // Being hit wakes it: the next step points it at the player and plays the damaged
            // walk.
            World.Touch(sk, "OnTriggerEnter", "PlayerWeaponDamage");
            Engine.Step();
            Assert.Equal(player.transform.position, agent.destination);
            Assert.Equal("SkWalkingDamaged", sk.TheEnemy.GetComponent<Animation>().playing);

            // With the pause menu open, the chase stops and the destination returns to its own
            // position.
            PauseMenu1.PauseMenuActive = true;
            Engine.Step();
            Assert.Equal(sk.transform.position, agent.destination);
        }
    }
}
