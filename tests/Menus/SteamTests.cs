/*
 * Checks that SteamCk and TriggerAchOnEnter push the parry stat and achievements through
 * SteamUserStats when a SteamManager exists. Each handled flag is set to 2 whether or not anything
 * was granted, so nothing is granted late. Achieved prefixes the id with NECROSLAYER_ and is true
 * only when the lookup succeeds and the achievement is set.
 */
using Steamworks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class SteamTests
    {
        static bool Achieved(string id) => SteamUserStats.GetAchievement("NECROSLAYER_" + id, out bool done) && done;

        [Fact]
        public void ParriesDragonsTheHordeAndPlacesUnlockThroughSteam()
        {
            World.Reset();
            Engine.Create<SteamManager>("Steam");
            // The saved count of 9 is in place before SteamCk starts, so one more parry gives 10
            // in both the stat and the save.
            PlayerPrefs.SetInt("SaveParryCount", 9);
            Engine.Create<SteamCk>("SteamCk");
            var zone = Engine.Create<TriggerAchOnEnter>("OldRoadGate", null, z => z.OldRoad = 1);
            Engine.Step();

            SteamCk.Parry += 1;
            SteamCk.IceDragon = 1;
            NorthPlainsManager.EnemyCountHXL = 70;
            NorthPlainsManager.EnemyCountHXL2 = 2;
            World.Touch(zone, "OnTriggerStay");
            Engine.Step();
            Assert.True(SteamUserStats.GetStat("NECROSLAYER_PARRY", out int parries));
            Assert.Equal(10, parries);
            Assert.Equal(10, PlayerPrefs.GetInt("SaveParryCount"));
            Assert.True(Achieved("COMBATMASTERY") && Achieved("ICEDRAGON") && Achieved("UNDEADARMY") && Achieved("OLDROAD"));
            Assert.False(Achieved("FIREDRAGON"));
            // Handled flags move from 1 to 2, so they are not handled again.
            Assert.Equal((2, 2), (SteamCk.IceDragon, zone.OldRoad));

            // Loading scene 7 with a fresh SteamCk runs the Steam callbacks exactly once more over
            // two steps.
            int callbacks = SteamAPI.callbackRuns;
            Engine.RegisterScene(7, "NorthPlains", () => Engine.Create<SteamCk>("SteamCk"));
            Engine.LoadScene(7);
            Engine.Step(2);
            Assert.Equal(callbacks + 1, SteamAPI.callbackRuns);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void WithoutSteamTheFlagsAreSpentAndNothingIsGrantedLater()
        {
            World.Reset();
            Engine.Create<SteamCk>("SteamCk");
            var zone = Engine.Create<TriggerAchOnEnter>("Bridge", null, z => z.SnowSpires = 1);
            Engine.Step();
            SteamCk.Parry = 3;
            SteamCk.FireDragon = 1;
            World.Touch(zone, "OnTriggerStay");
            Engine.Step();
            // Without Steam the flags are still moved to 2, and no parry count is saved.
            Assert.Equal((2, 2), (SteamCk.FireDragon, zone.SnowSpires));
            Assert.False(PlayerPrefs.HasKey("SaveParryCount"));

            // Once Steam is present, the spent flags grant nothing and the parry stat stays unset.
            Engine.Create<SteamManager>("Steam");
            World.Touch(zone, "OnTriggerStay");
            Engine.Step();
            Assert.False(Achieved("FIREDRAGON") || Achieved("ICEBRIDGE"));
            Assert.False(SteamUserStats.GetStat("NECROSLAYER_PARRY", out _));

            // Counts past ten are no longer pushed.
            SteamCk.Parry = 11;
            // A parry count above ten sets no stat, unlocks nothing and triggers no store.
            Engine.Step();
            Assert.False(SteamUserStats.GetStat("NECROSLAYER_PARRY", out _) || Achieved("COMBATMASTERY"));
            Assert.Equal(0, SteamUserStats.storeCount);
            Assert.Empty(Engine.Errors);
        }
    }
}
