// Stand-in for Steamworks.NET and its SteamManager sample behaviour: achievements and stats are
// kept in memory and can be read back; StoreStats only counts the calls. No store, no sign-in,
// no network.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly HashSet<string> achievements = new HashSet<string>();
        static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
        public static int storeCount;

        public static bool SetAchievement(string name)
        {
            achievements.Add(name);
            return true;
        }

        public static bool SetStat(string name, int data)
        {
            stats[name] = data;
            return true;
        }

        public static bool GetAchievement(string name, out bool achieved)
        {
            achieved = achievements.Contains(name);
            return true;
        }

        public static bool GetStat(string name, out int data) => stats.TryGetValue(name, out data);

        public static bool StoreStats()
        {
            storeCount++;
            return true;
        }

        /// <summary>Clears what was set, as a fresh account would have it.</summary>
        public static void ResetAll()
        {
            achievements.Clear();
            stats.Clear();
            storeCount = 0;
        }
    }

    public static class SteamAPI
    {
        public static int callbackRuns;
        public static void RunCallbacks() => callbackRuns++;
    }
}

/// <summary>Initialized is true while a SteamManager is alive and enabled.</summary>
public class SteamManager : MonoBehaviour
{
    static SteamManager instance;

    public static bool Initialized => instance != null && instance.isActiveAndEnabled;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
