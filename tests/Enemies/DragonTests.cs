/*
 * Drives both dragon fights. Damage taken while airborne is banked in a separate relay object and
 * expected in the dragon's health only after it lands. Deaths set kill, quest, achievement and
 * music state. Staggers, slows and deaths during the entrance, bite or breath must leave no effect
 * or damage box stuck. Foe.Watch with Foe.InArea keeps the player in range frame by frame while
 * waiting on each phase.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class DragonTests
    {
        [Fact]
        public void BoneDragonBanksAirHitsInItsRelayAndDiesOnTheGround()
        {
            World.Reset();
            var dragon = Foe.Spawn<BoneDragonAI>(World.Player(), new Vector3(0, 0, 5), e =>
            {
                // A MeshCollider is added so the test can check that it is disabled at death.
                e.gameObject.AddComponent<MeshCollider>();
                // BoneDragonFlyHolder starts hidden, and its becoming active marks the flying
                // phase.
                e.BoneDragonFlyHolder = World.Hidden();
            });
            var relay = Engine.Create<BoneDragonRelayAI>("Flyer");
            Engine.Step();
            // The alert flag checked here is NecroInf2AI's, and a zero-damage bash on the relay is
            // expected to set it.
            Assert.False(NecroInf2AI.IsAlert);
            Foe.Bash(relay, 0);
            Assert.True(NecroInf2AI.IsAlert);
            Engine.Run(3.1f);

            // Waits up to 90 seconds, with the player kept in range, for the dragon to take
            // flight.
            Assert.True(Foe.Watch(90f, () => dragon.BoneDragonFlyHolder.activeSelf, Foe.InArea(dragon)));
            // While it is airborne, the dragon takes 500 and the relay 100. After it lands and the
            // player leaves the area, health and slider must both read 2900.
            Foe.Bash(dragon, 500);
            Foe.Bash(relay, 100);
            Assert.True(Foe.Watch(10f, () => !dragon.BoneDragonFlyHolder.activeSelf));
            World.Touch(dragon, "OnTriggerExit", "PlayerArea");
            Engine.Step();
            Assert.Equal(2900, dragon.EnemyHealth);
            Assert.Equal(2900f, dragon.HealthSlider.value);

            // 3000 more damage ends the fight within 0.6 seconds: the kill flag is set, the mesh
            // collider is off, and there is one kill and 3000 experience.
            Foe.Bash(dragon, 3000);
            Engine.Run(0.6f);
            Assert.True(BoneDragonAI.BoneDragonKill);
            Assert.False(dragon.GetComponent<MeshCollider>().enabled);
            Assert.Equal((1, 3000), (GlobalStats.KillCount, GlobalStats.Experience));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FireDragonBanksAirHitsInItsOwnRelayAndEndsTheQuest()
        {
            World.Reset();
            // DarkElfQuest1 starts at 30 so the death can be seen to move it to 40.
            QuestManager.DarkElfQuest1 = 30;
            var dragon = Foe.Spawn<EleDragonAI>(World.Player(), new Vector3(0, 0, 5), e =>
            {
                e.FireDragon = true;
                e.gameObject.AddComponent<MeshCollider>();
                e.BoneDragonFlyHolder = World.Hidden();
            });
            var relay = Engine.Create<EleDragonRelayAI>("Flyer");
            Engine.Run(3.1f);
            Assert.True(EleDragonAI.IsAlert);
            // 1750 is the starting health; the relay's 100 taken in flight brings it to 1650 after
            // landing.
            Assert.Equal(1750, dragon.EnemyHealth);

            Assert.True(Foe.Watch(90f, () => dragon.BoneDragonFlyHolder.activeSelf, Foe.InArea(dragon)));
            Foe.Bash(relay, 100);
            Assert.True(Foe.Watch(10f, () => !dragon.BoneDragonFlyHolder.activeSelf));
            World.Touch(dragon, "OnTriggerExit", "PlayerArea");
            Engine.Step();
            Assert.Equal(1650, dragon.EnemyHealth);

            // With MagicDamage 10, a fireball leaves the fire dragon at 1650, while ice magic
            // takes 25, bringing it to 1625.
            GlobalStats.MagicDamage = 10;
            World.Touch(dragon, "OnTriggerEnter", "Fireball");
            Assert.Equal(1650, dragon.EnemyHealth);
            World.Touch(dragon, "OnTriggerEnter", "IceMagic");
            Assert.Equal(1625, dragon.EnemyHealth);
            Foe.Bash(dragon, 2000);
            Engine.Run(0.6f);
            Assert.Equal((40, true), (QuestManager.DarkElfQuest1, QuestManager.QuestUpdate));
            Assert.Equal((1, 1), (SteamCk.FireDragon, SunderedManager.FireDragonDefeated));
            // Seven more seconds pass before the music trigger is expected to be 2.
            Engine.Run(7f);
            Assert.Equal(2, MusicMenu.DoMusicTrigger);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void DragonsStaggeredInTheirEntranceOrWhileSlowedStillFinishBoth()
        {
            World.Reset();
            var player = World.Player();
            // Health bars and slow effects start hidden so both can be watched turning on and then
            // off.
            var bone = Foe.Spawn<BoneDragonAI>(player, new Vector3(0, 0, 5), e => { e.BoneDragonHealthBar = World.Hidden(); e.IceSlowEffect = World.Hidden(); });
            var ele = Foe.Spawn<EleDragonAI>(player, new Vector3(0, 0, -5), e => { e.BoneDragonHealthBar = World.Hidden(); e.IceSlowEffect = World.Hidden(); });
            // The alert flag is set up front so both dragons begin their entrance.
            NecroInf2AI.IsAlert = true;
            Engine.Step();
            // The bone dragon is bashed and the fire dragon parried during their entrance; three
            // seconds later both health bars must still be shown.
            Foe.Bash(bone, 1);
            World.Touch(ele, "OnTriggerEnter", "KnockbackArea");
            Engine.Run(3f);
            Assert.True(bone.BoneDragonHealthBar.activeSelf && ele.BoneDragonHealthBar.activeSelf);
            // Each dragon gets ice and then a bash in the same frame. After ten seconds both must
            // have lost the slow and be back at speed 2.
            foreach (Component d in new Component[] { bone, ele })
            {
                World.Touch(d, "OnTriggerEnter", "IceMagic");
                Foe.Bash(d, 1);
            }
            Engine.Run(10f);
            Assert.False(bone.IceSlowEffect.activeSelf || ele.IceSlowEffect.activeSelf);
            Assert.Equal((2f, 2f), (bone.GetComponent<NavMeshAgent>().speed, ele.GetComponent<NavMeshAgent>().speed));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void DragonsStaggeredOrKilledMidBiteOrBreathShutTheirDamageBoxes()
        {
            World.Reset();
            // A very large base weapon damage makes the single PlayerWeaponDamage touch below a
            // kill.
            GlobalStats.TotalWeaponBaseDamage = 100000;
            var player = World.Player();
            NecroInf2AI.IsAlert = true;
            // The same sequence runs on each dragon: bite parried, bite bashed, breath bashed,
            // breath ended by death. Each step is followed by a check that the box is shut.
            foreach (Component d in new Component[]
            {
                Foe.Spawn<BoneDragonAI>(player, new Vector3(0, 0, 5), e => { e.SwingBox = Foe.Box(); e.DragonBreathDamager2 = Foe.Box(); e.gameObject.AddComponent<MeshCollider>(); }),
                Foe.Spawn<EleDragonAI>(player, new Vector3(0, 0, -5), e => { e.SwingBox = Foe.Box(); e.DragonBreathDamager2 = Foe.Box(); e.gameObject.AddComponent<MeshCollider>(); }),
            })
            {
                // World.Get fetches the boxes by field name, so one loop body serves both dragon
                // types.
                var bite = World.Get<GameObject>(d, "SwingBox");
                var breath = World.Get<GameObject>(d, "DragonBreathDamager2");
                Assert.True(Foe.Watch(90f, () => Foe.Open(bite), Foe.InArea(d)));
                World.Touch(d, "OnTriggerEnter", "KnockbackArea");
                Assert.False(Foe.Open(bite), d.GetType().Name);
                Assert.True(Foe.Watch(90f, () => Foe.Open(bite), Foe.InArea(d)));
                Foe.Bash(d, 1);
                Assert.False(Foe.Open(bite), d.GetType().Name);
                Assert.True(Foe.Watch(90f, () => Foe.Open(breath), Foe.InArea(d)));
                Foe.Bash(d, 1);
                // A bash in mid-breath must shut both the breath collider and the DragonBreath2
                // object.
                Assert.False(Foe.Open(breath) || World.Get<GameObject>(d, "DragonBreath2").activeSelf, d.GetType().Name);
                Assert.True(Foe.Watch(90f, () => Foe.Open(breath), Foe.InArea(d)));
                // The weapon hit, lethal at this base damage, must shut the breath one frame
                // later.
                World.Touch(d, "OnTriggerEnter", "PlayerWeaponDamage");
                Engine.Step();
                Assert.False(Foe.Open(breath) || World.Get<GameObject>(d, "DragonBreath2").activeSelf, d.GetType().Name);
            }
            Assert.Empty(Engine.Errors);
        }
    }
}
