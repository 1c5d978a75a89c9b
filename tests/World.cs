using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EFPController;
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
        static List<(FieldInfo field, object value)> initial;

        /// <summary>An empty world with a fresh PlayerPrefs file, a fixed Random, and every
        /// static field of the game back at the value it had before the first test.</summary>
        public static void Reset(int seed = 1)
        {
            var statics = typeof(CharacterConfig).Assembly.GetTypes()
                .Where(t => !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly);
            if (initial == null) initial = statics.Select(f => (f, f.GetValue(null))).ToList();
            else foreach (var (field, value) in initial) field.SetValue(null, value);
            Engine.Reset(Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".prefs"));
            SteamUserStats.ResetAll();
            UnityEngine.Random.InitState(seed);
        }

        /// <summary>The player as a scene holds it: an object tagged PlayerMaster with WeaponSwap
        /// and PlayerMovement, and the camera root with SmoothLook.</summary>
        public static GameObject Player(Vector3 position = default)
        {
            var player = new GameObject("Player") { tag = "PlayerMaster" };
            player.transform.position = position;
            player.SetActive(false);
            Engine.Wire(player.AddComponent<WeaponSwap>());
            player.AddComponent<PlayerMovement>();
            player.SetActive(true);
            new GameObject("CameraRoot") { tag = "CameraRoot" }.AddComponent<SmoothLook>();
            return player;
        }

        /// <summary>An object with the tag, as the thing that touches a trigger.</summary>
        public static Collider Toucher(string tag, Vector3 position = default)
        {
            var go = new GameObject(tag) { tag = tag };
            go.transform.position = position;
            return go.AddComponent<BoxCollider>();
        }
    }
}
