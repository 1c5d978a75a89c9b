/*
 * Checks that each enemy hazard hurts the player through GlobalHealth's static health. A bolt, a
 * flame, dragon breath and a trap each take a set amount, while a red spam projectile is stopped
 * by the shield. A dragon fireball explodes once and is destroyed. Emitters release their
 * projectiles in volleys until they are destroyed or the necromancer's death stops them.
 * Foe.Prefab supplies each spawned prefab and resets Copies.made, so every count starts at zero.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class HazardTests
    {
        /// <summary>
        /// Sends OnCollisionEnter with a Collision against the given object, the way a physical hit
        /// arrives.
        /// </summary>
        static void Touch(Component c, GameObject what) =>
            c.SendMessage("OnCollisionEnter", new Collision(what, Vector3.forward), SendMessageOptions.DontRequireReceiver);

        [Fact]
        public void ProjectilesFlamesBreathAndTrapsHurtThePlayerThroughGlobalHealth()
        {
            World.Reset();
            GlobalHealth.PlayerActive = true;
            Engine.Create<GlobalHealth>("Health");
            // Objects tagged PlayerArea and Shield stand for the player's body and shield when
            // something collides with them.
            var area = new GameObject("Area") { tag = "PlayerArea" };
            var shield = new GameObject("Shield") { tag = "Shield" };

            var bolt = Engine.Create<EnemyProjectile>("Bolt", null, p => p.MBExpPrefab = Foe.Prefab());
            Engine.Step();
            // The bolt's shot sound plays on its first frame. Hitting the area leaves health at
            // 80, destroys the bolt and makes one explosion copy.
            Assert.Equal(1, bolt.MBShoot.playCount);
            Touch(bolt, area);
            Engine.Step();
            Assert.Equal(80, GlobalHealth.CurrentHealth);
            Assert.False(bolt);
            Assert.Equal(1, Copies.made);

            var red = Engine.Create<EnemyProjectileSpam>("Red", null, p => p.RedMagic = true);
            // Hitting the shield sets ShieldBlock and leaves health at 80.
            Touch(red, shield);
            Engine.Step();
            Assert.True(ShieldManager.ShieldBlock);
            Assert.Equal(80, GlobalHealth.CurrentHealth);

            // The flame takes 24 health, from 80 down to 56.
            Touch(Engine.Create<EnemyFlame>("Flame"), area);
            Engine.Step();
            Assert.Equal(56, GlobalHealth.CurrentHealth);

            var breath = Engine.Create<DragonBreathScr>("Breath");
            // Two frames of breath contact take 40, from 56 down to 16, and half a second later
            // DBCheck is cleared.
            World.Touch(breath, "OnTriggerStay", "PlayerArea");
            Engine.Step();
            World.Touch(breath, "OnTriggerStay", "PlayerArea");
            Engine.Step();
            Assert.Equal(16, GlobalHealth.CurrentHealth);
            Engine.Run(0.5f);
            Assert.False(DragonBreathScr.DBCheck);

            // Health is reset to 100. One stay in the trap does nothing by 0.9 seconds and takes
            // 20 by 1.1 seconds; a second stay brings no further damage within the next 1.1
            // seconds.
            GlobalHealth.CurrentHealth = 100;
            var trap = Engine.Create<HurtOnEnter>("Trap", null, t => t.RegularMagicDamage = true);
            var stay = Foe.InArea(trap);
            stay();
            Engine.Run(0.9f);
            Assert.Equal(100, GlobalHealth.CurrentHealth);
            Engine.Run(0.2f);
            Assert.Equal(80, GlobalHealth.CurrentHealth);
            stay();
            Engine.Run(1.1f);
            Assert.Equal(80, GlobalHealth.CurrentHealth);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ADragonFireballExplodesOnceAndIsGoneOnItsFirstHit()
        {
            World.Reset();
            // DragonFireball is true and the fireball has its own explosion prefab. One hit on
            // plain ground must destroy it and make exactly one copy.
            var ball = Engine.Create<EnemyFlame>("Fireball", null, f => { f.DragonFireball = true; f.DBExpPrefab = Foe.Prefab(); });
            Touch(ball, new GameObject("Ground"));
            Engine.Step();
            Assert.False(ball);
            Assert.Equal(1, Copies.made);
        }

        [Fact]
        public void EmittersSpreadTheirProjectiles()
        {
            World.Reset();
            var burst = Engine.Create<EnemyMagicBurst>("Burst", null, b => b.PlayerGMPrefab = Foe.Prefab());
            Engine.Step();
            // Six copies appear on the first frame and six more by 10.1 seconds; the burst is then
            // destroyed so it spawns no more.
            Assert.Equal(6, Copies.made);
            Engine.Run(10.1f);
            Assert.Equal(12, Copies.made);
            Object.Destroy(burst.gameObject);

            // DoTwice gives two volleys of four, the second by 2.1 seconds, and the blast removes
            // itself within three more seconds.
            var blast = Engine.Create<ExplodeMagicOnDeath>("Blast", null, b => { b.EnemyRngPrefab = Foe.Prefab(); b.DoTwice = true; });
            Engine.Step();
            Assert.Equal(4, Copies.made);
            Engine.Run(2.1f);
            Assert.Equal(8, Copies.made);
            Engine.Run(3f);
            Assert.False(blast);

            var statue = Engine.Create<NekropolisStatueShoot>("Statue", null, s => s.REDMagicPrefab = Foe.Prefab());
            // One player-area stay gives one shot by 2.1 seconds. With
            // NekroInnerManager.NecroDeath set, six more seconds add no more shots.
            World.Touch(statue, "OnTriggerStay", "PlayerArea");
            Engine.Run(2.1f);
            Assert.Equal(1, Copies.made);
            NekroInnerManager.NecroDeath = true;
            Engine.Run(6f);
            Assert.Equal(1, Copies.made);
            Assert.Empty(Engine.Errors);
        }
    }
}
