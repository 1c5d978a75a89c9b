/*
 * Covers the caster enemies. The ranged skeleton backs off, shoots, and on death updates kill,
 * experience, spirit and several area counters. The necromancers and undead mages die into quest
 * flags and delayed item spawns. The tests also expect a stagger or parry to interrupt a swing
 * without leaving an ice slow stuck, and the mages' hits to use all seven hit sounds. State is
 * read from static managers after Engine time has advanced.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class CasterTests
    {
        [Fact]
        public void SkeletonMageBacksOffCastsDiesAndCountsOuterAndInnerGroups()
        {
            World.Reset();
            // GLQuest starts at 10 so the later check can see the death move it to 20.
            QuestManager.GLQuest = 10;
            var mage = Foe.Spawn<SkeletonRangeAI>(World.Player(), new Vector3(0, 0, 3), e =>
            {
                // Shoot2 and a counting prefab let the test count shots. The inner-kill values 1
                // and 2 are what the NekroInnerManager counts are expected to equal later, and
                // TavernBasementSkeleton is why UnderTownManager.SkeletonKilled is expected to
                // reach 1.
                e.Shoot2 = true;
                e.SkRngPrefab = Foe.Prefab();
                e.NekroInnerKill = 1;
                e.NekroInnerInKill = 2;
                e.TavernBasementSkeleton = true;
            });
            Engine.Step();
            // After one frame the destination is (0,0,6), farther out than its spawn at z = 3,
            // which is the backing off the test name refers to.
            Assert.Equal(new Vector3(0, 0, 6), mage.GetComponent<NavMeshAgent>().destination);
            Engine.Run(3f);
            // Foe.Prefab reset Copies.made to 0, so a count of 2 means two projectiles were copied
            // in three seconds.
            Assert.Equal(2, Copies.made);

            // 1000 damage is expected to kill outright. One second later, kills 1, experience 10
            // and spirit 110 are read together.
            Foe.Bash(mage, 1000);
            Engine.Run(1f);
            Assert.Equal((1, 10, 110f), (GlobalStats.KillCount, GlobalStats.Experience, SpiritBarManager.CurrentSpirit));
            Assert.Equal((1, 2), (NekroInnerManager.EnemyCountSkeleMagic, NekroInnerManager.EnemyCountSkeleMagicIn));
            Assert.Equal((20, 1), (QuestManager.GLQuest, UnderTownManager.SkeletonKilled));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void NecromancersAndUndeadMageDieAndSetTheirQuestFlags()
        {
            World.Reset();
            // CharacterInPlay 1 and a reroll count of 0 set up the later check that exactly one
            // weapon reroll was granted.
            CharacterConfig.CharacterInPlay = 1;
            GlobalStats.WeaponRerollCurrent = 0;
            var player = World.Player();
            // Each boss gets a hidden ItemSpawn, which must still be hidden at the death check and
            // appear two seconds later.
            var gy = Foe.Spawn<GYNecroAI>(player, new Vector3(0, 0, 10), e => e.ItemSpawn = World.Hidden());
            var gyd = Foe.Spawn<GYDNecroAI>(player, new Vector3(10, 0, 0), e => { e.GYDNecroKill = true; e.ItemSpawn = World.Hidden(); });
            var um = Foe.Spawn<UndeadMage1AI>(player, new Vector3(-10, 0, 0), e => { e.RuinsNecroKill = true; e.ItemSpawn = World.Hidden(); e.ItemSpawn2 = World.Hidden(); });
            var sh = Foe.Spawn<UndeadMageSHAI>(player, new Vector3(0, 0, -10));
            Engine.Step(2);
            // 100000 damage is meant to kill each of the four bosses with a single bash.
            foreach (Component boss in new Component[] { gy, gyd, um, sh }) Foe.Bash(boss, 100000);
            Engine.Run(1f);
            Assert.Equal(4, GlobalStats.KillCount);
            // Experience is the sum of the four rewards: 40 + 100 + 250 + 1000 = 1390.
            Assert.Equal(40 + 100 + 250 + 1000, GlobalStats.Experience);
            // Right after the deaths, the keep's kill switch is expected inactive and its
            // NecroDeath flag still false. The flag turns true only after two more seconds.
            Assert.False(sh.EnemyKillSwitch.activeSelf || SHKeepManager.NecroDeath);
            // The graveyard, dungeon and ruins death flags and MainQuest 21 are all expected one
            // second after the deaths.
            Assert.True(GraveyardManager.NecroDeath1 && GYDungeonManager.NecroDeath && RuinsManager.NecroDeath);
            Assert.Equal(21, QuestManager.MainQuest);
            Assert.False(gy.ItemSpawn.activeSelf || gyd.ItemSpawn.activeSelf || um.ItemSpawn.activeSelf);
            Engine.Run(2f);
            Assert.True(gy.ItemSpawn.activeSelf && gyd.ItemSpawn.activeSelf && um.ItemSpawn.activeSelf && um.ItemSpawn2.activeSelf);
            Assert.Equal(1, GlobalStats.WeaponRerollCurrent);
            Assert.True(SHKeepManager.NecroDeath);
            Assert.True(WeaponFindRoll.WeaponFind);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void GraveyardDungeonNecroScytheHurtsAgainOnceTheShieldLeavesOrAParryEndsTheSwing()
        {
            World.Reset();
            var necro = Foe.Spawn<GYDNecroAI>(World.Player(), new Vector3(0, 0, 2), e => e.SwingBox = Foe.Box());
            // The shield stays in the trigger and then leaves it; once it has left, the scythe is
            // expected to hurt again.
            World.Touch(necro, "OnTriggerStay", "Shield");
            World.Touch(necro, "OnTriggerExit", "Shield");
            // InArea reports the player area before every step, which keeps the necro in range for
            // up to 20 seconds until its swing box opens.
            Assert.True(Foe.Watch(20f, () => Foe.Open(necro.SwingBox), Foe.InArea(necro)));
            Engine.Run(0.3f);
            // The parry comes 0.3 seconds into the swing. AttackNumber, read through World.Get, is
            // expected back at 0.
            World.Touch(necro, "OnTriggerEnter", "KnockbackArea");
            Assert.Equal(0, World.Get<int>(necro, "AttackNumber"));
        }

        [Fact]
        public void NecromancersAndMagesStaggeredWhileSlowedStillShakeOffTheSlow()
        {
            World.Reset();
            var player = World.Player();
            var gyd = Foe.Spawn<GYDNecroAI>(player, new Vector3(0, 0, 2), e => { e.SwingBox = Foe.Box(); e.IceSlowEffect = World.Hidden(); });
            Assert.True(Foe.Watch(20f, () => Foe.Open(gyd.SwingBox), Foe.InArea(gyd)));
            // A knockback while the swing box is open must close it in the same frame, with no
            // step in between.
            World.Touch(gyd, "OnTriggerEnter", "KnockbackArea");
            Assert.False(Foe.Open(gyd.SwingBox));

            // Each caster is paired with the agent speed it should return to: 1.5 for the dungeon
            // necro and 2 for the rest.
            var casters = new (Component foe, float speed)[]
            {
                (gyd, 1.5f),
                (Foe.Spawn<GYNecroAI>(player, new Vector3(0, 0, 10), e => e.IceSlowEffect = World.Hidden()), 2f),
                (Foe.Spawn<UndeadMage1AI>(player, new Vector3(-10, 0, 0), e => e.IceSlowEffect = World.Hidden()), 2f),
                (Foe.Spawn<UndeadMageSHAI>(player, new Vector3(0, 0, -10), e => e.IceSlowEffect = World.Hidden()), 2f),
                (Foe.Spawn<SkeletonRangeAI>(player, new Vector3(10, 0, 0)), 2f),
            };
            // All five are slowed at once and parried five seconds in, then checked 10.5 seconds
            // after the slow began, so a parry in mid-slow must not stop the slow from ending.
            foreach (var (foe, _) in casters) World.Touch(foe, "OnTriggerEnter", "IceMagic");
            Engine.Run(5f);
            foreach (var (foe, _) in casters) World.Touch(foe, "OnTriggerEnter", "KnockbackArea");
            Engine.Run(5.5f);
            foreach (var (foe, speed) in casters)
            {
                // The type name in the message tells which caster failed.
                Assert.False(World.Get<GameObject>(foe, "IceSlowEffect").activeSelf, foe.GetType().Name);
                Assert.Equal(speed, foe.GetComponent<NavMeshAgent>().speed);
            }
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void UndeadMagesPlayEveryHitSound()
        {
            World.Reset();
            var player = World.Player();
            var um = Foe.Spawn<UndeadMage1AI>(player, new Vector3(0, 0, 10));
            var sh = Foe.Spawn<UndeadMageSHAI>(player, new Vector3(0, 0, -10));
            Engine.Step();
            // Thirty hits alternate weapon and bolt damage on both mages, and every one of
            // EnemyHit1 to EnemyHit7 must have played at least once.
            for (int i = 0; i < 30; i++)
            {
                World.Touch(um, "OnTriggerEnter", i % 2 == 0 ? "PlayerWeaponDamage" : "BoltDamage");
                World.Touch(sh, "OnTriggerEnter", i % 2 == 0 ? "PlayerWeaponDamage" : "BoltDamage");
            }
            foreach (Component mage in new Component[] { um, sh })
                for (int n = 1; n <= 7; n++)
                    Assert.True(World.Get<AudioSource>(mage, "EnemyHit" + n).playCount > 0, mage.GetType().Name + " EnemyHit" + n);
        }
    }
}
