/*
 * Checks the scripts that take the player between scenes: an Action-button doorway, a walk-in
 * volume, portal entry and exit, and the portal room manager. Each test registers the destination
 * scene number under a name, usually with a builder callback that records the build. It then
 * drives the script with touches, Action presses and timed frames and checks which scene Engine
 * ends on. Arrival points are kept in static fields on the area managers, which the travel scripts
 * write before the load. While a load is pending the HUD is hidden and the look is off; in most
 * tests GlobalHealth.PlayerActive is also checked off.
 */
using EFPController;
using UnityEngine;
using Xunit;
using static Game.Tests.Areas;

namespace Game.Tests
{
    /// <summary>
    /// Same shared collection as the other game tests, so the static state is never changed by two
    /// tests at once.
    /// </summary>
    [Collection("Game")]
    public class ZoneTravelTests
    {
        [Fact]
        public void ActionInADoorwayLoadsTheNamedSceneAndWritesEveryArrival()
        {
            World.Reset();
            bool built = false;
            // Scene 7 is registered under the name the doorway's SetScene holds, so the load by
            // name shows up in built and in Engine.ActiveScene.
            Engine.RegisterScene(7, "Graveyard", () => built = true);
            World.Player();
            // These arrival values for other areas are stale, and the load is expected to reset
            // both to 0.
            TownManager.TownLocation = 4;
            CryptsManager.Location = 2;
            var zone = Build<IntoZone>(z =>
            {
                // World.Set fills the doorway's fields by name: the scene to load, the prompt
                // text, and the arrival number that ends up in GraveyardManager.
                World.Set(z, "SetScene", "Graveyard");
                World.Set(z, "ZoningMessage", "Enter the graveyard");
                World.Set(z, "GraveyardLocation", 3);
                z.PlayCanvas = new GameObject("HUD");
            });
            Engine.Step();

            // Action outside the doorway does nothing. The prompt shows only during a stay and
            // hides on exit, after which Action again does nothing.
            Engine.Press("Action");
            Assert.False(zone.LoaderUI.activeSelf);
            World.Touch(zone, "OnTriggerStay");
            Assert.True(zone.ExtraCross.activeSelf && zone.ActionDisplay.activeSelf);
            Assert.Equal("Enter the graveyard", zone.ActionText.text);
            World.Touch(zone, "OnTriggerExit");
            Assert.False(zone.ExtraCross.activeSelf || zone.ActionDisplay.activeSelf);
            Engine.Press("Action");
            Assert.False(zone.LoaderUI.activeSelf);

            World.Touch(zone, "OnTriggerStay");
            Engine.Press("Action");
            // A second press while the load is already under way does not restart it: LoadFx
            // counts one play.
            Engine.Press("Action");
            Assert.Equal(1, zone.LoadFx.playCount);
            Assert.True(zone.LoaderUI.activeSelf);
            Assert.False(zone.PlayCanvas.activeSelf || Look.enabled || GlobalHealth.PlayerActive);
            Assert.True(UpgradeMenu.SoulStoneActive);
            Assert.Equal(3, GraveyardManager.GraveyardLocation);
            Assert.Equal(0, TownManager.TownLocation);
            Assert.Equal(0, CryptsManager.Location);

            // The load takes frames: the scene is built within five steps.
            Engine.Step(5);
            Assert.True(built);
            Assert.Equal(7, Engine.ActiveScene);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void WalkingIntoAVolumeLoadsTheSceneAndAnOutpostWalkInArrivesAtTheGateNotTheTeleportPad()
        {
            World.Reset();
            AshlandOutpostManager outpost = null;
            // The outpost scene's builder places a fresh player and a manager with two arrival
            // markers, the gate at x 10 and the teleport pad at x 30, so the player's final x
            // shows which one was used.
            Engine.RegisterScene(23, "AshlandOutpost", () =>
            {
                World.Player();
                outpost = Build<AshlandOutpostManager>(m => { m.FromAshlands = Marker(10); m.FromTeleport = Marker(30); });
            });
            World.Player();
            AshlandOutpostManager.Location = 2; // an earlier trip by the teleport menu's pad
            var zone = Build<TravelIntoZone>(z =>
            {
                World.Set(z, "SetScene", "AshlandOutpost");
                // GraveyardLocation 2 and PortalPassageLocation 1 are the values the test later
                // finds in GraveyardManager and TwoWayManager once the walk-in starts.
                World.Set(z, "GraveyardLocation", 2);
                World.Set(z, "PortalPassageLocation", 1);
                z.EnterPortal = z.SoundPlay = true;
                z.PlayCanvas = new GameObject("HUD");
            });
            Engine.Step();

            // An Enemy stay starts no load, and two player stays start only one, with one LoadFx
            // play.
            World.Touch(zone, "OnTriggerStay", "Enemy");
            Assert.False(zone.LoaderUI.activeSelf);
            World.Touch(zone, "OnTriggerStay");
            World.Touch(zone, "OnTriggerStay");
            Assert.Equal(1, zone.LoadFx.playCount);
            Assert.True(zone.LoaderUI.activeSelf && PortalManager.InsidePortal);
            Assert.False(zone.PlayCanvas.activeSelf || Look.enabled || GlobalHealth.PlayerActive);
            Assert.Equal(2, GraveyardManager.GraveyardLocation);
            Assert.Equal(1, TwoWayManager.Location);

            // After six steps scene 23 is active and the player stands at the gate x 10, not at
            // the pad x 30 that the earlier Location pointed to, with look and player activity
            // back on.
            Engine.Step(6);
            Assert.Equal(23, Engine.ActiveScene);
            Assert.Equal(10, GameObject.FindGameObjectWithTag("PlayerMaster").transform.position.x);
            Assert.True(Look.enabled && GlobalHealth.PlayerActive);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void EnteringAPortalRecordsTheSourceAndLoadsARandomPortalRoomOnceTheBarIsFull()
        {
            World.Reset();
            int loaded = -1;
            // Scenes 32 to 40 each record their own number in loaded, so the test sees which one
            // was picked; n copies i because a C# for loop shares one variable across iterations,
            // and the closures would otherwise all see its final value.
            for (int i = 32; i <= 40; i++) { int n = i; Engine.RegisterScene(n, "Portal" + n, () => loaded = n); }
            World.Player();
            // A stale Location that entering the portal is expected to reset to 0.
            PortalManager.Location = 2;
            var portal = Build<TravelIntoPortal>(p => { World.Set(p, "AshlandsPortal", true); p.PlayCanvas = new GameObject("HUD"); });
            Engine.Step();

            World.Touch(portal, "OnTriggerStay");
            World.Touch(portal, "OnTriggerStay");
            Assert.Equal(1, portal.PortalEnterFx.playCount);
            Assert.True(portal.LoaderUI.activeSelf);
            // InsidePortal is still false right after the entry and turns on within half a second,
            // along with PortalEnterLocation 9 for the Ashlands source, while no scene has loaded
            // yet.
            Assert.False(portal.PlayCanvas.activeSelf || Look.enabled || PortalManager.InsidePortal);

            Engine.Run(0.5f);
            Assert.True(PortalManager.InsidePortal && AshlandsManager.PortalGateEntered);
            Assert.Equal(0, PortalManager.Location);
            Assert.Equal(9, PortalManager.PortalEnterLocation);
            Assert.Equal(-1, loaded);

            // After another second the progress bar is full at 1, and one of the portal scenes is
            // active.
            Engine.Run(1f);
            Assert.InRange(loaded, 32, 40);
            Assert.Equal(loaded, Engine.ActiveScene);
            Assert.Equal(1f, portal.progressSlider.value);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void LeavingThePortalRealmReturnsToTheRecordedArea()
        {
            World.Reset();
            bool built = false;
            Engine.RegisterScene(24, "Ashlands", () => built = true);
            World.Player();
            // The state left by an Ashlands portal entry: inside the realm with
            // PortalEnterLocation 9, which the exit turns into scene 24 with
            // AshlandsManager.Location 1.
            PortalManager.InsidePortal = true;
            PortalManager.PortalEnterLocation = 9;
            var exit = Build<TravelExitPortal>(p => p.PlayCanvas = new GameObject("HUD"));
            Engine.Step();

            World.Touch(exit, "OnTriggerStay");
            Assert.Equal(1, exit.PortalEnterFx.playCount);
            Assert.False(exit.PlayCanvas.activeSelf || Look.enabled);
            // Within 1.5 seconds the exit loads Ashlands and clears InsidePortal.
            Engine.Run(1.5f);
            Assert.True(built);
            Assert.Equal(24, Engine.ActiveScene);
            Assert.Equal(1, AshlandsManager.Location);
            Assert.False(PortalManager.InsidePortal);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PortalRoomPlacesThePlayerRollsChestsAndRewardsTheClear()
        {
            World.Reset(5);
            var player = World.Player();
            // The player starts frozen, as a zone loader leaves it, and the room's Start is
            // expected to give control back.
            Look.enabled = player.GetComponent<PlayerMovement>().enabled = false;
            // EnemyCount starts at a stale 7. After Start the test adds three kills and then reads
            // 4, not 10, so Start restarted the count, and ArmorEnable appears only after the
            // third kill.
            PortalManager.EnemyCount = 7;
            // Location 1 picks the FromPortal1 marker at x 12.
            PortalManager.Location = 1;
            // With the Dark Immortal defeated and the Bone Dragon killed, both bosses stay hidden
            // in the room.
            GlobalStats.DefeatedDI = true;
            BoneDragonAI.BoneDragonKill = true;
            var room = Build<PortalManager>(m =>
            {
                m.FromPortal1 = Marker(12);
                m.TotalEnemyCount = 3;
                m.EndPortalRoom = true;
                m.DarkImmortal = new GameObject("DI");
                m.BoneDragon = new GameObject("Dragon");
            });
            Engine.Step();

            Assert.True(room.TutorialPortal.activeSelf);
            Assert.Equal(1, PortalManager.DoTutorial);
            Assert.Equal(12, player.transform.position.x);
            Assert.True(Look.enabled && player.GetComponent<PlayerMovement>().enabled);
            Assert.Equal(10, PortalManager.PortalEnterLocation);
            Assert.False(room.DarkImmortal.activeSelf || room.BoneDragon.activeSelf);
            Assert.True(room.EndPathGroup.activeSelf);
            // Every chest roll is 1 or 2, seed 5 produces both values, and each RelicChest is
            // shown only when its own roll is 1.
            int[] rolls = { PortalManager.RelicChance1, PortalManager.RelicChance2, PortalManager.RelicChance3, PortalManager.RelicChance4, PortalManager.RelicChance5 };
            Assert.All(rolls, r => Assert.InRange(r, 1, 2));
            Assert.Contains(1, rolls);
            Assert.Contains(2, rolls);
            for (int i = 0; i < 5; i++) Assert.Equal(rolls[i] == 1, On(room, "RelicChest" + (i + 1)));

            PortalManager.EnemyCount += 2; // kills counted by the enemies' PortalKill
            Engine.Step();
            Assert.False(room.ArmorEnable.activeSelf);
            PortalManager.EnemyCount += 1;
            Engine.Step();
            Assert.True(room.ArmorEnable.activeSelf);
            Assert.Equal(4, PortalManager.EnemyCount);

            // Seven seconds later TutorialPortal, shown at Start together with DoTutorial 1, is
            // hidden again.
            Engine.Run(7f);
            Assert.False(room.TutorialPortal.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }
}
