/*
 * Tests the stalls that sell weapons, potions and ammo for souls. Entering a stall with
 * OnTriggerStay sets its purchase prompt and price text, and Action buys. With too few souls or a
 * full stock, Action plays DiabledUI instead, and after OnTriggerExit it is ignored. Souls,
 * inventory and the stalls' static genWeapon carry over between stalls, so each test starts with
 * World.Reset.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class ShopTests
    {
        [Fact]
        public void WeaponStallRerollsToTheUnownedWeaponAndSellsItOnlyForEnoughSouls()
        {
            World.Reset();
            // Only the crossbow is unowned, so after 100 steps the stall offers genWeapon 1 and
            // shows Weapon1.
            GlobalInventory.MagicStaff = GlobalInventory.GreatSword = GlobalInventory.ThrowAxe = GlobalInventory.PoleArm = true;
            FireCrossbow.BoltCount = 30;
            GlobalInventory.Souls = 150;
            var shop = Engine.Create<WeaponShop>("Stall", setup: s => { s.Weapon1 = World.Hidden("Crossbow"); s.TheItemForSale = World.Hidden("Item"); });
            Engine.Step(100);
            Assert.Equal(1, WeaponShop.genWeapon);
            Assert.True(shop.Weapon1.activeSelf && shop.TheItemForSale.activeSelf);

            // Action before entering the trigger buys nothing.
            Engine.Press("Action");
            Assert.Equal(150, GlobalInventory.Souls);

            World.Touch(shop, "OnTriggerStay");
            Assert.Equal("Purchase Crossbow", shop.ActionText.text);
            Assert.Equal("100", shop.SoulBuyNoText.text);
            // At 99 souls the price of 100 is not met.
            GlobalInventory.Souls = 99;
            Engine.Press("Action");
            Assert.Equal(1, shop.DiabledUI.playCount);
            Assert.False(GlobalInventory.Crossbow);

            GlobalInventory.Souls = 150;
            // Buying grants the crossbow with 100 bolts (30 to 130) and takes 100 souls. It also
            // sets genWeapon to 69 and closes the stall.
            Engine.Press("Action");
            Assert.True(GlobalInventory.Crossbow);
            Assert.Equal(130, FireCrossbow.BoltCount);
            Assert.Equal(50, GlobalInventory.Souls);
            Assert.Equal(1, shop.UpgradeUI.playCount);
            Assert.Equal(69, WeaponShop.genWeapon);
            Assert.False(shop.TheShopManager.activeSelf || shop.TheItemForSale.activeSelf || shop.ActionDisplay.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void GhostStallKeepsItsOfferSellsAtHalfPriceAndStaysSold()
        {
            World.Reset();
            // Hero 2 and genWeapon 5 put the ghost daggers on offer for 50 souls, leaving 10 of
            // the 60.
            CharacterConfig.CharacterInPlay = 2;
            GhostWeaponShop.genWeapon = 5;
            GlobalInventory.Souls = 60;
            var ghost = Engine.Create<GhostWeaponShop>("Ghost", setup: s => { s.Weapon5 = World.Hidden("Daggers"); s.GhostChatSold = World.Hidden("Sold"); });
            Engine.Step();
            Assert.True(ghost.Weapon5.activeSelf && ghost.TheItemForSale.activeSelf);
            World.Touch(ghost, "OnTriggerStay");
            Assert.Equal("Purchase Ghost Daggers", ghost.ActionText.text);
            Assert.Equal("50", ghost.SoulBuyNoText.text);
            Engine.Press("Action");
            Assert.True(GlobalInventory.GhostDagger);
            Assert.Equal(10, GlobalInventory.Souls);
            Assert.True(ghost.GhostChatSold.activeSelf);
            Assert.False(ghost.GhostChatForSale.activeSelf);

            // A later visit finds the stall sold; a regular stall with every weapon owned closes too.
            var again = Engine.Create<GhostWeaponShop>("Ghost", setup: s => s.GhostChatSold = World.Hidden("Sold"));
            // With all five regular weapons owned, the new regular stall closes and genWeapon
            // stays at 69. The new ghost stall opens already sold.
            GlobalInventory.Crossbow = GlobalInventory.MagicStaff = GlobalInventory.GreatSword = GlobalInventory.ThrowAxe = GlobalInventory.PoleArm = true;
            var full = Engine.Create<WeaponShop>("Stall");
            Engine.Step();
            Assert.True(again.GhostChatSold.activeSelf);
            Assert.False(again.TheItemForSale.activeSelf || again.TheShopManager.activeSelf);
            Assert.Equal(69, WeaponShop.genWeapon);
            Assert.False(full.TheItemForSale.activeSelf || full.TheShopManager.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PotionStallSellsBelowTheCapAndRefusesAtItOrWithoutSouls()
        {
            World.Reset();
            // With two life potions and 120 souls, one purchase at 50 reaches the cap of 3 and
            // leaves 70.
            GlobalInventory.LifePotion = 2;
            GlobalInventory.Souls = 120;
            var shop = Engine.Create<LifePotionShop>("Potions");
            World.Touch(shop, "OnTriggerStay");
            Assert.Equal("Purchase Life Potion", shop.ActionText.text);
            Assert.Equal("50", shop.SoulBuyNoText.text);
            Engine.Press("Action");
            Assert.Equal(3, GlobalInventory.LifePotion);
            Assert.Equal(70, GlobalInventory.Souls);
            Assert.Equal(1, shop.UpgradeUI.playCount);

            // At the cap the prompt changes, the price display hides and Action plays the disabled
            // sound.
            World.Touch(shop, "OnTriggerStay");
            Assert.Equal("Maximum Life Potions Reached", shop.ActionText.text);
            Assert.False(shop.SoulBuyDisplay.activeSelf);
            Engine.Press("Action");
            Assert.Equal(3, GlobalInventory.LifePotion);
            Assert.Equal(1, shop.DiabledUI.playCount);

            var mana = Engine.Create<ManaPotionShop>("Mana");
            // 40 souls is below the mana potion price, so the purchase is refused. After leaving
            // the trigger, even 100 souls buys nothing.
            GlobalInventory.Souls = 40;
            World.Touch(mana, "OnTriggerStay");
            Assert.Equal("Purchase Mana Potion", mana.ActionText.text);
            Engine.Press("Action");
            Assert.Equal(0, GlobalInventory.ManaPotion);
            Assert.Equal(1, mana.DiabledUI.playCount);
            World.Touch(mana, "OnTriggerExit");
            GlobalInventory.Souls = 100;
            Engine.Press("Action");
            Assert.Equal(0, GlobalInventory.ManaPotion);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AmmoStallsRefillToTheCapAtAPricePerMissingPiece()
        {
            World.Reset();
            GlobalInventory.Crossbow = true;
            // 85 bolts against a cap of 100 leaves 15 missing; at 2 souls each that is 30.
            FireCrossbow.BoltCount = 85;
            GlobalInventory.Souls = 100;
            var bolts = Engine.Create<BoltShop>("Bolts", setup: s => s.TheBolts = World.Hidden("Bolts"));
            var axes = Engine.Create<AxeShop>("Axes", setup: s => s.TheAxe = World.Hidden("Axes"));
            Engine.Step();
            Assert.True(bolts.TheBolts.activeSelf);
            // The axe stall stays hidden because the axe was not owned at Start.
            Assert.False(axes.TheAxe.activeSelf);
            World.Touch(bolts, "OnTriggerStay");
            Assert.Equal("Purchase Crossbow Bolts", bolts.ActionText.text);
            Assert.Equal("30", bolts.SoulBuyNoText.text);
            Engine.Press("Action");
            Assert.Equal(100, FireCrossbow.BoltCount);
            Assert.Equal(70, GlobalInventory.Souls);
            Assert.Equal(1, bolts.UpgradeUI.playCount);
            // After the refill, re-entering shows the maximum message and Action is refused.
            Engine.Step();
            World.Touch(bolts, "OnTriggerStay");
            Assert.Equal("Maximum Crossbow Bolts Reached", bolts.ActionText.text);
            Engine.Press("Action");
            Assert.Equal(1, bolts.DiabledUI.playCount);
            World.Touch(bolts, "OnTriggerExit");

            // Axes cost 2 each for hero 2 (4 for the others); the shop opens only once the axe is owned at Start.
            World.Reset();
            CharacterConfig.CharacterInPlay = 2;
            GlobalInventory.ThrowAxe = true;
            // 20 axes against the cap of 50 leaves 30 missing; at 2 each that is 60. So 59 souls
            // is refused and 60 buys all 30.
            ThrowAxe.AxeCount = 20;
            GlobalInventory.Souls = 59;
            axes = Engine.Create<AxeShop>("Axes", setup: s => s.TheAxe = World.Hidden("Axes"));
            Engine.Step();
            World.Touch(axes, "OnTriggerStay");
            Assert.Equal("Purchase Throwing Axes", axes.ActionText.text);
            Assert.Equal("60", axes.SoulBuyNoText.text);
            Engine.Press("Action");
            Assert.Equal(20, ThrowAxe.AxeCount);
            Assert.Equal(1, axes.DiabledUI.playCount);
            GlobalInventory.Souls = 60;
            Engine.Press("Action");
            Assert.Equal(50, ThrowAxe.AxeCount);
            Assert.Equal(0, GlobalInventory.Souls);
            Assert.Empty(Engine.Errors);
        }
    }
}
