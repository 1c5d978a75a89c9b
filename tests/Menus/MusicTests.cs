/*
 * Checks which MusicMenu track plays in each scene and how story and enemy flags change it.
 * Playing lists every public AudioSource field that is playing. Each assertion compares the whole
 * list, so it also proves every other track is silent.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MusicTests
    {
        static string[] Playing(MusicMenu music) => typeof(MusicMenu).GetFields()
            .Where(f => f.GetValue(music) is AudioSource a && a.isPlaying).Select(f => f.Name).ToArray();

        /// <summary>
        /// Loads the scene before creating the music object, then gives it 0.3 seconds to start a
        /// track.
        /// </summary>
        static MusicMenu Start(int scene)
        {
            Engine.LoadScene(scene);
            var music = Engine.Create<MusicMenu>("Music");
            Engine.Run(0.3f);
            return music;
        }

        /// <summary>
        /// Loads another scene while the existing music object carries on, then waits 0.3 seconds.
        /// </summary>
        static void Enter(int scene)
        {
            Engine.LoadScene(scene);
            Engine.Run(0.3f);
        }

        [Fact]
        public void EachSceneGetsItsTrackAndTheDragonFightSwitchesIt()
        {
            World.Reset();
            // Scene 1 opens with DesolateIntro. Once the intro stops, the Desolate loop takes
            // over.
            var music = Start(1);
            Assert.Equal(new[] { "DesolateIntro" }, Playing(music));
            music.DesolateIntro.Stop();
            Engine.Run(0.2f);
            Assert.Equal(new[] { "Desolate" }, Playing(music));

            Enter(5);
            Assert.Equal(new[] { "Soothsayer" }, Playing(music));
            // Scene 2 has no music, so every track is silent.
            Enter(2);
            Assert.Empty(Playing(music));

            Enter(30);
            Assert.Equal(new[] { "Spectral" }, Playing(music));
            // An alerted NecroInf2AI swaps Spectral for DragonIntro, then Dragon once the intro
            // ends. DefeatedDI brings Spectral back.
            NecroInf2AI.IsAlert = true;
            Engine.Step();
            Assert.Equal(new[] { "DragonIntro" }, Playing(music));
            music.DragonIntro.Stop();
            Engine.Step();
            Assert.Equal(new[] { "Dragon" }, Playing(music));
            GlobalStats.DefeatedDI = true;
            Engine.Step();
            Assert.Equal(new[] { "Spectral" }, Playing(music));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SharedTracksCarryOnAndStoryStateChoosesTheTrack()
        {
            World.Reset();
            var music = Start(6);
            Enter(7);
            Assert.Equal(new[] { "Depths" }, Playing(music));
            // A playCount of 1 shows Depths was started only once across scenes 6 and 7.
            Assert.Equal(1, music.Depths.playCount);

            Enter(15);
            Assert.Equal(new[] { "Wolving" }, Playing(music));
            // NecroDeath switches scene 15 from Wolving to WindAmbience.
            SHKeepManager.NecroDeath = true;
            Engine.Step();
            Assert.Equal(new[] { "WindAmbience" }, Playing(music));

            // The ending area: intro first, then the loop; leaving for 25 silences both.
            Enter(25);
            Enter(26);
            Assert.Equal(new[] { "CursedIntro" }, Playing(music));
            music.CursedIntro.Stop();
            Engine.Run(0.2f);
            Assert.Equal(new[] { "Cursed" }, Playing(music));
            Enter(25);
            Assert.Equal(new[] { "Luminescent" }, Playing(music));
            Enter(28);
            // Scene 28 starts CursedIntro again, its second start after the first entry to 26.
            Assert.Equal(2, music.CursedIntro.playCount);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheShrineOfElesBossSwapsBogForWolvingAndBack()
        {
            World.Reset();
            var music = Start(51);
            Assert.Equal(new[] { "Bog" }, Playing(music));
            // An alerted EleDragonAI swaps Bog for Wolving. A trigger value of 2 brings Bog back
            // and is advanced to 3, so it acts once.
            EleDragonAI.IsAlert = true;
            Engine.Step();
            Assert.Equal(new[] { "Wolving" }, Playing(music));
            MusicMenu.DoMusicTrigger = 2;
            Engine.Step();
            Assert.Equal(new[] { "Bog" }, Playing(music));
            Assert.Equal(3, MusicMenu.DoMusicTrigger);
            Assert.Empty(Engine.Errors);
        }
    }
}
