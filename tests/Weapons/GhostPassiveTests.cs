/*
 * Turns on the ghost passive with the PassiveAbilities input and checks what it drives: sword and
 * flame objects shown by level, spirit, dagger and magic clones spawned on timers, and all of it
 * stopping on the next press. A separate test times a spirit's hit boxes and its lifetime.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Arms;

namespace Game.Tests
{
    [Collection("Game")]
    public class GhostPassiveTests
    {
        [Fact]
        public void TheSpiritBarTogglesGhostSwordsFlamesSpiritsDaggersAndMagic()
        {
            World.Reset(3);
            GlobalStats.MagicDamage = 10;
            GlobalStats.PMagicSwordUpgrade = 2;
            GlobalInventory.GhostSwords = GlobalInventory.GhostFlame = GlobalInventory.GhostSpirit = true;
            GlobalInventory.GhostDagger = GlobalInventory.MagicBurst = true;
            GhostWeapons.GhostSwordLevel = 2;
            GhostDaggers.GhostDaggerLevel = 2;
            GhostMagic.GhostMagicLevel = 2;
            var spirit = Prefab("Spirit");
            var dagger = Prefab("GhostDagger");
            var magic = Prefab("GhostMagic");
            Engine.Create<SpiritBarManager>("SpiritBar");
            var weapons = Engine.Create<GhostWeapons>("GhostWeapons", null, g =>
            {
                g.GhostSpiritPrefab = spirit;
                g.GhostSwordLevel1 = World.Hidden("S1"); g.GhostSwordLevel2 = World.Hidden("S2"); g.GhostSwordLevel3 = World.Hidden("S3");
                g.GhostFlameFire1A = World.Hidden("F1A"); g.GhostFlameFire2A = World.Hidden("F2A");
            });
            Engine.Create<GhostDaggers>("GhostDaggers", null, g => g.PlayerGDPrefab = dagger);
            Engine.Create<GhostMagic>("GhostMagic", null, g => g.PlayerGMPrefab = magic);
            // After one frame, magic damage 10 with sword upgrade 2 gives 12 to both ghost melee
            // and ghost magic, and nothing is shown before the press.
            Engine.Step();
            Assert.Equal(12, GhostWeapons.GhostMeleeDmg);
            Assert.Equal(12, GhostMagic.GhostMagicDmg);
            Assert.False(On(weapons.GhostSwordLevel1));
            Assert.Empty(World.Clones(dagger));

            // Level 2 shows sword objects 1 and 2 but not 3, and only the first flame; the press
            // also spawns one spirit, one dagger moving at 40 along +z, and four magic shots.
            Engine.Press("PassiveAbilities");
            Engine.Step();
            Assert.True(SpiritBarManager.GhostPassiveTrig);
            Assert.True(On(weapons.GhostSwordLevel1) && On(weapons.GhostSwordLevel2));
            Assert.False(On(weapons.GhostSwordLevel3));
            Assert.True(On(weapons.GhostFlameFire1A));
            Assert.False(On(weapons.GhostFlameFire2A));
            Assert.Single(World.Clones(spirit));
            Assert.Single(World.Clones(dagger));
            Assert.Equal(new Vector3(0, 0, 40), World.Clones(dagger)[0].GetComponent<Rigidbody>().velocity);
            Assert.Equal(4, World.Clones(magic).Count);

            // Daggers repeat, a second by 0.5 s and a third by 1.55 s; magic fires four more by
            // 2.05 s.
            Engine.Run(0.5f);
            Assert.Equal(2, World.Clones(dagger).Count);
            Engine.Run(1.05f);
            Assert.Equal(3, World.Clones(dagger).Count);
            Engine.Run(0.5f);
            Assert.Equal(8, World.Clones(magic).Count);

            // The second press clears the flag and hides the objects, and no clone appears over
            // the next 3 s.
            Engine.Press("PassiveAbilities");
            Engine.Step();
            Assert.False(SpiritBarManager.GhostPassiveTrig);
            Assert.False(On(weapons.GhostSwordLevel1) || On(weapons.GhostFlameFire1A));
            int daggers = World.Clones(dagger).Count, magics = World.Clones(magic).Count;
            Engine.Run(3f);
            Assert.Equal(daggers, World.Clones(dagger).Count);
            Assert.Equal(magics, World.Clones(magic).Count);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ASpiritRisesScaresPulsesItsHitBoxesAndLeaves()
        {
            World.Reset();
            // Spirit level 2 gives a life of 3; both hit boxes start on, and the first goes off by
            // 0.12 s and is back on by 1.12 s.
            GhostWeapons.GhostSpiritLevel = 2;
            var ghost = Engine.Create<GhostSpiritScript>("Spirit", null, g => { g.TheHitBox = World.Hidden("Hit1"); g.TheHitBox2 = World.Hidden("Hit2"); });
            Engine.Step();
            Assert.Equal(3, ghost.life);
            Assert.StartsWith("from_the_ground", Anim(ghost.TheGhostSpirit).playing);
            Assert.True(On(ghost.TheHitBox) && On(ghost.TheHitBox2));
            Engine.Run(0.12f);
            Assert.False(On(ghost.TheHitBox));
            Engine.Run(1f);
            Assert.True(On(ghost.TheHitBox));
            // By 6.12 s DropDown has played while the spirit still exists; it is destroyed by
            // 10.12 s.
            Engine.Run(5f);
            Assert.Contains("DropDown", Anim(ghost.TheGhostSpirit).played);
            Assert.True(ghost);
            Engine.Run(4f);
            Assert.False(ghost);
        }
    }
}
