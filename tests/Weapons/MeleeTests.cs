/*
 * Drives the melee weapons with scripted input and simulated time, then checks swing damage, the
 * attack and block flags, when damagers open and close, bash reach, parry counting with its saved
 * stat and achievement, and how the mage and monk shields react to hits. Each test starts with
 * World.Reset. Tests that check damage also set GlobalStats.BaseDamage, because the expected
 * numbers are worked out from it. Static flags on WeaponSwap, ShieldManager and the weapon types
 * carry state from one step to the next. Because of that, the asserts depend on the exact order of
 * presses, releases and Engine.Run calls.
 */
using System;
using Steamworks;
using UnityEngine;
using Xunit;
using static Game.Tests.Arms;

namespace Game.Tests
{
    /// <summary>
    /// All classes in the "Game" collection share it, so xUnit runs their tests one at a time,
    /// which the shared static state needs.
    /// </summary>
    [Collection("Game")]
    public class MeleeTests
    {
        /// <summary>
        /// Damage comes in as a delegate because each weapon keeps it in a static field that the
        /// press writes, so it must be read after the input and not when the helper is called. A
        /// light swing is expected to clear Attacking within 1.2 s; a hold released at once is
        /// expected to set the power value and to have ended within 1.5 s.
        /// </summary>
        static void Swing<T>(int hero, int slot, Func<int> damage, int light, int power) where T : Component
        {
            Arm<T>(hero, slot);
            Engine.Press("Attack");
            // Read straight after the press, before any time passes, so this checks the value the
            // press itself sets.
            Assert.Equal(light, damage());
            Assert.True(WeaponSwap.Attacking);
            Engine.Run(1.2f);
            Assert.False(WeaponSwap.Attacking);

            Engine.Press("HoldAttack");
            Engine.Release("HoldAttack");
            // Pressing and releasing HoldAttack in the same frame is expected to give the power
            // value here.
            Assert.Equal(power, damage());
            Engine.Run(1.5f);
            Assert.False(WeaponSwap.Attacking);
        }

        [Fact]
        public void EachHeroSwingsItsOwnWeaponsLightAndPower()
        {
            World.Reset();
            GlobalStats.BaseDamage = 20;
            // With BaseDamage 20, hero 1's one-hand sword in slot 1 is expected to deal 25 light
            // and 30 power; the lines below give each hero's numbers.
            Swing<Swing1HSword>(1, 1, () => Swing1HSword.BaseDamage, 25, 30);
            Swing<Fists>(3, 1, () => Fists.BaseDamage, 30, 35);
            Swing<ClubandTorch>(3, 2, () => ClubandTorch.BaseDamage, 24, 26);
            Swing<Daggers>(4, 1, () => Daggers.BaseDamage, 27, 34);
            // Hero 9 arms CrusaderWeapons in two slots, and each slot expects its own pair of
            // values.
            Swing<CrusaderWeapons>(9, 1, () => CrusaderWeapons.BaseDamage, 30, 35);
            Swing<CrusaderWeapons>(9, 2, () => CrusaderWeapons.BaseDamage, 26, 29);
            Swing<WarlockWeapons>(7, 1, () => WarlockWeapons.BaseDamage, 32, 38);
            // No error may be logged at any point during the run.
            Assert.Empty(Engine.Errors);
        }

        /// <summary>
        /// Holds for 1.5 s before releasing, which is expected to give the power value with
        /// Attacking already false, so the release itself starts no light swing. The weapon's
        /// object is switched off at the end, before the next call arms another weapon.
        /// </summary>
        static void HoldPastThePowerSwing<T>(int hero, int slot, Func<int> damage, int light, int power) where T : Component
        {
            var weapon = Arm<T>(hero, slot);
            Engine.Press("HoldAttack");
            Engine.Run(1.5f);
            Engine.Release("HoldAttack");
            Assert.Equal(power, damage());
            Assert.False(WeaponSwap.Attacking);

            // A short press, released before the hold completes, still swings light.
            Engine.Release("HoldAttack");
            Assert.Equal(light, damage());
            Engine.Run(1.2f);
            weapon.gameObject.SetActive(false);
        }

