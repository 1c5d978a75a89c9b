/*
 * Checks ally combat scripts: Dalrevio's reflect shield, the crookstaff cast, and the keep allies
 * Ghilt, Mysana and Herwig. Results are read from Copies.made, the Animator triggers and effect
 * plays recorded on the objects, and timed frames. The static fields
 * CharacterConfig.CharacterInPlay, WeaponSwap.WeaponEquip, PlayerOnEnable.InfrontOfCharacter and
 * SHKeepManager.NecroDeath are flipped to switch what the allies do.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class AllyTests
    {
        [Fact]
        public void DalrevioShieldReflectsMagicBallsAtMostOncePerTenthAndCrookstaffCasts()
        {
            World.Reset();
            var shield = Engine.Create<DalrevioReflectShield>("Reflect", null, r => r.DalrevioMBPrefab = Foe.Prefab());
            World.Touch(shield, "OnTriggerEnter", "MagicBall");
            // Without CharacterInPlay 8 and WeaponEquip 1 no ball is reflected. With them, two
            // hits at the same instant reflect once, and a hit after 0.1 seconds reflects again.
            Assert.Equal(0, Copies.made);
            CharacterConfig.CharacterInPlay = 8;
            WeaponSwap.WeaponEquip = 1;
            World.Touch(shield, "OnTriggerEnter", "MagicBall");
            World.Touch(shield, "OnTriggerEnter", "MagicBall");
            Assert.Equal(1, Copies.made);
            Assert.Equal(1, shield.ReflectFx.playCount);
            Engine.Run(0.1f);
            World.Touch(shield, "OnTriggerEnter", "MagicBall");
            Assert.Equal(2, Copies.made);

            var cast = Engine.Create<CrookstaffCast>("Crookstaff");
            // One step starts the cast with a DoCast trigger and its sound, and BackToIdle follows
            // within 1.5 seconds.
            Engine.Step();
            var staff = cast.Crookstaff.GetComponent<Animator>();
            Assert.Equal(new[] { "DoCast" }, staff.triggers);
            Assert.Equal(1, cast.MagicCast.playCount);
            Engine.Run(1.5f);
            Assert.Equal(new[] { "DoCast", "BackToIdle" }, staff.triggers);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void KeepAlliesFightUntilTheNecromancerFalls()
        {
            World.Reset();
            var player = World.Player();
            var bolt = Foe.Prefab();
            var ghilt = Engine.Create<GhiltScript>("Ghilt", null, g => { g.TheDest = player; g.GhiltMBPrefab = bolt; });
            var mysana = Engine.Create<MysanaCombatScript>("Mysana", null, m => { m.TheDest = player; m.GhiltMBPrefab = bolt; });
            var herwig = Engine.Create<HerwigCombatScript>("Herwig", null, h => h.HitBox = World.Hidden());
            // In the first 0.8 seconds Ghilt shoots once, while Herwig makes no attack.
            Engine.Run(0.8f);
            Assert.Equal(1, Copies.made);
            Assert.Contains("Shoot1", ghilt.TheWizard.GetComponent<Animator>().triggers);
            Assert.Empty(herwig.TheCharacter.GetComponent<Animator>().triggers);

            PlayerOnEnable.InfrontOfCharacter = 1;
            // Once InfrontOfCharacter is 1, Herwig's hitbox is expected to show within 1.1
            // seconds, with Mysana greeting and a second bolt made, and to be off again 0.1
            // seconds later.
            Assert.True(Foe.Watch(1.1f, () => herwig.HitBox.activeSelf, Foe.InArea(herwig)));
            Assert.Contains("SSAttack", herwig.TheCharacter.GetComponent<Animator>().triggers);
            Assert.Contains("Greet1", mysana.TheMage.GetComponent<Animator>().triggers);
            Assert.Equal(2, Copies.made);
            Engine.Run(0.1f);
            Assert.False(herwig.HitBox.activeSelf);

            SHKeepManager.NecroDeath = true;
            // After NecroDeath, eight seconds pass with no Herwig hitbox and no further bolt.
            Assert.False(Foe.Watch(8f, () => herwig.HitBox.activeSelf, Foe.InArea(herwig)));
            Assert.Equal(2, Copies.made);
            Assert.Empty(Engine.Errors);
        }
    }
}
