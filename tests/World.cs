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

        /// <summary>A scene object that starts hidden, for references whose showing a test reads.</summary>
        public static GameObject Hidden(string name = "Hidden")
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        /// <summary>The object with the tag (the player's area by default) entering, staying in or
        /// leaving the target's trigger, as physics reports it.</summary>
        public static void Touch(Component target, string callback, string tag = "PlayerArea") =>
            target.SendMessage(callback, Toucher(tag), SendMessageOptions.DontRequireReceiver);

        /// <summary>Sets or reads a serialized field as the Inspector would, private ones included.</summary>
        public static void Set(object o, string field, object value) =>
            o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);

        public static T Get<T>(object o, string field) =>
            (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);

        /// <summary>The live copies of a prefab that the scripts instantiated.</summary>
        public static List<GameObject> Clones(GameObject prefab) =>
            Engine.Objects.Where(g => g.name == prefab.name + "(Clone)").ToList();

        /// <summary>An object with the tag, as the thing that touches a trigger.</summary>
        public static Collider Toucher(string tag, Vector3 position = default)
        {
            var go = new GameObject(tag) { tag = tag };
            go.transform.position = position;
            return go.AddComponent<BoxCollider>();
        }
    }
}
