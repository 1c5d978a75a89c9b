/*
 * Drives a teleport stone from its trigger through its menu. A stone flagged as one location reads
 * the static unlock flags to enable its buttons. Standing in the trigger and pressing Action opens
 * the menu and stops time, and a teleport button restarts time, deactivates the player and loads
 * the target scene. The second test covers the first visit, which lights and saves the stone once,
 * and checks that Action opens the menu only while the player is inside the trigger.
 */
using EFPController;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class TeleportMenuTests
    {
        [Fact]
        public void TheStoneOffersOwnedStonesAndTravelsToOne()
        {
            World.Reset();
            World.Player();
            bool built = false;
            Engine.RegisterScene(20, "NorthRoad", () => built = true);
            GlobalHealth.PlayerActive = true;
            // These flags are static, so Vag and For count as unlocked for every stone instance;
            // Ash stays locked, which is why its lock icon shows below.
            TeleportMenu.VagTeleportStone = TeleportMenu.ForTeleportStone = true;
            var stone = Engine.Create<TeleportMenu>("MaraStone", null, t =>
            {
                t.MarStoneCk = true;
                t.TCanvas = World.Hidden("TCanvas");
                t.LoaderUI = World.Hidden("LoaderUI");
            });
            Engine.Step();
            Assert.True(stone.VagButton.interactable && stone.ForButton.interactable && stone.AshLockIc.activeSelf);
            // This stone's own Mar button is not interactable either, so the menu offers only the
            // other stones that are owned.
            Assert.False(stone.MarButton.interactable || stone.AshButton.interactable || stone.VagLockIc.activeSelf);

            World.Touch(stone, "OnTriggerStay");
            Assert.Equal("Teleport Stone", stone.ActionDisplayText.text);
            Engine.Press("Action");
            Assert.True(UpgradeMenu.SoulStoneActive);
            Engine.Run(0.1f);
            Assert.True(stone.TCanvas.activeSelf);
            Assert.Equal(0f, Time.timeScale);

            // Mara is the stone in use and Ash is locked, so each call only plays the disabled
            // sound and the canvas stays open.
            stone.TelMara();
            stone.TelAsh();
            Assert.Equal(2, stone.UIDisabledSound.playCount);
            Assert.True(stone.TCanvas.activeSelf);

            stone.TelVar();
            Assert.Equal(1f, Time.timeScale);
            Assert.False(GlobalHealth.PlayerActive);
            Assert.True(stone.LoaderUI.activeSelf);
            // The scene change is not immediate; after five steps scene 20 has been built and the
            // north road location reads 6.
            Engine.Step(5);
            Assert.True(built);
            Assert.Equal(20, Engine.ActiveScene);
            Assert.Equal(6, NorthRoadManager.NorthRoadLocation);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FirstVisitLightsAndSavesTheStoneAndTheMenuOpensOnlyWhileInside()
        {
            World.Reset();
            World.Player();
            var stone = Engine.Create<TeleportMenu>("ForestStone", null, t => t.ForStoneCk = true);
            Engine.Step();
            Assert.True(stone.ForLockIc.activeSelf);

            // Touching twice shows the activation runs once: the activation sound count stays at 1
            // and the save key holds 1.
            World.Touch(stone, "OnTriggerStay");
            World.Touch(stone, "OnTriggerStay");
            Assert.True(TeleportMenu.ForTeleportStone);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveTeleStoneFor"));
            Assert.Equal(1, stone.StoneActivated.playCount);
            Assert.True(stone.ActiveStone.activeSelf);
            Assert.False(stone.InactiveStone.activeSelf || stone.ForLockIc.activeSelf);

            // After leaving the trigger the prompt hides and Action is ignored, so SoulStoneActive
            // stays false.
            World.Touch(stone, "OnTriggerExit");
            Assert.False(stone.ActionDisplay.activeSelf);
            Engine.Press("Action");
            Assert.False(UpgradeMenu.SoulStoneActive);

            World.Touch(stone, "OnTriggerStay");
            Engine.Press("Action");
            Engine.Run(0.1f);
            // Closing takes effect after a short wait; by 0.06 s the canvas, time scale and camera
            // look are all back.
            stone.ExitTButton();
            Engine.Run(0.06f);
            Assert.False(UpgradeMenu.SoulStoneActive || stone.TCanvas.activeSelf);
            Assert.True(stone.PlayCanvas.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(GameObject.FindGameObjectWithTag("CameraRoot").GetComponent<SmoothLook>().enabled);
            Engine.Press("Action");
            Assert.True(UpgradeMenu.SoulStoneActive);
            Assert.Empty(Engine.Errors);
        }
    }
}
