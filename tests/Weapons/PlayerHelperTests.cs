/*
 * Tests small player components one at a time by calling their Unity callbacks through
 * SendMessage, setting static flags and loading registered scenes. The components are camera
 * switching, tracking which NPC the player stands at, the sky, light and flame chosen by
 * difficulty, the trail that follows the player, and how the passive sword and fire slash react to
 * collisions. Objects that must survive a scene load are marked with DontDestroyOnLoad.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Arms;

namespace Game.Tests
{
    [Collection("Game")]
    public class PlayerHelperTests
    {
        [Fact]
        public void CameraRequestsSwitchBothCamerasAndTheListenerOnceEach()
        {
            World.Reset();
            var cams = Engine.Create<PlayerCameraControl>("Cams");
            Camera main = cams.PlayerCameraHolder.GetComponent<Camera>(), weapons = cams.PlayerWCameraHolder.GetComponent<Camera>();
            var ears = cams.PlayerCameraHolder.GetComponent<AudioListener>();
            // The off request is handled within one frame: it disables the main camera, the weapon
            // camera and the listener, and then resets its own flag.
            PlayerCameraControl.PlayerCamOff = true;
            Engine.Step();
            Assert.False(main.enabled || weapons.enabled || ears.enabled);
            Assert.False(PlayerCameraControl.PlayerCamOff);

            // Both in one frame: on wins, and off follows a frame later.
            PlayerCameraControl.PlayerCamOn = PlayerCameraControl.PlayerCamOff = true;
            Engine.Step();
            Assert.True(main.enabled && weapons.enabled && ears.enabled);
            Engine.Step();
            Assert.False(main.enabled || weapons.enabled || ears.enabled);
        }

        [Fact]
        public void StandingAtAnNpcNamesItAndLeavingAnyNpcClearsIt()
        {
            World.Reset();
            // CharacterNumber is a non-public instance field, so reflection sets it to give each
            // NPC its number.
            static PlayerOnEnable Npc(int number)
            {
                var npc = Engine.Create<PlayerOnEnable>("Npc");
                typeof(PlayerOnEnable).GetField("CharacterNumber", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(npc, number);
                return npc;
            }
            PlayerOnEnable mysana = Npc(6), aldren = Npc(4);
            var area = World.Toucher("PlayerArea");
            // A touch from an object tagged "Enemy" must leave the tracked NPC at 0.
            World.Touch(mysana, "OnTriggerStay", "Enemy");
            Assert.Equal(0, PlayerOnEnable.InfrontOfCharacter);
            mysana.SendMessage("OnTriggerStay", area, SendMessageOptions.DontRequireReceiver);
            Assert.Equal(6, PlayerOnEnable.InfrontOfCharacter);
            aldren.SendMessage("OnTriggerStay", area, SendMessageOptions.DontRequireReceiver);
            Assert.Equal(4, PlayerOnEnable.InfrontOfCharacter);
            // Leaving Mysana's area clears the value even though Aldren, with number 4, was the
            // last one entered.
            mysana.SendMessage("OnTriggerExit", area, SendMessageOptions.DontRequireReceiver);
            Assert.Equal(0, PlayerOnEnable.InfrontOfCharacter);
        }

        [Fact]
        public void TheDifficultySetsTheSkyTheLightAndThePlayersFlame()
        {
            World.Reset();
            GlobalStats.DifficultyLvl = 2;
            Material normal = new Material(), hard = new Material(), ultra = new Material(), easy = new Material();
            LightoftheWorld world = null;
            // Scene 5 builds the light object with the four materials, so the skybox can be
            // matched by reference: level 2 uses Material2, and level 1 uses Material4.
            Engine.RegisterScene(5, "Field", () => world = Engine.Create<LightoftheWorld>("Light", null, l => { l.Material1 = normal; l.Material2 = hard; l.Material3 = ultra; l.Material4 = easy; }));
            var flame = Engine.Create<FlameChangePlayer>("Flame");
            // The flame and its five variants are kept across the load, so the same objects can be
            // checked after scene 5 and scene 6.
            foreach (var kept in new[] { flame.gameObject, flame.Flame0, flame.Flame1, flame.Flame2, flame.Flame3, flame.Flame4 })
                Object.DontDestroyOnLoad(kept);
            Engine.LoadScene(5);
            Engine.Step();
            Assert.Same(hard, RenderSettings.skybox);
            Assert.True(On(world.HardLight));
            Assert.False(On(world.EasyLight) || On(world.NormalLight) || On(world.UltraHardLight));
            Assert.True(On(flame.Flame2));
            Assert.False(On(flame.Flame0) || On(flame.Flame1) || On(flame.Flame3) || On(flame.Flame4));

            GlobalStats.DifficultyLvl = 1;
            Engine.Step();
            Assert.Same(easy, RenderSettings.skybox);
            Assert.True(On(world.EasyLight));
            Assert.False(On(world.HardLight));
            // Sky and light follow the new level within one step, but the flame still shows Flame2
            // until a scene load.
            Assert.True(On(flame.Flame2));

            PortalManager.InsidePortal = true;
            // With InsidePortal set, loading scene 6 switches the flame to Flame4.
            Engine.LoadScene(6);
            Engine.Step();
            Assert.True(On(flame.Flame4));
            Assert.False(On(flame.Flame2));
        }

        [Fact]
        public void TheTrailFollowsThePlayerAndLeavesAfterASceneChange()
        {
            World.Reset();
            var player = World.Player(new Vector3(1, 2, 3));
            var trail = Engine.Create<PlayerTrail>("Trail");
            Engine.Step();
            player.transform.position = new Vector3(4, 5, 6);
            player.transform.eulerAngles = new Vector3(0, 90, 0);
            Engine.Step();
            // After one step the trail has copied the player's position and its yaw of 90 degrees.
            Assert.Equal(new Vector3(4, 5, 6), trail.transform.position);
            Assert.Equal(90f, trail.transform.eulerAngles.y, 3);

            // The player is kept across the load, as its scene does.
            Object.DontDestroyOnLoad(player);
            Engine.LoadScene(3);
            Engine.Run(5.5f);
            // The check relies on Unity's bool conversion on objects, which is false once
            // destroyed: the trail is still there at 5.5 s after the load and gone by 6.1 s.
            Assert.True(trail);
            Engine.Run(0.6f);
            Assert.False(trail);
        }

        [Fact]
        public void ThePassiveSwordRingsOnEnemiesAndTheFireSlashBurnsOut()
        {
            World.Reset();
            var passive = Engine.Create<PlayerSwordPassive>("Passive");
            // An untagged collider plays no sound; only a collider tagged Enemy plays the slash
            // sound.
            passive.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rock"), Vector3.zero), SendMessageOptions.DontRequireReceiver);
            Assert.Equal(0, passive.MagicSwordSlash.playCount);
            passive.SendMessage("OnCollisionEnter", new Collision(new GameObject("Foe") { tag = "Enemy" }, Vector3.zero), SendMessageOptions.DontRequireReceiver);
            Assert.Equal(1, passive.MagicSwordSlash.playCount);

            var slash = Engine.Create<PlayerFireSlash>("Slash");
            slash.SendMessage("OnCollisionEnter", new Collision(new GameObject("Foe") { tag = "Enemy" }, Vector3.zero), SendMessageOptions.DontRequireReceiver);
            // On hitting an enemy the fire slash hides its fireball, plays its damage sound once,
            // and is destroyed within 3.05 s.
            Assert.False(On(slash.TheFireball));
            Assert.Equal(1, slash.FireDamage.playCount);
            Engine.Run(3.05f);
            Assert.False(slash);
        }
    }
}
