/*
 * Follows the Dark Immortal through his two encounters. In the tower, a weapon hit makes him
 * shout, opens the door and sends him running for the portal; his death then sets quest, story,
 * stat, saved and achievement state before an item appears. In the final room he casts, and after
 * the bone dragon's death he is killed in a scripted exchange with a second character. A slow
 * interrupted by a stagger must still end, and so must his dialogue.
 */
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class ImmortalTests
    {
        [Fact]
        public void DarkImmortalFleesToThePortalWhenHitAndIsDefeated()
        {
            World.Reset();
            // A SteamManager exists so the achievement can be read back through SteamUserStats.
            Engine.Create<SteamManager>("Steam");
            GlobalStats.TotalWeaponBaseDamage = 10;
            var portal = new GameObject("Portal");
            portal.transform.position = new Vector3(0, 0, 20);
            // His destination is the portal at (0,0,20) rather than the player.
            var di = Foe.Spawn<NecroInfAI>(World.Player(), Vector3.zero, e => { e.TheDest = portal; e.ItemSpawn = World.Hidden(); });
            Engine.Step();
            // One weapon hit sets off the flight: the run trigger, the shouted line, the tower
            // door opening and MainQuest 43. One more frame sets the agent's destination to the
            // portal.
            World.Touch(di, "OnTriggerEnter", "PlayerWeaponDamage");
            Engine.Step();
            Assert.Contains("RunTrig1", di.TheEnemy.GetComponent<Animator>().triggers);
            Assert.Equal("No! Stop! Get away from me!", di.DialogueText.text);
            Assert.True(DIUpperTowerManager.DoorOpen);
            Assert.Equal(43, QuestManager.MainQuest);
            Engine.Step();
            Assert.Equal(portal.transform.position, di.GetComponent<NavMeshAgent>().destination);

            // 1000 damage kills him. After 0.6 seconds the test checks the death trigger, quest
            // and story point 50, the DefeatedDI stat and saved key, one kill, 1000 experience and
            // the achievement; two more seconds then show the item.
            Foe.Bash(di, 1000);
            Engine.Run(0.6f);
            Assert.Contains("Death1", di.TheEnemy.GetComponent<Animator>().triggers);
            Assert.Equal((50, 50), (QuestManager.MainQuest, DialogueManager.StoryPoint));
            Assert.True(GlobalStats.DefeatedDI);
            Assert.Equal(1, PlayerPrefs.GetInt("SSDefeatedDI"));
            Assert.Equal((1, 1000), (GlobalStats.KillCount, GlobalStats.Experience));
            SteamUserStats.GetAchievement("NECROSLAYER_IMMORTAL", out bool achieved);
            Assert.True(achieved);
            Engine.Run(2f);
            Assert.True(di.ItemSpawn.activeSelf);

            // Once the door is open the boss is gone when the tower loads again.
            var again = Foe.Spawn<NecroInfAI>(World.Player(), Vector3.zero, e => e.TheEnemyHolder = new GameObject("Holder"));
            Engine.Step();
            Assert.False(again.TheEnemyHolder.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void DarkImmortalStaggeredWhileSlowedAndTalkingStillEndsTheSlowAndTheLine()
        {
            World.Reset();
            var portal = new GameObject("Portal");
            portal.transform.position = new Vector3(0, 0, 20);
            var di = Foe.Spawn<NecroInfAI>(World.Player(), Vector3.zero, e => { e.TheDest = portal; e.IceSlowEffect = World.Hidden(); });
            Engine.Step();
            // The ice touch both slows him and opens his dialogue box. A 1-damage bash then
            // staggers him, and ten seconds later both the box and the slow must be gone.
            World.Touch(di, "OnTriggerEnter", "IceMagic");
            Engine.Step();
            Assert.True(di.DialogueBox.activeSelf);
            Foe.Bash(di, 1);
            Engine.Run(10f);
            Assert.False(di.DialogueBox.activeSelf);
            Assert.False(di.IceSlowEffect.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ImmortalCastsThenFallsToTheScriptedKillAfterTheDragon()
        {
            World.Reset();
            var player = World.Player();
            // He is spawned far out at z = 30 with a counting prefab, so his first cast shows up
            // as one copy within 1.1 seconds.
            var di = Foe.Spawn<NecroInf2AI>(player, new Vector3(0, 0, 30), e => e.EnemyRngPrefab = Foe.Prefab());
            var killer = Foe.Spawn<DIKillerScript>(player, new Vector3(0, 0, 5), e =>
            {
                e.DalrevioChar = World.Hidden();
                e.DalrevioChar.AddComponent<Animator>();
                e.EndPathGroup = World.Hidden();
                // The killer's DarkImmortal is the same TheEnemy object whose animator triggers
                // are checked below.
                e.DarkImmortal = di.TheEnemy;
            });
            Engine.Run(1.1f);
            Assert.True(NecroInf2AI.IsAlert);
            Assert.Equal(1, Copies.made);
            Assert.Contains(di.TheEnemy.GetComponent<Animator>().triggers, t => t.StartsWith("Cast"));

            // Setting BoneDragonKill by hand starts the ending. One frame brings his line, and
            // five seconds bring the first kill event and quest and story point 50.
            BoneDragonAI.BoneDragonKill = true;
            Engine.Step();
            Assert.Equal("You won't leave here alive!", di.DialogueText.text);
            Engine.Run(5f);
            Assert.Equal(1, DIKillerScript.DIKillEvent);
            Assert.True(GlobalStats.DefeatedDI);
            Assert.Equal((50, 50), (QuestManager.MainQuest, DialogueManager.StoryPoint));
            // On the next frame the hidden character appears and the killer heads to the player's
            // position. 2.6 seconds later come the second kill event, the killer's line and the
            // Death2 trigger. Two more seconds show the end path and stop the immortal's agent.
            Engine.Step();
            Assert.True(killer.DalrevioChar.activeSelf);
            Assert.Equal(player.transform.position, killer.GetComponent<NavMeshAgent>().destination);
            Engine.Run(2.6f);
            Assert.Equal(2, DIKillerScript.DIKillEvent);
            Assert.Equal("Die, soulless abomination!", killer.DialogueText.text);
            Assert.Contains("Death2", di.TheEnemy.GetComponent<Animator>().triggers);
            Engine.Run(2f);
            Assert.True(killer.EndPathGroup.activeSelf);
            Assert.False(di.GetComponent<NavMeshAgent>().enabled);
            Assert.Empty(Engine.Errors);
        }
    }
}
