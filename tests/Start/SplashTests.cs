/*
 * Checks the splash loading bar. After Step(5), scene 0 is still active and the slider sits
 * between 0.05 and 0.9. After Run(2f), the menu builder has run, scene 1 is active and the slider
 * reads exactly 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class SplashTests
    {
        [Fact]
        public void SplashFillsTheSliderAndLoadsTheMainMenu()
        {
            World.Reset();
            bool menuBuilt = false;
            Slider slider = null;
            // The builder captures the slider so the test can still read it after the scene
            // switch.
            Engine.RegisterScene(0, "Splash", () => slider = Engine.Create<SplashToMenu>("Splash").progressSlider);
            Engine.RegisterScene(1, "MainMenu", () => menuBuilt = true);
            Engine.LoadScene(0);

            Engine.Step(5);
            Assert.Equal(0, SceneManagerIndex());
            Assert.InRange(slider.value, 0.05f, 0.9f);

            Engine.Run(2f);
            Assert.True(menuBuilt);
            Assert.Equal(1, SceneManagerIndex());
            Assert.Equal(1f, slider.value);
            Assert.Empty(Engine.Errors);
        }

        static int SceneManagerIndex() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
    }
}
