/*
 * Covers small scene helpers: the cursor lock, the checker that adds an event system only when the
 * scene has none, the alpha click mask on a button image, the fall trap that reloads its scene,
 * and the Stormhold door. The door loads scene 4 only once the player is close enough and presses
 * Action. The mask test also captures standard error to check how a missing texture is reported.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class UtilityTests
    {
        [Fact]
        public void CursorLockHidesAndLocksTheCursor()
        {
            World.Reset();
            Engine.Create<CursorLock>("CursorLock");
            Engine.Step();
            Assert.False(Cursor.visible);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        }

        [Fact]
        public void EventSystemCheckerAddsAnEventSystemOnlyWhereThereIsNone()
        {
            World.Reset();
            Engine.Create<EventSystemChecker>("Checker");
            // No step runs before this lookup, so the checker's work is already done once it is
            // created.
            var added = UnityEngine.Object.FindObjectOfType<StandaloneInputModule>();
            Assert.True(added.forceModuleActive);
            Assert.Equal("EventSystem", added.gameObject.name);
            Assert.NotNull(added.GetComponent<EventSystem>());

            // In the second case an EventSystem already exists, and the checker must add no input
            // module of its own.
            World.Reset();
            new GameObject("SceneEvents").AddComponent<EventSystem>();
            Engine.Create<EventSystemChecker>("Checker");
            Assert.Null(UnityEngine.Object.FindObjectOfType<StandaloneInputModule>());
        }

        [Fact]
        public void AlphaMaskTakesClicksOnOpaquePixelsAndReportsAMissingTexture()
        {
            World.Reset();
            // A 4x4 texture, opaque only in its top-right quarter, on a 200x100 rect at (300, 200).
            var pixels = new Color32[16];
            foreach (int i in new[] { 10, 11, 14, 15 }) pixels[i].a = 255;
            var mask = Engine.Create<AlphaButtonClickMask>("Button", null, m =>
            {
                Image image = m.gameObject.AddComponent<Image>();
                image.sprite.texture = new Texture2D { width = 4, height = 4 };
                image.sprite.texture.SetPixels32(pixels);
                image.sprite.rect = new Rect(0, 0, 4, 4);
                image.rectTransform.rect = new Rect(-100, -50, 200, 100);
                image.rectTransform.position = new Vector3(300, 200, 0);
            });
            Engine.Step();
            // Worked case: the rect spans x 200 to 400 and y 150 to 250, so (350, 225) lands at
            // 0.75, 0.75 of the image, which is pixel column 3, row 3, index 15, an opaque one.
            Assert.True(mask.IsRaycastLocationValid(new Vector2(350, 225), null));
            // (350, 175) lands at 0.75, 0.25, which is column 3, row 1, index 7, a transparent
            // pixel, so the click is refused.
            Assert.False(mask.IsRaycastLocationValid(new Vector2(350, 175), null));

            // Standard error is captured for the null texture case and restored in the finally
            // block, so a failing step cannot leave later tests writing into this log.
            var log = new StringWriter();
            TextWriter stderr = Console.Error;
            Console.SetError(log);
            try
            {
                Engine.Create<AlphaButtonClickMask>("Blank", null, m => m.gameObject.AddComponent<Image>().sprite.texture = null);
                Engine.Step();
            }
            finally { Console.SetError(stderr); }
            // The expected text is matched exactly as the mask writes it; Engine.Errors staying
            // empty shows the missing texture is only logged, not raised.
            Assert.Contains("readbale Texture2D", log.ToString());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void Scene1CatchReloadsItsSceneWhenThePlayerFallsIn()
        {
            World.Reset();
            int builds = 0;
            Scene1Catch trap = null;
            // Each build of scene 12 makes a new trap and counts it, so builds shows whether the
            // scene was reloaded.
            Engine.RegisterScene(12, "Tempest", () => { builds++; trap = Engine.Create<Scene1Catch>("Catch"); });
            Engine.LoadScene(12);
            Engine.Step();
            GlobalHealth.PlayerActive = true;

            // A collider tagged Enemy falling in must not reload the scene; the untagged touch
            // below stands for the player.
            World.Touch(trap, "OnTriggerEnter", "Enemy");
            Engine.Step();
            Assert.Equal(1, builds);
            World.Touch(trap, "OnTriggerEnter");
            Assert.False(GlobalHealth.PlayerActive);
            Engine.Step();
            Assert.Equal((2, 12), (builds, Engine.ActiveScene));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheStormholdDoorLoadsSceneFourOnlyWithinReach()
        {
            World.Reset();
            GameObject player = World.Player(new Vector3(0, 0, 5));
            var door = Engine.Create<RestartSceneTrigger>("Door", null, d => { d.ThePlayer = player; d.FadeOut = World.Hidden("FadeOut"); d.LoadingText = World.Hidden("Loading"); });
            CharacterConfig.ChangeCharacter = true;
            Engine.Step();

            // Action is pressed while the player is 5 units away, so the door shows no prompt and
            // does nothing.
            Engine.Press("Action");
            door.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
            Assert.False(door.ActionDisplay.activeSelf);

            // At 1.5 units the player is within reach; the prompt appears, but the door sound
            // waits for Action.
            player.transform.position = new Vector3(0, 0, 1.5f);
            Engine.Step();
            door.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
            Assert.Equal("Enter Stormhold", door.ActionText.text);
            Assert.True(door.ActionDisplay.activeSelf);
            Assert.Equal(0, door.DoorSound.playCount);

            Engine.Press("Action");
            door.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
            Assert.True(door.FadeOut.activeSelf && door.LoadingText.activeSelf);
            Assert.Equal(1, door.DoorSound.playCount);
            // Entering clears ChangeCharacter, and scene 4 is active after the next step.
            Assert.False(CharacterConfig.ChangeCharacter);
            Engine.Step();
            Assert.Equal(4, Engine.ActiveScene);
            Assert.Empty(Engine.Errors);
        }
    }
}
