/*
 * Checks the ghost armour pickup end to end: a player in a reset world, an ArmorRoll whose model,
 * label and regen fields hold hidden objects, then trigger contacts and Action presses stepped
 * frame by frame. Rank maps a rarity roll onto the character after the family name in the shown
 * model's field name. The asserts then check the menu state, the one model shown, and the stats or
 * souls granted.
 */
using System.Linq;
using EFPController;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class ArmorTests
    {
        /// <summary>
        /// Candidate names are family plus 0, D1, M1 to M12 and L1 to L3, kept only where ArmorRoll
        /// has a public field of that name, so Hood yields only the hood variants the script
        /// declares.
        /// </summary>
        static string[] Models(string family) =>
            new[] { family + "0", family + "D1" }.Concat(Enumerable.Range(1, 12).Select(n => family + "M" + n))
                .Concat(Enumerable.Range(1, 3).Select(n => family + "L" + n)).Where(f => typeof(ArmorRoll).GetField(f) != null).ToArray();

        static readonly string[] Regen = Enumerable.Range(1, 5).Select(n => "P" + n + "ManaRegen").ToArray();

        /// <summary>
        /// Bands: up to 750 gives 0, 751 to 950 gives M, 951 to 999 gives L, and exactly 1000 gives
        /// D; for example, 960 maps to L.
        /// </summary>
        static string Rank(int roll) => roll <= 750 ? "0" : roll <= 950 ? "M" : roll < 1000 ? "L" : "D";

        [Fact]
        public void GhostArmourIsRolledOnTheFirstPressAndKeptOnTheSecond()
        {
            World.Reset();
            World.Player();
            GlobalStats.DifficultyLvl = 3;
            GlobalHealth.MaxHealth = GlobalHealth.CurrentHealth = 100;
            GlobalStats.BaseDamage = 10;
            var models = new System.Collections.Generic.Dictionary<string, GameObject>();
            // The setup lambda runs inside Create, so models already holds the hidden objects when
            // the first step runs. Hood itself and the regen labels are filled too, and they are
            // left out later when the shown models are counted.
            var armor = Engine.Create<ArmorRoll>("Armor", setup: a => models = Loot.OffFields(a, Models("Hood").Append("Hood").Concat(Regen).ToArray()));
            var look = GameObject.FindGameObjectWithTag("CameraRoot").GetComponent<SmoothLook>();
            Engine.Step();
            Assert.True(armor.Hood.activeSelf);

            Engine.Press("Action");
            Assert.False(UpgradeMenu.SoulStoneActive);
            World.Touch(armor, "OnTriggerStay");
            Assert.Equal("Pick up Ghost Armor", armor.ActionText.text);
            Engine.Press("Action");
            Engine.Press("Action");
            Assert.True(UpgradeMenu.SoulStoneActive);
            Assert.False(look.enabled);
            Engine.Step(2);
            Assert.InRange(armor.rarityRoll, 750, 1000);
            var shown = models.Where(m => m.Key != "Hood" && !Regen.Contains(m.Key) && m.Value.activeSelf).Select(m => m.Key).ToList();
            Assert.Single(shown);
            Assert.StartsWith("Hood" + Rank(armor.rarityRoll), shown[0]);
            Assert.True(armor.DialogueBox.activeSelf);
            Assert.False(armor.PlayCanvas.activeSelf);
            Assert.Equal(100, GlobalHealth.MaxHealth);

            int life = int.Parse(armor.ArmorLife.text), attack = int.Parse(armor.ArmorAttack.text);
            // The cap on the shown life bonus follows the roll: 150 at 1000, 50 above 950, and 20
            // otherwise.
            Assert.InRange(life, 10, armor.rarityRoll == 1000 ? 150 : armor.rarityRoll > 950 ? 50 : 20);
            Engine.Press("Action");
            Assert.Equal(100 + life, GlobalHealth.MaxHealth);
            Assert.Equal(100 + life, GlobalHealth.CurrentHealth);
            Assert.Equal(life, GlobalStats.ArmorLife);
            Assert.Equal(10 + attack, GlobalStats.BaseDamage);
            // The regen bonus kept is the one shown (none when no regen label is shown).
            Assert.Equal(Regen.Select((label, i) => models[label].activeSelf ? (i + 1) / 10f : 0).Sum(), GlobalStats.ManaRegenBonus, 4);
            Assert.False(armor.DialogueBox.activeSelf || armor.ArmorGroup.activeSelf);
            Engine.Step(2);
            Assert.False(armor.enabled || UpgradeMenu.SoulStoneActive);
            Assert.True(look.enabled);
            // A further press and ButtonEnd after the menu has closed must not add the life bonus
            // a second time.
            Engine.Press("Action");
            armor.ButtonEnd();
            Assert.Equal(100 + life, GlobalHealth.MaxHealth);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void GhostArmourDestroyedPaysSoulsByRarityAndGivesNoStats()
        {
            // Seed 4 fixes Random so that the roll falls in the L band, which at difficulty 1 pays
            // 1000 souls and grants no armor life.
            World.Reset(4);
            World.Player();
            CharacterConfig.CharacterInPlay = 1;
            GlobalStats.DifficultyLvl = 1;
            var pieces = new[] { "Barbute", "HelmWing", "HelmIron", "Cuirass" };
            var armor = Engine.Create<ArmorRoll>("Armor", setup: a => Loot.OffFields(a, pieces));
            Engine.Step();
            Assert.Single(pieces, p => World.Get<GameObject>(armor, p).activeSelf);
            World.Touch(armor, "OnTriggerStay");
            Engine.Press("Action");
            Engine.Step(2);
            armor.ButtonDestroy();
            Assert.Equal("L", Rank(armor.rarityRoll));
            Assert.Equal(1000, GlobalInventory.Souls);
            Assert.True(SoulPanel.Collected);
            Assert.Equal(1, armor.SoulSound.playCount);
            Assert.Equal(0, GlobalStats.ArmorLife);
            Assert.True(armor.PlayCanvas.activeSelf);
            Engine.Step(2);
            Assert.False(armor.enabled || UpgradeMenu.SoulStoneActive);
            Assert.Empty(Engine.Errors);
        }
    }
}
