/*
 * Swings the greatsword and the polearm through attacks, power holds and bashes against a skeleton
 * placed at a known distance, checking base damage, damager timing, enemy health, mana, and the
 * fireballs and ice they spawn. A separate test checks a fireball's burn-out and lifetime, whether
 * or not it hits.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Arms;

namespace Game.Tests
{
    [Collection("Game")]
    public class HeavyWeaponTests
    {
        [Fact]
        public void TheGreatswordSwingsByLevelAndItsBashLaunchesAFireball()
        {
            World.Reset();
            GlobalStats.BaseDamage = 20;
            GlobalStats.MagicDamage = 10;
            GlobalMana.CurrentMana = 10;
            SwingSword.GreatswordLevel = 2;
            var fireball = Prefab("Fireball");
            var enemy = Skeleton(3f);
            var sword = Arm<SwingSword>(0, 5, s => { s.PlayerFBPrefab = fireball; s.WeaponDamager = World.Hidden("Damager"); });
            var passives = Engine.Create<GSPassiveManger>("Passives", null, p => { p.Passive1 = World.Hidden("P1"); p.Passive2 = World.Hidden("P2"); p.FireSwingBox = World.Hidden("Fire"); });
            Engine.Step();
            // Greatsword level 2 shows L2 but not L3, sets fireball damage 20 from magic damage
            // 10, and turns on only the first passive.
            Assert.True(On(sword.GreatswordL2));
            Assert.False(On(sword.GreatswordL3));
            Assert.Equal(20, SwingSword.FireballDamage);
            Assert.True(On(passives.Passive1));
            Assert.False(On(passives.Passive2) || On(passives.FireSwingBox));

            Engine.Press("Attack");
            // From base damage 20 the swing base is 60 and the hold's is 45; the damager is on at
            // 0.12 s and off by 0.52 s.
            Assert.Equal(60, SwingSword.BaseDamage);
            Engine.Run(0.12f);
            Assert.True(On(sword.WeaponDamager));
            Engine.Run(0.4f);
            Assert.False(On(sword.WeaponDamager));
            Engine.Run(0.2f);
            Assert.False(WeaponSwap.Attacking);
            Engine.Press("HoldAttack");
            Assert.Equal(45, SwingSword.BaseDamage);
            Engine.Run(1.1f);

            // The body is 2.5 away, inside the 2.7 reach.
            Engine.Press("Attack2");
            // By 0.32 s the bash has hit, launched one fireball at 50 along +z, and spent 5 of the
            // 10 mana.
            Engine.Run(0.32f);
            Assert.Equal(460, enemy.EnemyHealth);
            Assert.Equal(new Vector3(0, 0, 50), World.Clones(fireball)[0].GetComponent<Rigidbody>().velocity);
            Assert.Equal(5, GlobalMana.CurrentMana);
            Engine.Run(0.5f);
            Assert.False(WeaponSwap.Attacking);

            // Exactly 5 mana is not enough for another fireball.
            Engine.Press("Attack2");
            Engine.Run(0.8f);
            Assert.Single(World.Clones(fireball));
            // With no fireball, the bash itself still lands, taking health from 460 to 420.
            Assert.Equal(420, enemy.EnemyHealth);

            // Leaving slot 5 turns the passive off after a frame.
            WeaponSwap.WeaponEquip = 1;
            Engine.Step();
            Assert.False(On(passives.Passive1));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AFireballBurnsOutOnItsFirstHitAndIsGoneThreeSecondsLater()
        {
            World.Reset();
            var ball = Engine.Create<PlayerFireball>("Fireball");
            // The collision is sent directly, which hides both fireball objects and plays the
            // damage sound once; the object is destroyed between 2.9 and 3.1 s later.
            ball.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rock"), Vector3.forward), SendMessageOptions.DontRequireReceiver);
            Assert.False(On(ball.TheFireball) || On(ball.TheSphere));
            Assert.Equal(1, ball.FireDamage.playCount);
            Engine.Run(2.9f);
            Assert.True(ball);
            Engine.Run(0.2f);
            Assert.False(ball);

            // A fireball that hits nothing is gone by 10.05 s.
            var missed = Engine.Create<PlayerFireball>("Fireball");
            Engine.Run(10.05f);
            Assert.False(missed);
        }

        [Fact]
        public void ThePolearmReachesFartherAndShootsIceByLevel()
        {
            World.Reset();
            GlobalStats.BaseDamage = 20;
            GlobalMana.CurrentMana = 10;
            SwingPolearm.PolearmLevel = 3;
            var ice = Prefab("IceBall");
            var enemy = Skeleton(5.5f);
            var pole = Arm<SwingPolearm>(0, 7, p => { p.PlayerIBPrefab = ice; p.WeaponDamagerL3 = World.Hidden("L3"); });
            Engine.Step();
            Assert.True(On(pole.PolearmL3));
            Engine.Press("Attack");
            // At level 3 the swing base is 95 and the hold's is 105; by 0.24 s the L3 damager is
            // on, with one ice ball.
            Assert.Equal(95, SwingPolearm.BaseDamage);
            Engine.Run(0.24f);
            Assert.True(On(pole.WeaponDamagerL3));
            Assert.Single(World.Clones(ice));
            Engine.Run(0.6f);
            // By 0.84 s four ice balls have used all 10 mana, the fourth moving at 10 along +z,
            // and the damager is off.
            Assert.Equal(4, World.Clones(ice).Count);
            Assert.Equal(new Vector3(0, 0, 10), World.Clones(ice)[3].GetComponent<Rigidbody>().velocity);
            Assert.Equal(0, GlobalMana.CurrentMana);
            Assert.False(On(pole.WeaponDamagerL3));
            Engine.Run(0.2f);
            Assert.False(WeaponSwap.Attacking);

            // No mana left: the power swing still lands, without ice.
            Engine.Press("HoldAttack");
            Assert.Equal(105, SwingPolearm.BaseDamage);
            Engine.Run(1.1f);
            Assert.Equal(4, World.Clones(ice).Count);

            // 5.0 away: inside the level-3 reach of 5.7, outside the level-1 reach of 3.7.
            Engine.Press("Attack2");
            Engine.Run(1.2f);
            Assert.Equal(455, enemy.EnemyHealth);
            // At level 1 the same bash leaves health at 455.
            SwingPolearm.PolearmLevel = 1;
            Engine.Step();
            Engine.Press("Attack2");
            Engine.Run(1.2f);
            Assert.Equal(455, enemy.EnemyHealth);
            Assert.Empty(Engine.Errors);
        }
    }
}
