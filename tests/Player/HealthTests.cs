/*
 * Exercises player health. Enemy damage boxes set static request flags and an amount, and the
 * health component applies them on its next step, scaled by a difficulty table and cut by defence
 * with a floor of one. The first test follows a hit, a revive and a death, then checks what is
 * saved and disabled and that the game-over scene loads later. Hit isolates one damage request
 * against a health of 1000 so the loss can be read directly. The last two tests cover a death
 * during the special event, which hands over to the end event instead of game over, and evaded
 * hits, which take nothing and free the attackers.
 */
using System;
using EFPController;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class HealthTests
    {
        /// <summary>
        /// Builds the health component wired to the given player and the camera root, then marks
        /// the player active; the tests below show that no damage lands while PlayerActive is
        /// false.
        /// </summary>
        static GlobalHealth Scene(GameObject player)
        {
            var health = Engine.Create<GlobalHealth>("Health", setup: h =>
            {
                h.ThePlayer = player;
                h.ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
            });
            GlobalHealth.PlayerActive = true;
            return health;
        }

        [Fact]
        public void HitsLandReviveAndFinallyKillThePlayer()
        {
            World.Reset();
            bool gameOver = false;
            Engine.RegisterScene(2, "GameOver", () => gameOver = true);
            var player = World.Player();
            var health = Scene(player);
            CharacterConfig.CharacterInPlay = 1;
            GlobalStats.DifficultyLvl = 2;
            GlobalStats.TotalMagicDefense = 5;
            GlobalInventory.Souls = 80;
            GlobalInventory.RevivePotion = 1;
            // The cheat marker is set so the death can be seen to write it back as 0.
            PlayerPrefs.SetInt("SaveUsedCheat", 1);
            var magic = Engine.Create<EnemyMagicCollisionBox>("MagicBall", setup: m => m.CallDamageNumber = 15);
            var swing = Engine.Create<SwingBoxScript>("Swing", setup: s => s.CallDamageNumber = 50);
            var area = World.Toucher("PlayerArea");
            Engine.Step();

            // The hit is not applied inside the trigger call; the step that follows lets the
            // health component read the request.
            magic.SendMessage("OnTriggerStay", area, SendMessageOptions.DontRequireReceiver);
            Engine.Step();
            Assert.Equal(75, GlobalHealth.CurrentHealth);
            Assert.Equal(1, health.HurtSound1.playCount + health.HurtSound2.playCount + health.HurtSound3.playCount);
            Assert.True(EnemyMagicCollisionBox.BoxCheck);
            // Half a second later the magic box's BoxCheck has cleared again.
            Engine.Run(0.5f);
            Assert.False(EnemyMagicCollisionBox.BoxCheck);

            // The test expects this swing to trigger the revive: the one potion is used up, the
            // revive sound plays and CurrentHealth reads 75 again.
            swing.SendMessage("OnTriggerStay", area, SendMessageOptions.DontRequireReceiver);
            Engine.Step(2);
            Assert.Equal(75, GlobalHealth.CurrentHealth);
            Assert.Equal(0, GlobalInventory.RevivePotion);
            Assert.True(health.ReviveSound.isPlaying);

            // The half-second wait separates the two swings; with no potion left, the second swing
            // kills.
            Engine.Run(0.5f);
            swing.SendMessage("OnTriggerStay", area, SendMessageOptions.DontRequireReceiver);
            Engine.Step(2);
            Assert.True(GlobalHealth.PlayerDied);
            Assert.False(GlobalHealth.PlayerActive);
            Assert.True(SOFTSAVE.DoSoftReset);
            // On death the 80 souls are saved and the cheat marker is stored as 0.
            Assert.Equal(80, PlayerPrefs.GetInt("SaveSouls"));
            Assert.Equal(0, PlayerPrefs.GetInt("SaveUsedCheat"));
            Assert.Equal("WeaponBobOnDeath", health.WeaponBob.GetComponent<Animation>().playing);
            Assert.False(player.GetComponent<PlayerMovement>().enabled);
            Assert.False(player.GetComponent<WeaponSwap>().enabled);
            Assert.False(health.ThePlayerCam.GetComponent<SmoothLook>().enabled);

            // The game-over scene 2 loads only after a delay, and 4.1 seconds covers it.
            Engine.Run(4.1f);
            Assert.True(gameOver);
            Assert.Equal(2, Engine.ActiveScene);
            Assert.True(PlayerCameraControl.PlayerCamOff);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void DamageFollowsTheDifficultyTablesWithAFloorOfOne()
        {
            World.Reset();
            Scene(World.Player());
            CharacterConfig.CharacterInPlay = 1;
            // Expected loss at difficulty levels 0 to 3 with no defence: level 1 is the mildest,
            // level 3 the harshest, breath is twice the magic row and flame is 1.2 times it.
            int[] magic = { 20, 10, 30, 40 }, breath = { 40, 20, 60, 80 }, flame = { 24, 12, 36, 48 };
            for (int level = 0; level < 4; level++)
            {
                GlobalStats.DifficultyLvl = level;
                GlobalStats.EvilMagicProtection = false;
                Assert.Equal(magic[level], Hit(() => GlobalHealth.DoDamageMagicBall = true));
                // The red ball deals ten times the magic amount, cut to twice that with
                // EvilMagicProtection; at level 2 that is 300, then 60.
                Assert.Equal(magic[level] * 10, Hit(() => GlobalHealth.DoDamageREDMagicBall = true));
                GlobalStats.EvilMagicProtection = true;
                Assert.Equal(magic[level] * 2, Hit(() => GlobalHealth.DoDamageREDMagicBall = true));
                Assert.Equal(breath[level], Hit(() => GlobalHealth.DoDragonBreathDamage = true));
                Assert.Equal(flame[level], Hit(() => GlobalHealth.DoDamageEnemyFlame = true));
            }

            // DifficultyLvl is still 3 from the last loop pass, so the magic ball's 40 less 3
            // defence gives 37.
            GlobalStats.TotalMagicDefense = 3;
            Assert.Equal(37, Hit(() => GlobalHealth.DoDamageMagicBall = true));
            // Flame at level 3 is 48, and 48 less 90 falls below the floor, so 1 is taken.
            GlobalStats.TotalMagicDefense = 90;
            Assert.Equal(1, Hit(() => GlobalHealth.DoDamageEnemyFlame = true));
            GlobalStats.TotalMeleeDefense = 4;
            // Swing damage is CallDamage less melee defence: 30 less 4 gives 26, and 2 less 4 is
            // raised to the floor of 1.
            Assert.Equal(26, Hit(() => { GlobalHealth.CallDamage = 30; GlobalHealth.DoSwingBoxDamage = true; }));
            Assert.Equal(1, Hit(() => { GlobalHealth.CallDamage = 2; GlobalHealth.DoSwingBoxDamage = true; }));
            // With immunity the breath takes nothing, and its request flag is still cleared.
            GlobalStats.DragonBreathImmunity = true;
            Assert.Equal(0, Hit(() => GlobalHealth.DoDragonBreathDamage = true));
            Assert.False(GlobalHealth.DoDragonBreathDamage);

            // With the player inactive no damage lands, yet the request is still cleared.
            GlobalHealth.PlayerActive = false;
            Assert.Equal(0, Hit(() => GlobalHealth.DoDamageMagicBall = true));
            Assert.False(GlobalHealth.DoDamageMagicBall);
            Assert.Empty(Engine.Errors);
        }

        /// <summary>
        /// Resets health to 1000, raises one request and steps once, returning the health lost;
        /// 1000 holds the largest hit tested here, the 400 red ball at level 3.
        /// </summary>
        static int Hit(Action raise)
        {
            GlobalHealth.MaxHealth = GlobalHealth.CurrentHealth = 1000;
            raise();
            Engine.Step();
            return 1000 - GlobalHealth.CurrentHealth;
        }

        [Fact]
        public void ADeathInTheSpecialEventHandsOverToTheEndEvent()
        {
            World.Reset();
            Engine.RegisterScene(2, "GameOver", () => { });
            // The player is in scene 30, and the test expects to stay there rather than load
            // GameOver scene 2.
            Engine.LoadScene(30);
            Scene(World.Player());
            GlobalHealth.SpecialEvent = true;
            GlobalHealth.CurrentHealth = 0;
            Engine.Step();
            Assert.True(GlobalHealth.PlayerDied);

            // By 1.75 s the end event has been requested while SpecialEvent is still set; three
            // more seconds clear it.
            Engine.Run(1.75f);
            Assert.True(AldEndEvent.DoAldEndEvent);
            Assert.True(GlobalHealth.SpecialEvent);
            Engine.Run(3f);
            Assert.False(GlobalHealth.SpecialEvent);
            Assert.Equal(30, Engine.ActiveScene);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AnEvadedHitTakesNoHealthAndFreesTheAttackers()
        {
            World.Reset();
            var health = Scene(World.Player());
            CharacterConfig.CharacterInPlay = 4;
            GlobalHealth.MaxHealth = GlobalHealth.CurrentHealth = 1000;
            foreach (string name in new[] { "DoDamageMagicBall", "DoDragonBreathDamage", "DoDamageREDMagicBall", "DoSwingBoxDamage", "DoDamageEnemyFlame" })
            {
                var flag = typeof(GlobalHealth).GetField(name);
                int evades = health.EvadeSound.playCount, before;
                // Hits repeat until the evade sound count rises, and before keeps the health just
                // before that last hit, so only the evaded hit is compared. The 0.6 s run spaces
                // the attempts, and the three check flags are raised so their clearing can be
                // seen.
                do
                {
                    Engine.Run(0.6f);
                    before = GlobalHealth.CurrentHealth;
                    SwingBoxScript.BoxCheck = EnemyMagicCollisionBox.BoxCheck = DragonBreathScr.DBCheck = true;
                    GlobalHealth.CallDamage = 10;
                    flag.SetValue(null, true);
                    Engine.Step();
                }
                while (health.EvadeSound.playCount == evades);

                Assert.False((bool)flag.GetValue(null), name);
                Engine.Run(0.5f);
                Assert.Equal(before, GlobalHealth.CurrentHealth);
                // An evade clears the request flag at once and, half a second later, all three
                // attackers' check flags.
                Assert.False(SwingBoxScript.BoxCheck || EnemyMagicCollisionBox.BoxCheck || DragonBreathScr.DBCheck, name);
            }
            Assert.Empty(Engine.Errors);
        }
    }
}
