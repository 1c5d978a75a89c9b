/*
 * Drives the Balthor fight through messages and frame steps. A hidden wall wakes two skeletons
 * that walk to Balthor, and his first swing after the alert ends them. Staggers during an ice slow
 * must not change when the slow ends. Each test spawns through Foe, sends trigger messages with
 * World.Touch, advances Engine time, then reads static flags and agent state, and finishes by
 * expecting no recorded engine errors.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The xUnit collection named Game is shared with the other enemy tests, so xUnit runs them one
    /// after another rather than in parallel; this matters because they all read and write static
    /// fields.
    /// </summary>
    [Collection("Game")]
    public class BalthorTests
    {
        [Fact]
        public void HiddenWallWakesSkeletonsAndBalthorsFirstSwingKillsThemAll()
        {
            World.Reset();
            var player = World.Player();
            // Balthor gets a closed hit box from Foe.Box, so its BoxCollider turning on later is
            // what marks his swing.
            var balthor = Foe.Spawn<BalthorBattleAI>(player, new Vector3(0, 0, 3), e => e.SwingBox = Foe.Box());
            // Both skeletons aim at Balthor instead of the player. The first carries a hidden drop
            // object so the test can check that it shows once the skeletons fall.
            var sk1 = Foe.Spawn<AldSkeletonWarrior1AI>(player, new Vector3(5, 0, 3), e => { e.TheDest = balthor.gameObject; e.ObjectHoldingDrop = World.Hidden(); });
            var sk2 = Foe.Spawn<AldSkeletonWarrior2AI>(player, new Vector3(-5, 0, 3), e => e.TheDest = balthor.gameObject);
            var wall = Engine.Create<TriggerOnEnter>("Wall", null, t => t.HiddenWall1 = 1);
            var catcher = Engine.Create<BalthorCombatCatch>("Catch");

            // The player's area staying in the wall trigger is the event that wakes the skeletons;
            // 3.1 seconds then pass before the checks.
            World.Touch(wall, "OnTriggerStay", "PlayerArea");
            Engine.Run(3.1f);
            Assert.Equal((1, 1), (AldSkeletonWarrior1AI.SkeletonActivate, AldSkeletonWarrior2AI.SkeletonActivate));
            // Each skeleton's agent is expected to head to Balthor's position, while Balthor keeps
            // his spawn point (0,0,3) as his own destination.
            Assert.Equal(balthor.transform.position, sk1.GetComponent<NavMeshAgent>().destination);
            Assert.Equal(balthor.transform.position, sk2.GetComponent<NavMeshAgent>().destination);
            Assert.Equal(new Vector3(0, 0, 3), balthor.GetComponent<NavMeshAgent>().destination);

            // An Enemy-tagged object staying in the catch trigger is what is expected to set the
            // static alert flag.
            World.Touch(catcher, "OnTriggerStay", "Enemy");
            Assert.True(BalthorBattleAI.IsAlert);
            // Watch steps up to one second of frames and stops as soon as the swing box's collider
            // is enabled.
            Assert.True(Foe.Watch(1f, () => Foe.Open(balthor.SwingBox)));
            // An activate count of 2 marks the swing's kill. Both agents are off and the drop is
            // shown, yet the kill count stays 0, so these deaths add no player kill.
            Assert.Equal((2, 2), (AldSkeletonWarrior1AI.SkeletonActivate, AldSkeletonWarrior2AI.SkeletonActivate));
            Assert.False(sk1.GetComponent<NavMeshAgent>().enabled || sk2.GetComponent<NavMeshAgent>().enabled);
            Assert.True(sk1.ObjectHoldingDrop.activeSelf);
            Assert.Equal(0, GlobalStats.KillCount);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SkeletonsParriedOrBashedWhileSlowedStaySlowedForTheFullTenSeconds()
        {
            World.Reset();
            var player = World.Player();
            var sk1 = Foe.Spawn<AldSkeletonWarrior1AI>(player, new Vector3(5, 0, 3));
            var sk2 = Foe.Spawn<AldSkeletonWarrior2AI>(player, new Vector3(-5, 0, 3));
            // One frame runs first so the skeletons have started before they are hit.
            Engine.Step();
            // In the same frame each skeleton is slowed by ice, parried by a knockback area, then
            // bashed for 1 damage.
            foreach (Component sk in new Component[] { sk1, sk2 })
            {
                World.Touch(sk, "OnTriggerEnter", "IceMagic");
                World.Touch(sk, "OnTriggerEnter", "KnockbackArea");
                Foe.Bash(sk, 1);
            }
            // At 9.5 seconds the slow still holds (speed 1). At 10 seconds it is gone and speed is
            // back to 4, so neither stagger cut short or extended the ten-second slow.
            Engine.Run(9.5f);
            Assert.Equal((1f, 1f), (sk1.GetComponent<NavMeshAgent>().speed, sk2.GetComponent<NavMeshAgent>().speed));
            Engine.Run(0.5f);
            Assert.Equal((4f, 4f), (sk1.GetComponent<NavMeshAgent>().speed, sk2.GetComponent<NavMeshAgent>().speed));
            Assert.False(sk1.IceSlowEffect.activeSelf || sk2.IceSlowEffect.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void BalthorParriedMidSwingShutsHisSwingBoxAndShakesOffTheSlow()
        {
            World.Reset();
            // IceSlowEffect starts hidden, so its turning on and then off again can be observed.
            var balthor = Foe.Spawn<BalthorBattleAI>(World.Player(), new Vector3(0, 0, 3), e => { e.SwingBox = Foe.Box(); e.IceSlowEffect = World.Hidden(); });
            World.Touch(balthor, "OnTriggerEnter", "IceMagic");
            // The alert flag is set directly instead of through the catch trigger.
            BalthorBattleAI.IsAlert = true;
            Assert.True(Foe.Watch(1f, () => Foe.Open(balthor.SwingBox)));
            // The knockback lands while the swing box is open.
            World.Touch(balthor, "OnTriggerEnter", "KnockbackArea");
            Engine.Run(10f);
            // After ten seconds the box must be closed, the slow effect hidden and the agent back
            // at speed 4.
            Assert.False(Foe.Open(balthor.SwingBox));
            Assert.False(balthor.IceSlowEffect.activeSelf);
            Assert.Equal(4f, balthor.GetComponent<NavMeshAgent>().speed);
            Assert.Empty(Engine.Errors);
        }
    }
}
