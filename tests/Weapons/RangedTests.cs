/*
 * Tests the ranged weapons: crossbow ammo, reloading and damage; what a crossbow bolt does on a
 * hit at each level; level 2 explosion damage; axe counts, throw speeds and the switch back to
 * slot 1 after the last axe; and the thrown axe's level display and crash sound. Static counters
 * such as FireCrossbow.BoltCount, ThrowAxe.AxeCount and the level fields are set directly before
 * arming. Checks read the spawned clones of each prefab through World.Clones.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Arms;

namespace Game.Tests
{
    [Collection("Game")]
    public class RangedTests
    {
        [Fact]
        public void TheCrossbowSpendsABoltReloadsAndRunsDry()
        {
            World.Reset();
            GlobalStats.BaseDamage = 20;
            GlobalStats.MagicDamage = 10;
            // With BaseDamage 20, MagicDamage 10 and 2 bolts, one shot is expected to set damage
            // to 30 and explosion damage to 20, leave 1 bolt, and launch a clone at (0,0,40).
            FireCrossbow.BoltCount = 2;
            var bolt = Prefab("Bolt");
            var bow = Arm<FireCrossbow>(0, 3, c => { c.BulletPrefab = bolt; c.TheBolt = World.Hidden("Loaded"); });
            Engine.Press("Attack");
            Assert.Equal(30, FireCrossbow.BaseDamage);
            Assert.Equal(20, FireCrossbow.ExplosionDamage);
            Assert.Equal(1, FireCrossbow.BoltCount);
            Assert.Equal(new Vector3(0, 0, 40), World.Clones(bolt)[0].GetComponent<Rigidbody>().velocity);
            Engine.Run(0.3f);
            Assert.True(On(bow.TheBolt));
            Assert.Equal("CrossbowLoad", Anim(bow.TheCrossbow).playing);
            // A press during the reload fires nothing, so there is still only one clone.
            Engine.Press("Attack");
            Assert.Single(World.Clones(bolt));
            Engine.Run(0.9f);
            Assert.False(WeaponSwap.Attacking);

            // The third shot uses the last bolt: by 0.2 s the count is 0, OutOfAmmo is set, no
            // bolt is shown and the attack is over.
            Engine.Press("Attack");
            Engine.Run(0.2f);
            Assert.Equal(0, FireCrossbow.BoltCount);
            Assert.True(bow.OutOfAmmo);
            Assert.False(On(bow.TheBolt));
            Assert.False(WeaponSwap.Attacking);
            // With no bolts, a press spawns nothing, so the clone count stays at 2.
            Engine.Press("Attack");
            Assert.Equal(2, World.Clones(bolt).Count);

            // Bolts picked up: the crossbow reloads on its own, and the count is capped.
            FireCrossbow.BoltCount = 150;
            Engine.Run(0.3f);
            Assert.False(bow.OutOfAmmo);
            Assert.True(On(bow.TheBolt));
            // A count of 150 is cut to 100, and the reload runs within 0.3 s without any press.
            Assert.Equal(100, FireCrossbow.BoltCount);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ALevelOneCrossbowShootsTheBaseBolt()
        {
            World.Reset();
            FireCrossbow.CrossbowLevel = 1;
            var bolt = Prefab("Bolt");
            Arm<FireCrossbow>(0, 3, c => c.BulletPrefab = bolt);
            Engine.Press("Attack");
            Assert.Single(World.Clones(bolt));
            // At level 1, one shot is expected to leave 4 bolts, starting from the count
            // World.Reset leaves.
            Assert.Equal(4, FireCrossbow.BoltCount);
        }

        [Fact]
        public void ABoltExplodesFromLevelTwoAndOtherwiseLeavesASmallBurst()
        {
            World.Reset();
            var small = Prefab("CBExp");
            var bang = Prefab("BoltExplode");
            var enemy = new GameObject("Enemy") { tag = "Enemy" };
            // Each bolt is given both the small burst and the explosion prefab, so the asserts
            // show which one its level picks.
            GunBullet Bolt(string tag) => Engine.Create<GunBullet>("Bolt", tag, b => { b.CBExpPrefab = small; b.BoltExplodePrefab = bang; });

            var first = Bolt("Untagged");
            first.SendMessage("OnCollisionEnter", new Collision(enemy, Vector3.forward), SendMessageOptions.DontRequireReceiver);
            Engine.Step();
            Assert.Single(World.Clones(small));
            // A default bolt hitting an enemy leaves one small burst and is destroyed within a
            // frame.
            Assert.False(first);

            FireCrossbow.CrossbowLevel = 2;
            var second = Bolt("Untagged");
            // At level 2, a hit on an object tagged MagicSwordP neither destroys the bolt nor
            // makes it explode.
            second.SendMessage("OnCollisionEnter", new Collision(new GameObject("Sword") { tag = "MagicSwordP" }, Vector3.forward), SendMessageOptions.DontRequireReceiver);
            Engine.Step();
            Assert.True(second);
            second.SendMessage("OnCollisionEnter", new Collision(enemy, Vector3.forward), SendMessageOptions.DontRequireReceiver);
            // The enemy hit sets ExplodeTrig at once; the explosion clone and the bolt's
            // destruction follow on the next step.
            Assert.True(FireCrossbow.ExplodeTrig);
            Engine.Step();
            Assert.Single(World.Clones(bang));
            Assert.False(second);

            // A bolt that hits nothing is gone after its 2 s life.
            var third = Bolt("Untagged");
            Engine.Run(2.05f);
            Assert.False(third);
        }

        [Fact]
        public void ALevelTwoBoltExplosionDealsTheCrossbowsExplosionDamage()
        {
            World.Reset();
            GlobalStats.MagicDamage = 10;
            FireCrossbow.CrossbowLevel = 2;
            var explosion = Prefab("BoltExplode", "Explosion");
            var bolt = Engine.Create<GunBullet>("BoltL2", null, b => b.BoltExplodePrefab = explosion);
            // The template bolt is switched off, so only the clone the crossbow fires takes part.
            bolt.gameObject.SetActive(false);
            var bow = Arm<FireCrossbow>(0, 3, c => c.BulletPrefabL2 = bolt.gameObject);
            var enemy = Skeleton(10f);
            Engine.Step();
            Engine.Press("Attack");
            // At level 2 with MagicDamage 10, the explosion damage is expected to be 35, compared
            // with 20 in the level 1 test.
            Assert.Equal(35, FireCrossbow.ExplosionDamage);

            World.Clones(bolt.gameObject)[0].SendMessage("OnCollisionEnter", new Collision(enemy.gameObject, Vector3.forward), SendMessageOptions.DontRequireReceiver);
            // The explosion's collider is handed to the enemy's trigger by hand, and health is
            // expected to drop from 500 to 465, the full 35.
            enemy.SendMessage("OnTriggerEnter", World.Clones(explosion)[0].GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
            Assert.Equal(465, enemy.EnemyHealth);
            Engine.Step();
            Assert.Equal(1, bow.ExplosionSound.playCount);
        }

        [Fact]
        public void TheLastAxeThrownSendsTheHeroBackToSlotOne()
        {
            World.Reset();
            GlobalStats.BaseDamage = 20;
            CharacterConfig.CharacterInPlay = 1;
            GlobalInventory.ThrowAxe = true;
            ThrowAxe.AxeCount = 2;
            var swap = World.Player().GetComponent<WeaponSwap>();
            var axe = Prefab("ThrownAxe");
            var thrower = Arm<ThrowAxe>(1, 1, t => t.PlayerTAPrefab = axe);
            // The No6 key selects the axe slot for hero 1, and the key is processed on the next
            // step.
            Engine.PressButton("No6");
            Engine.Step();
            Assert.Equal(6, WeaponSwap.WeaponEquip);

            Engine.Press("Attack");
            // With base 20, a quick throw is expected to set 35. The axe leaves the hand by 0.3 s,
            // flies at (0,0,50) by 0.42 s, and is back in the hand by 1.02 s.
            Assert.Equal(35, ThrowAxe.BaseDamage);
            Engine.Run(0.3f);
            Assert.False(On(thrower.AxeInHand));
            Engine.Run(0.12f);
            Assert.Equal(new Vector3(0, 0, 50), World.Clones(axe)[0].GetComponent<Rigidbody>().velocity);
            Assert.Equal(1, ThrowAxe.AxeCount);
            Engine.Run(0.6f);
            Assert.True(On(thrower.AxeInHand));
            Assert.False(WeaponSwap.Attacking);

            Engine.Press("HoldAttack");
            Engine.Release("HoldAttack");
            // A hold released at once sets 24 instead, and its axe flies faster, at (0,0,125).
            Assert.Equal(24, ThrowAxe.BaseDamage);
            Engine.Run(0.52f);
            Assert.Equal(new Vector3(0, 0, 125), World.Clones(axe)[1].GetComponent<Rigidbody>().velocity);
            Engine.Run(0.7f);
            Assert.Equal(0, ThrowAxe.AxeCount);
            Assert.False(On(thrower.AxeInHand));
            // Throwing the last axe switches the hero back to slot 1, shows the one-hand sword and
            // hides the axe.
            Assert.Equal(1, WeaponSwap.WeaponEquip);
            Assert.True(On(swap.PlayerSword1H));
            Assert.False(On(swap.PlayerAxe));
            Assert.Equal(2, World.Clones(axe).Count);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AHeldThrowReleasedLateThrowsOneAxeAndNoAxesThrowNothing()
        {
            World.Reset();
            ThrowAxe.AxeCount = 3;
            var axe = Prefab("ThrownAxe");
            Arm<ThrowAxe>(1, 6, t => t.PlayerTAPrefab = axe);
            // Holding for 1.3 s and then releasing throws exactly one axe, taking the count from 3
            // to 2.
            Engine.Press("HoldAttack");
            Engine.Run(1.3f);
            Engine.Release("HoldAttack");
            Engine.Run(1f);
            Assert.Single(World.Clones(axe));
            Assert.Equal(2, ThrowAxe.AxeCount);
            // A short press, released before the hold completes, still throws.
            Engine.Release("HoldAttack");
            Engine.Run(1f);
            Assert.Equal(2, World.Clones(axe).Count);

            // With no axes, neither kind of press starts an attack or throws anything.
            ThrowAxe.AxeCount = 0;
            Engine.Press("Attack");
            Engine.Press("HoldAttack");
            Assert.False(WeaponSwap.Attacking);
            Engine.Run(1.2f);
            Assert.Equal(2, World.Clones(axe).Count);
            Assert.Equal(0, ThrowAxe.AxeCount);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AThrownAxeShowsItsLevelAndItsFirstHardHitPlaysTheCrash()
        {
            World.Reset();
            ThrowAxe.AxeLevel = 2;
            // At level 2, a count of 80 is expected to read 50 after one step. Only the level 2
            // model shows, on both the projectile and the thrower.
            ThrowAxe.AxeCount = 80;
            var thrower = Arm<ThrowAxe>(0, 6);
            var proj = Engine.Create<AxeProj>("Axe", null, a => { a.Level2 = World.Hidden("L2"); a.Level3 = World.Hidden("L3"); });
            Engine.Step();
            Assert.True(On(proj.Level2));
            Assert.False(On(proj.Level3));
            Assert.True(On(thrower.AxeL2));
            Assert.Equal(50, ThrowAxe.AxeCount);

            var wall = new GameObject("Wall");
            // The weak collision vector (0,0,0.5) does not count as a hit; the stronger (0,0,20)
            // sets AxeHit and hides the level model.
            proj.SendMessage("OnCollisionEnter", new Collision(wall, new Vector3(0, 0, 0.5f)), SendMessageOptions.DontRequireReceiver);
            Assert.False(ThrowAxe.AxeHit);
            proj.SendMessage("OnCollisionEnter", new Collision(wall, new Vector3(0, 0, 20)), SendMessageOptions.DontRequireReceiver);
            Assert.True(ThrowAxe.AxeHit);
            Assert.False(On(proj.Level2));
            Engine.Step();
            // The next step clears AxeHit and plays the crash once, and the projectile is
            // destroyed within 5 s.
            Assert.False(ThrowAxe.AxeHit);
            Assert.Equal(1, thrower.AxeCrash.playCount);
            Engine.Run(5f);
            Assert.False(proj);
        }
    }
}
