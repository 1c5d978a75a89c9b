using System.IO;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Tests share the engine's statics and the game's, so they run one at a time.</summary>
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection { }

    public static class World
    {
        /// <summary>An empty world with a fresh PlayerPrefs file and a fixed Random.</summary>
        public static void Reset(int seed = 1)
        {
            Engine.Reset(Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N") + ".prefs"));
            SteamUserStats.ResetAll();
            Random.InitState(seed);
        }
    }
}
