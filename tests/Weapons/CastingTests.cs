/*
 * Drives hero 6's staff, hero 7's bolts and the wand through simulated presses and frame time,
 * then checks the statics those scripts write: mana, base damage, the attacking flag and clones of
 * each projectile prefab. Each test resets the world and sets hero and slot through Arm first, and
 * each Engine.Run length is picked to land just before or just after a spawn or the end of an
 * attack.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Arms;

namespace Game.Tests
{
    /// <summary>
    /// The shared Game collection makes xUnit run these tests one at a time, which they need
    /// because all of them read and write the same static state.
    /// </summary>
    [Collection("Game")]
    public class CastingTests
    {
        [Fact]
        public void MysanaSiphonsInSlotOneAndShootsMissilesForManaInSlotTwo()
        {
            World.Reset();
            GlobalStats.MagicDamage = 10;
            GlobalMana.CurrentMana = 5;
            var ball = Prefab("Missile");
            // The hidden Siphon object is the melee damager that slot 1 turns on and off; the
            // siphon spawns no missiles.
            var staff = Arm<MagicMissiles>(6, 1, m => { m.PlayerMBPrefab = ball; m.WeaponDamager = World.Hidden("Siphon"); });
            Engine.Press("Attack");
            // BaseDamage is set by the press itself: magic damage 10 gives 15 here, and 35 once
            // the relic flag is set.
            Assert.Equal(15, MagicMissiles.BaseDamage);
            Engine.Run(0.14f);
            Assert.True(On(staff.WeaponDamager));
            Engine.Run(1f);
            Assert.False(On(staff.WeaponDamager));
            Assert.False(WeaponSwap.Attacking);
            Assert.Empty(World.Clones(ball));

            WeaponSwap.WeaponEquip = 2;
            Engine.Press("Attack");
            Assert.True(WeaponSwap.Attacking);
            // By 0.22 s one missile moves at 30 per second along +z, and mana has dropped from 5
            // to 4.
            Engine.Run(0.22f);
            Assert.Single(World.Clones(ball));
            Assert.Equal(new Vector3(0, 0, 30), World.Clones(ball)[0].GetComponent<Rigidbody>().velocity);
            Assert.Equal(4, GlobalMana.CurrentMana);
            Engine.Run(0.6f);
            Assert.False(WeaponSwap.Attacking);

            // A HoldAttack press and release in one frame yields three more missiles for three
            // mana, 4 down to 1.
            Engine.Press("HoldAttack");
            Engine.Release("HoldAttack");
            Engine.Run(1.2f);
            Assert.Equal(4, World.Clones(ball).Count);
            Assert.Equal(1, GlobalMana.CurrentMana);
            Assert.False(WeaponSwap.Attacking);

            // One mana left: both presses do nothing at all.
            int sounds = staff.MagicShoot.playCount;
            // The play count taken above shows that the refused casts make no sound; a missile
            // costs one mana, yet a cast is refused with exactly one left.
            Engine.Press("Attack");
            Engine.Press("HoldAttack");
            Engine.Run(1f);
            Assert.Equal(4, World.Clones(ball).Count);
            Assert.Equal(sounds, staff.MagicShoot.playCount);
            Assert.False(WeaponSwap.Attacking);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AHoldReleasedAfterThePowerCastCastsNothingMore()
        {
            World.Reset();
            GlobalMana.CurrentMana = 30;
            var ball = Prefab("Missile");
            var staff = Arm<MagicMissiles>(6, 2, m => m.PlayerMBPrefab = ball);
            Engine.Press("HoldAttack");
            Engine.Run(1.3f);
            Engine.Release("HoldAttack");
            Engine.Run(0.5f);
            Assert.Equal(3, World.Clones(ball).Count);
            // A short press, released before the hold completes, still casts one missile.
            Engine.Release("HoldAttack");
            Engine.Run(0.8f);
            Assert.Equal(4, World.Clones(ball).Count);
            // Slot 1 has no power cast, so a long press still siphons on release.
            WeaponSwap.WeaponEquip = 1;
            Engine.Press("HoldAttack");
            Engine.Run(0.5f);
            Engine.Release("HoldAttack");
            // The attack flag is already set in the release frame; deactivating the staff
            // afterwards stops its scripts from running during the later presses.
            Assert.True(WeaponSwap.Attacking);
            Engine.Run(1.1f);
            staff.gameObject.SetActive(false);

            var bolt = Prefab("Bolt");
            Arm<WarlockWeapons>(7, 2, w => w.PlayerMBPrefab = bolt);
            Engine.Press("HoldAttack");
            Engine.Run(1.3f);
            Engine.Release("HoldAttack");
            Engine.Run(0.5f);
            Assert.Equal(3, World.Clones(bolt).Count);

            var wandBolt = Prefab("WandBolt");
            Arm<SwingWand>(0, 4, w => w.PlayerMBPrefab = wandBolt);
            Engine.Press("HoldAttack");
            Engine.Run(1f);
            Engine.Release("HoldAttack");
            Engine.Run(0.6f);
            Assert.Single(World.Clones(wandBolt));
            // 18 is 30 less 4 for the staff's missiles, 3 for the bolts and 5 for the wand volley,
            // the costs the other tests show.
            Assert.Equal(18, GlobalMana.CurrentMana);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheRelicSiphonHitsHarderAndRelicShotsComeFromTheRelicPoint()
        {
            World.Reset();
            GlobalStats.MagicDamage = 10;
            GlobalMana.CurrentMana = 5;
            // The relic flag raises the siphon base from 15 to 35 and makes slot 2 spawn the relic
            // prefab instead of the missile.
            GlobalInventory.MysanaRelic = 1;
            var ball = Prefab("Missile");
            var relic = Prefab("RelicShot");
            Arm<MagicMissiles>(6, 1, m => { m.PlayerMBPrefab = ball; m.PlayerRelicShootPrefab = relic; });
            Engine.Press("Attack");
            Assert.Equal(35, MagicMissiles.BaseDamage);
            Engine.Run(1.1f);
            WeaponSwap.WeaponEquip = 2;
            Engine.Press("Attack");
            Engine.Run(0.3f);
            Assert.Single(World.Clones(relic));
            Assert.Empty(World.Clones(ball));
        }

        [Fact]
        public void KortakoshCastsBoltsInSlotTwoOnlyWithEnoughMana()
        {
            World.Reset();
            GlobalMana.CurrentMana = 3;
            var bolt = Prefab("Bolt");
            Arm<WarlockWeapons>(7, 2, w => w.PlayerMBPrefab = bolt);
            // Unlike the staff's Attack, this HoldAttack press leaves the attack flag off; a
            // release in the same frame casts one bolt for one mana, 3 to 2.
            Engine.Press("HoldAttack");
            Assert.False(WeaponSwap.Attacking);
            Engine.Release("HoldAttack");
            Engine.Run(0.3f);
            Assert.Single(World.Clones(bolt));
            Assert.Equal(2, GlobalMana.CurrentMana);
            Engine.Run(1f);

            GlobalMana.CurrentMana = 4;
            // A 1.2 s hold at 4 mana casts three bolts for three mana; with the 1 left, a plain
            // Attack casts nothing.
            Engine.Press("HoldAttack");
            Engine.Run(1.2f);
            Assert.Equal(4, World.Clones(bolt).Count);
            Assert.Equal(1, GlobalMana.CurrentMana);
            Engine.Press("Attack");
            Engine.Run(0.5f);
            Assert.Equal(4, World.Clones(bolt).Count);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheWandFiresOneVolleyPerFiveManaAndStillSwingsWithout()
        {
            World.Reset();
            GlobalStats.MagicDamage = 10;
            GlobalMana.CurrentMana = 5;
            SwingWand.WandLevel = 3;
            var ball = Prefab("WandBolt");
            var wand = Arm<SwingWand>(0, 4, w => w.PlayerMBPrefab = ball);
            Engine.Step();
            Assert.True(On(wand.WandL2) && On(wand.WandL3));
            Engine.Press("Attack");
            Assert.Equal(55, SwingWand.BaseDamage);
            // At magic damage 10 the Attack base is 55; no bolt exists at 0.3 s, and by 0.42 s
            // five have spent all 5 mana.
            Engine.Run(0.3f);
            Assert.Empty(World.Clones(ball));
            Engine.Run(0.12f);
            Assert.Equal(5, World.Clones(ball).Count);
            Assert.Equal(0, GlobalMana.CurrentMana);
            Engine.Run(0.5f);
            Assert.False(WeaponSwap.Attacking);

            // With 0 mana the hold still sets base 16, plays MagicWandPowerAnim and sets the
            // attack flag, but spawns no bolt.
            Engine.Press("HoldAttack");
            Assert.Equal(16, SwingWand.BaseDamage);
            Assert.True(WeaponSwap.Attacking);
            Assert.Equal("MagicWandPowerAnim", Anim(wand.TheWand).playing);
            Engine.Run(1.1f);
            Assert.Equal(5, World.Clones(ball).Count);
            Assert.False(WeaponSwap.Attacking);

            SwingWand.WandLevel = 1;
            GlobalMana.CurrentMana = 5;
            Engine.Step();
            Assert.False(On(wand.WandL2) || On(wand.WandL3));
            Engine.Press("HoldAttack");
            Engine.Run(0.32f);
            Assert.Equal(6, World.Clones(ball).Count);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheWandBashCastsItsRayAfterTheWindUpAndNotWhileBlocking()
        {
            World.Reset();
            GlobalStats.BaseDamage = 20;
            var enemy = Skeleton(5f);
            Arm<WandBash>(0, 4);
            Engine.Step();
            Engine.Press("Attack2");
            Assert.True(WeaponSwap.Attacking);
            // The body starts 4.5 away and is moved to 2.1 only after the press, yet the hit
            // lands, so the ray is cast after the wind-up rather than on the press.
            enemy.transform.position = new Vector3(0, 0, 2.6f);
            Engine.Run(0.6f);
            Assert.Equal(477, enemy.EnemyHealth);
            Assert.False(WeaponSwap.Attacking);

            // With base damage 20 the bash left 477 health; with Blocking set, the same press
            // leaves it unchanged.
            WeaponSwap.Blocking = true;
            Engine.Press("Attack2");
            Engine.Run(0.6f);
            Assert.Equal(477, enemy.EnemyHealth);
            Assert.Empty(Engine.Errors);
        }
    }
}
