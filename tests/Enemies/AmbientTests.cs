/*
 * Checks ambient creatures that walk a NavMeshAgent between four destinations: a patrolling guard
 * and a deer. At puts every destination 20 units from the origin, so a destination magnitude of 20
 * shows that a patrol point was chosen. An unchanged agent.destinationsSet count shows that the AI
 * set no new target. Clips are read from the Animation on TheNPC.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class AmbientTests
    {
        static GameObject At(float x, float z) => new GameObject("Dest") { transform = { position = new Vector3(x, 0, z) } };

        [Fact]
        public void GuardPatrolsIdlesAtEachPostAndHoldsWhilePaused()
        {
            World.Reset();
            var guard = Engine.Create<NPCPatrolAI>("Guard", null, g =>
            {
                g.gameObject.AddComponent<NavMeshAgent>();
                g.VagrenGuard = true;
                (g.TheDest1, g.TheDest2, g.TheDest3, g.TheDest4) = (At(20, 0), At(-20, 0), At(0, 20), At(0, -20));
            });
            var agent = guard.GetComponent<NavMeshAgent>();
            var clips = guard.TheNPC.GetComponent<Animation>();
            Engine.Step();
            Assert.Equal(20f, agent.destination.magnitude);
            Assert.Equal("walkL", clips.playing);

            // While PauseMenuActive is true, the guard sets no new destination for a full second.
            PauseMenu1.PauseMenuActive = true;
            int set = agent.destinationsSet;
            Engine.Run(1f);
            Assert.Equal(set, agent.destinationsSet);
            PauseMenu1.PauseMenuActive = false;

            // Moving the guard onto its destination makes it idle there within two steps. After 14
            // more seconds it walks toward another point.
            guard.transform.position = agent.destination;
            Engine.Step(2);
            Assert.Equal("idle2L", clips.playing);
            Assert.Equal(guard.transform.position, agent.destination);
            Engine.Run(14f);
            Assert.Equal("walkL", clips.playing);
            Assert.Equal(20f, agent.destination.magnitude);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AnimalIdlesRunsAndOnceShotStaysDead()
        {
            World.Reset();
            // A SteamManager is present, and the buckshot achievement is read back after the kill.
            Engine.Create<SteamManager>("Steam");
            var deer = Engine.Create<AnimalRun>("Deer", null, a =>
            {
                a.gameObject.AddComponent<NavMeshAgent>();
                a.gameObject.AddComponent<CapsuleCollider>();
                (a.TheDest1, a.TheDest2, a.TheDest3, a.TheDest4) = (At(20, 0), At(-20, 0), At(0, 20), At(0, -20));
            });
            var agent = deer.GetComponent<NavMeshAgent>();
            var clips = deer.TheNPC.GetComponent<Animation>();
            // The deer idles with no destination at 2.9 seconds, and after 0.2 more it runs toward
            // one of the points.
            Engine.Run(2.9f);
            Assert.Equal("Idle", clips.playing);
            Assert.Equal(Vector3.zero, agent.destination);
            Engine.Run(0.2f);
            Assert.Equal("Run", clips.playing);
            Assert.Equal(20f, agent.destination.magnitude);

            // A PlayerFire hit kills it: Death plays, the agent and collider are disabled, and
            // five more seconds set no destination.
            World.Touch(deer, "OnTriggerEnter", "PlayerFire");
            Engine.Step();
            Assert.Equal("Death", clips.playing);
            Assert.False(agent.enabled || deer.GetComponent<CapsuleCollider>().enabled);
            SteamUserStats.GetAchievement("NECROSLAYER_BUCKSHOT", out bool achieved);
            Assert.True(achieved);
            int set = agent.destinationsSet;
            Engine.Run(5f);
            Assert.Equal(set, agent.destinationsSet);
            Assert.Equal("Death", clips.playing);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AnimalShotWhileIdlingStaysDead()
        {
            World.Reset();
            var deer = Engine.Create<AnimalRun>("Deer", null, a =>
            {
                a.gameObject.AddComponent<NavMeshAgent>();
                a.gameObject.AddComponent<CapsuleCollider>();
                (a.TheDest1, a.TheDest2, a.TheDest3, a.TheDest4) = (At(20, 0), At(-20, 0), At(0, 20), At(0, -20));
            });
            var clips = deer.TheNPC.GetComponent<Animation>();
            Engine.Run(1f);
            Assert.Equal("Idle", clips.playing);

            // An Axe hit during the idle phase also ends in Death, and the run that would start
            // later does not replace it.
            World.Touch(deer, "OnTriggerEnter", "Axe");
            Engine.Run(5f);
            Assert.Equal("Death", clips.playing);
            Assert.Empty(Engine.Errors);
        }
    }
}
