/*
 * Tests slot selection by number keys and by Fire2 cycling: which weapon objects are shown, which
 * locked slots are skipped, and refusals while attacking or while the pause menu is open. Hero
 * sets up a hero with a magic staff and no axes and steps once so the starting set is drawn.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Arms;

namespace Game.Tests
{
    [Collection("Game")]
    public class WeaponSwapTests
    {
        /// <summary>
        /// NewCharacterFlip is set before the step, so the hero's starting set is drawn on that
        /// first frame.
        /// </summary>
        static WeaponSwap Hero(int character)
        {
            World.Reset();
            CharacterConfig.CharacterInPlay = character;
            GlobalInventory.MagicStaff = true;
            ThrowAxe.AxeCount = 0;
            var swap = World.Player().GetComponent<WeaponSwap>();
            WeaponSwap.NewCharacterFlip = true;
            Engine.Step();
            return swap;
        }

        /// <summary>
        /// Each key gets its own step, so presses made one after another are handled one at a time.
        /// </summary>
        static void Key(string button)
        {
            Engine.PressButton(button);
            Engine.Step();
        }

        [Fact]
        public void KeysAndCycleDrawTheOwnedSetsAndSkipLockedSlots()
        {
            var swap = Hero(1);
            Assert.Equal(1, WeaponSwap.WeaponEquip);
            Assert.True(On(swap.PlayerSword1H) && On(swap.PlayerShield));
            Assert.Equal("ShieldStartAnim", Anim(swap.PlayerShield).playing);

            Key("No2");
            Assert.Equal(2, WeaponSwap.WeaponEquip);
            Assert.True(On(swap.PlayerTorch));
            Assert.False(On(swap.PlayerShield));

            // No crossbow: the cycle goes past slot 3 to the wand.
            Key("Fire2");
            Assert.Equal(4, WeaponSwap.WeaponEquip);
            Assert.True(On(swap.PlayerMagicWand));
            Assert.False(On(swap.PlayerSword1H));

            // No greatsword, no axes left, no polearm: it wraps to the hero's first set.
            Key("Fire2");
            Assert.Equal(1, WeaponSwap.WeaponEquip);
            Assert.True(On(swap.PlayerSword1H) && On(swap.PlayerShield));
            Assert.False(On(swap.PlayerMagicWand));
            // The one-hand sound is expected twice here, once for each time slot 1 is drawn: at
            // the start and on the wrap.
            Assert.Equal(2, swap.Sword1hSSound.playCount);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void LockedKeysMenusAndSwingsRefuseTheSwitch()
        {
            var swap = Hero(3);
            Assert.True(On(swap.PlayerFistsL) && On(swap.PlayerFistsR));

            // Hero 3 cannot use slots 3 and 6, and pressing slot 1 while already on it is expected
            // to play the fists sound only once.
            Key("No3");
            Key("No6");
            Key("No1");
            Assert.Equal(1, WeaponSwap.WeaponEquip);
            Assert.Equal(1, swap.FistsSound.playCount);

            // A key pressed while Attacking or while the pause menu is open must leave the slot
            // unchanged.
            WeaponSwap.Attacking = true;
            Key("No2");
            WeaponSwap.Attacking = false;
            PauseMenu1.PauseMenuActive = true;
            Key("Fire2");
            PauseMenu1.PauseMenuActive = false;
            Assert.Equal(1, WeaponSwap.WeaponEquip);

            Key("No2");
            Assert.True(On(swap.PlayerClub) && On(swap.PlayerTorchAna));
            Assert.False(On(swap.PlayerFistsL));
        }
    }
}
