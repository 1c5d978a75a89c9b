// The start: plays the engine's part for the game's scripts. It registers the scenes the menu
// jobs reach (0 splash, 1 main menu, 4 hero selection) with the objects their scripts need,
// creates the SteamManager, loads scene 0, steps frames, and clicks the button handlers named on
// the command line in order, printing the active scene and the player's state after each.
using System;
using System.Linq;
using EFPController;
using UnityEngine;

static class Program
{
    static MonoBehaviour[] buttons = new MonoBehaviour[0];

    static int Main(string[] args)
    {
        Engine.Reset(Environment.GetEnvironmentVariable("GAME_PREFS") ?? "game.prefs");
        Engine.RegisterScene(0, "SplashToMenu", () => buttons = new MonoBehaviour[] { Engine.Create<SplashToMenu>("Splash") });
        Engine.RegisterScene(1, "MainMenu", () =>
        {
            Player();
            buttons = new MonoBehaviour[] { Engine.Create<MainMenuFunction>("MainMenu") };
        });
        Engine.RegisterScene(4, "CharacterSelect", () =>
        {
            Player();
            Engine.Create<SOFTSAVE>("SOFTSAVE");
            buttons = new MonoBehaviour[] { Engine.Create<CharacterSelect>("CharacterSelect") };
        });
        Engine.Create<SteamManager>("SteamManager");
        Engine.LoadScene(0);
        Engine.Run(3f);
        Print("start");
        foreach (string button in args)
        {
            MonoBehaviour owner = buttons.FirstOrDefault(b => b.GetType().GetMethod(button) != null);
            if (owner == null)
            {
                Console.Error.WriteLine($"no button {button} in scene {Engine.ActiveScene}");
                return 1;
            }
            owner.GetType().GetMethod(button).Invoke(owner, null);
            Engine.Run(3f);
            Print(button);
        }
        Engine.Shutdown();
        return Engine.Errors.Count == 0 ? 0 : 2;
    }

    /// <summary>The player as each scene holds it: tagged PlayerMaster, with its weapon and
    /// movement scripts off until a hero is chosen, and the camera root with its mouse look.</summary>
    static void Player()
    {
        var player = new GameObject("Player") { tag = "PlayerMaster" };
        player.SetActive(false);
        Engine.Wire(player.AddComponent<WeaponSwap>());
        player.GetComponent<WeaponSwap>().enabled = false;
        player.AddComponent<PlayerMovement>().enabled = false;
        player.SetActive(true);
        new GameObject("CameraRoot") { tag = "CameraRoot" }.AddComponent<SmoothLook>();
    }

    static void Print(string step) =>
        Console.WriteLine($"{step}: scene {Engine.ActiveScene}; hero {CharacterConfig.CharacterInPlay}, " +
            $"health {GlobalHealth.CurrentHealth}/{GlobalHealth.MaxHealth}, souls {GlobalInventory.Souls}, " +
            $"difficulty {GlobalStats.DifficultyLvl}");
}