        [Fact]
        public void AHoldReleasedAfterThePowerSwingStartsNoLightSwing()
        {
            World.Reset();
            GlobalStats.BaseDamage = 20;
            HoldPastThePowerSwing<Swing1HSword>(1, 1, () => Swing1HSword.BaseDamage, 25, 30);
            HoldPastThePowerSwing<Fists>(3, 1, () => Fists.BaseDamage, 30, 35);
            HoldPastThePowerSwing<ClubandTorch>(3, 2, () => ClubandTorch.BaseDamage, 24, 26);
            HoldPastThePowerSwing<Daggers>(4, 1, () => Daggers.BaseDamage, 27, 34);
            HoldPastThePowerSwing<CrusaderWeapons>(9, 1, () => CrusaderWeapons.BaseDamage, 30, 35);
            HoldPastThePowerSwing<CrusaderWeapons>(9, 2, () => CrusaderWeapons.BaseDamage, 26, 29);
            HoldPastThePowerSwing<WarlockWeapons>(7, 1, () => WarlockWeapons.BaseDamage, 32, 38);
            // Hero 0 also uses slots 5 and 7, which only this test covers.
            HoldPastThePowerSwing<SwingSword>(0, 5, () => SwingSword.BaseDamage, 40, 45);
            HoldPastThePowerSwing<SwingPolearm>(0, 7, () => SwingPolearm.BaseDamage, 45, 55);

            // The torch loadout has no power swing, so a long press still swings light on release.
            GlobalStats.BaseDamage = 30;
            // Daggers in slot 2 are expected to give 27 at base 20 (see the refusal test) and 37
            // here at base 30, and the swing is still running after a 0.5 s hold.
            Arm<Daggers>(4, 2);
            Engine.Press("HoldAttack");
            Engine.Run(0.5f);
            Engine.Release("HoldAttack");
            Assert.Equal(37, Daggers.BaseDamage);
            Assert.True(WeaponSwap.Attacking);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void OneHandSwingOpensTheDamagerInItsWindowAndLowersTheShieldForASecond()
        {
            World.Reset();
            // The setup callback puts hidden objects into the damager fields, so On can tell when
            // the sword switches them on.
            var sword = Arm<Swing1HSword>(1, 1, s => { s.WeaponDamager = World.Hidden("Damager"); s.ParryDamager = World.Hidden("Parry"); });
            Engine.Press("Attack");
            Assert.Equal("ShieldBackAnimDOWN", Anim(sword.TheShield).playing);
            // Timeline: the damager is shut at 0.1 s, open at 0.24 s and shut again by 0.44 s. The
            // parry damager stays shut, because no parry was triggered.
            Engine.Run(0.1f);
            Assert.False(On(sword.WeaponDamager));
            Engine.Run(0.14f);
            Assert.True(On(sword.WeaponDamager));
            Assert.False(On(sword.ParryDamager));
            Engine.Run(0.2f);
            Assert.False(On(sword.WeaponDamager));
            Engine.Run(1.2f);
            // By about 1.64 s the shield has come back up and the static offhand flag has been
            // cleared.
            Assert.Equal("ShieldBackAnimUP", Anim(sword.TheShield).playing);
            Assert.False(Swing1HSword.offhandDown);
        }

        [Fact]
        public void SwingsAreRefusedInAnotherSlotWhileBlockingAndMidSwing()
        {
            World.Reset();
            GlobalStats.BaseDamage = 20;
            // The sword is armed into slot 3 while another slot is equipped, so the press must not
            // start an attack.
            Arm<Swing1HSword>(1, 3);
            Engine.Press("Attack");
            Assert.False(WeaponSwap.Attacking);

            WeaponSwap.WeaponEquip = 1;
            Engine.Press("Secondary");
            Engine.Step();
            Assert.True(WeaponSwap.Blocking);
            Engine.Press("Attack");
            Engine.Press("HoldAttack");
            Assert.False(WeaponSwap.Attacking);
            // Neither Attack nor HoldAttack may swing while the block is up, so the damage stays
            // at 0.
            Assert.Equal(0, Swing1HSword.BaseDamage);

            // Daggers in the torch slot have no power swing.
            Arm<Daggers>(4, 2);
            Engine.Press("HoldAttack");
            Assert.Equal(0, Daggers.BaseDamage);
            Engine.Press("Attack");
            Assert.Equal(27, Daggers.BaseDamage);
            // Raising the base mid-swing and pressing again must leave 27, showing that the second
            // press is refused while the first swing runs.
            GlobalStats.BaseDamage = 50;
            Engine.Press("Attack");
            Assert.Equal(27, Daggers.BaseDamage);
        }

        [Fact]
        public void BashReachesTheEnemyInFrontWithinRangeOnly()
        {
            World.Reset();
            GlobalStats.BaseDamage = 20;
            // With BaseDamage 20 and KnockbackBonus 3, the bash is expected to take 28 health from
            // a skeleton at 1.5.
            GlobalStats.KnockbackBonus = 3;
            var near = Skeleton(1.5f);
            var sword = Arm<Swing1HSword>(1, 1);
            Engine.Step();
            Engine.Press("Attack2");
            Assert.True(WeaponSwap.Attacking);
            Assert.Equal("ShieldBashAnim", Anim(sword.TheShield).playing);
            Engine.Run(0.1f);
            // No damage yet at 0.1 s; the 500 to 472 drop and a single impact sound land before
            // 0.3 s.
            Assert.Equal(500, near.EnemyHealth);
            Engine.Run(0.2f);
            Assert.Equal(472, near.EnemyHealth);
            Assert.Equal(1, sword.BashImpact.playCount);
            Engine.Run(0.3f);
            Assert.False(WeaponSwap.Attacking);

            // Torch bash in slot 2 from 2.5 away: past the 2.0 reach.
            near.transform.position = new Vector3(0, 0, 3f);
            WeaponSwap.WeaponEquip = 2;
            Engine.Press("Attack2");
            Assert.Equal("TorchBashAnim", Anim(sword.TheTorch).playing);
            Engine.Run(0.6f);
            Assert.Equal(472, near.EnemyHealth);

            // No bash while the block is up.
            near.transform.position = new Vector3(0, 0, 1.5f);
            // Blocking is set directly, skipping the input and the delay that raising the block
            // through input would take.
            WeaponSwap.Blocking = true;
            Engine.Press("Attack2");
            Engine.Run(0.6f);
            Assert.Equal(472, near.EnemyHealth);
            Assert.Empty(Engine.Errors);
        }

        /// <summary>
        /// Both Steam objects are created before the shield manager, because parry handling updates
        /// SteamCk and the Steam stats that the tests read back.
        /// </summary>
        static ShieldManager Shield()
        {
            Engine.Create<SteamManager>("Steam");
            Engine.Create<SteamCk>("SteamCk");
            return Engine.Create<ShieldManager>("Shield");
        }

        [Fact]
        public void AHitInTheParryWindowCountsAParryAndTheNextSwingRipostes()
        {
            World.Reset();
            var shield = Shield();
            var sword = Arm<Swing1HSword>(1, 1, s => s.ParryDamager = World.Hidden("Parry"));
            Engine.Step();
            Engine.Press("Secondary");
            Engine.Step();
            // One frame after Secondary, the block is up and the parry window is open at the same
            // time.
            Assert.True(WeaponSwap.Blocking && ShieldManager.Parry);
            Assert.True(On(sword.ShieldWall));

            // Setting ShieldBlock stands for a hit reaching the shield; two steps let the manager
            // consume the hit and clear the flag.
            ShieldManager.ShieldBlock = true;
            Engine.Step(2);
            Assert.False(ShieldManager.ShieldBlock);
            Assert.True(ShieldManager.ParryTrigger);
            Assert.True(On(shield.ParryCircle));
            Assert.Equal("GroupBlockAnim", Anim(shield.SwordShieldGroup).playing);
            Assert.Equal(1, SteamCk.Parry);
            // The parry is counted in SteamCk, in the saved "SaveParryCount" value and in the
            // NECROSLAYER_PARRY stat, each going from 0 to 1.
            Assert.Equal(1, PlayerPrefs.GetInt("SaveParryCount"));
            SteamUserStats.GetStat("NECROSLAYER_PARRY", out int stat);
            Assert.Equal(1, stat);

            Engine.Release("Secondary");
            Engine.Run(0.3f);
            Assert.False(WeaponSwap.Blocking);
            Engine.Press("Attack");
            // After a parry, the next swing opens the parry damager in the same 0.24 to 0.44 s
            // window as the normal damager.
            Engine.Run(0.24f);
            Assert.True(On(sword.ParryDamager));
            Engine.Run(0.2f);
            Assert.False(On(sword.ParryDamager));
            // After about 5 s in total, the riposte chance and the parry circle have expired.
            Engine.Run(4.5f);
            Assert.False(ShieldManager.ParryTrigger);
            Assert.False(On(shield.ParryCircle));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ADaggerPowerSwingRipostesAndThenClosesBothParryDamagers()
        {
            World.Reset();
            // ParryTrigger is preset instead of parrying a hit, so the dagger power swing starts
            // already in riposte state.
            ShieldManager.ParryTrigger = true;
            var daggers = Arm<Daggers>(4, 1, d => { d.ParryDamagerR = World.Hidden("ParryR"); d.ParryDamagerL = World.Hidden("ParryL"); });
            Engine.Press("HoldAttack");
            // Both hands' parry damagers open on the press itself, and both are shut again once
            // the swing ends before 0.5 s.
            Assert.True(On(daggers.ParryDamagerR) && On(daggers.ParryDamagerL));
            Engine.Run(0.5f);
            Assert.False(WeaponSwap.Attacking);
            Assert.False(On(daggers.ParryDamagerR) || On(daggers.ParryDamagerL));
        }

        /// <summary>
        /// Releases the block and presses it again one frame later. The block must still be up 0.3
        /// s after that, and after a second release it must be down within 0.3 s, so the unshield
        /// delay is at most 0.3 s.
        /// </summary>
        static void Reraise<T>(int hero, int slot) where T : Component
        {
            var weapon = Arm<T>(hero, slot);
            Engine.Press("Secondary");
            Engine.Step();
            Engine.Release("Secondary");
            Engine.Step();
            Engine.Press("Secondary");
            Engine.Run(0.3f);
            Assert.True(WeaponSwap.Blocking);
            Engine.Release("Secondary");
            Engine.Run(0.3f);
            Assert.False(WeaponSwap.Blocking);
            weapon.gameObject.SetActive(false);
        }

        [Fact]
        public void ABlockRaisedAgainWithinTheUnshieldDelayStaysUp()
        {
            World.Reset();
            Reraise<Swing1HSword>(1, 1);
            Reraise<Fists>(3, 1);
            Reraise<ClubandTorch>(3, 2);
            Reraise<Daggers>(4, 1);
            Reraise<CrusaderWeapons>(9, 1);
            Reraise<WarlockWeapons>(7, 1);
            // Hero 6's MagicMissiles blocks too, so it appears here but not in the swing tests.
            Reraise<MagicMissiles>(6, 1);
            Reraise<SwingSword>(0, 5);
            Reraise<SwingPolearm>(0, 7);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AHitAfterTheWindowIsOnlyBlockedAndAHitWithoutBlockIsDropped()
        {
            World.Reset();
            var shield = Shield();
            Arm<Swing1HSword>(1, 1);
            Engine.Step();
            // A hit while not blocking is cleared within one frame and plays no block animation.
            ShieldManager.ShieldBlock = true;
            Engine.Step();
            Assert.False(ShieldManager.ShieldBlock);
            Assert.Null(Anim(shield.SwordShieldGroup).playing);

            Engine.Press("Secondary");
            Engine.Run(0.4f);
            // After 0.4 s of holding the block, the parry window has closed, so the hit below only
            // blocks.
            Assert.False(ShieldManager.Parry);
            ShieldManager.ShieldBlock = true;
            Engine.Step();
            Assert.Equal("GroupBlockAnim", Anim(shield.SwordShieldGroup).playing);
            Assert.False(ShieldManager.ParryTrigger);
            Assert.Equal(0, SteamCk.Parry);
        }

        [Fact]
        public void TheTenthParryInTheSavedCountEarnsTheAchievement()
        {
            World.Reset();
            // Presetting the saved count to 9 makes the next parry the tenth.
            PlayerPrefs.SetInt("SaveParryCount", 9);
            Shield();
            Arm<SwingSword>(0, 5);
            Engine.Step();
            Engine.Press("Secondary");
            Engine.Step();
            ShieldManager.ShieldBlock = true;
            Engine.Step(2);
            Assert.Equal(10, SteamCk.Parry);
            SteamUserStats.GetAchievement("NECROSLAYER_COMBATMASTERY", out bool earned);
            Assert.True(earned);
        }

        [Fact]
        public void MysanasMagicShieldBlocksAndAnamusBlocksSometimesExplode()
        {
            World.Reset();
            var shield = Shield();
            var staff = Arm<MagicMissiles>(6, 1, m => m.MagicLoop = World.Hidden("Loop"));
            Engine.Step();
            Engine.Press("Secondary");
            Engine.Step();
            // For this staff, raising the block turns on the magic loop together with the block.
            Assert.True(On(staff.MagicLoop) && WeaponSwap.Blocking);
            Assert.Equal("MysanaShieldAnimUp", Anim(staff.TheMagicCircle).playing);
            Engine.Press("Attack");
            // An attack is refused while the magic shield is up.
            Assert.False(WeaponSwap.Attacking);
            ShieldManager.ShieldBlock = true;
            Engine.Step();
            Assert.Equal("GroupBlockAnim", Anim(shield.MageGroup).playing);
            Assert.Equal(1, shield.MagicShieldHit.playCount);
            Engine.Release("Secondary");
            Engine.Step();
            // The loop goes off one frame after release, but Blocking only clears within the 0.3 s
            // delay.
            Assert.False(On(staff.MagicLoop));
            Engine.Run(0.3f);
            Assert.False(WeaponSwap.Blocking);

            var blast = Prefab("MonkBlast");
            shield.MonkExplodePrefab = blast;
            Arm<Fists>(3, 1);
            Engine.Press("Secondary");
            Engine.Step();
            // Twelve hits on the monk's block, one per frame, and each plays the hit sound.
            for (int hit = 0; hit < 12; hit++)
            {
                ShieldManager.ShieldBlock = true;
                Engine.Step();
            }
            Assert.Equal(12, shield.MonkShieldHit.playCount);
            // The range allows any count except zero and twelve, so it only checks that some
            // blocks exploded and some did not.
            Assert.InRange(World.Clones(blast).Count, 1, 11);
            Assert.Empty(Engine.Errors);
        }
    }
}
