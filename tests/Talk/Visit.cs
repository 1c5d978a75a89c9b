using System;
using EFPController;
using Steamworks;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The player's part at a talker, door or pickup: walking into and out of its trigger
    /// (tag PlayerArea) and pressing the Action input.</summary>
    static class Visit
    {
        public static T Make<T>(Action<T> setup = null) where T : Component => Engine.Create(typeof(T).Name, null, setup);

        /// <summary>A menu talker as its scene holds it: the player and its camera exist before
        /// the talker's Start looks them up.</summary>
        public static T Menu<T>(Action<T> setup = null) where T : Component
        {
            World.Player();
            T c = Make(setup);
            Engine.Step();
            return c;
        }

        /// <summary>Scene objects that start hidden.</summary>
        public static void Hide(Component c, params string[] fields)
        {
            foreach (string f in fields) Get<GameObject>(c, f).SetActive(false);
        }

        /// <summary>Whether a menu talk holds the player (cursor freed, look and movement off),
        /// checking that every part of it agrees.</summary>
        public static bool Held()
        {
            bool held = !GameObject.FindGameObjectWithTag("PlayerMaster").GetComponent<PlayerMovement>().enabled;
            Assert.Equal(held, !GameObject.FindGameObjectWithTag("CameraRoot").GetComponent<SmoothLook>().enabled);
            Assert.Equal(held, Cursor.visible);
            Assert.Equal(held ? CursorLockMode.None : CursorLockMode.Locked, Cursor.lockState);
            Assert.Equal(held, UpgradeMenu.SoulStoneActive);
            return held;
        }

        public static void Enter(Component c) => World.Touch(c, "OnTriggerStay");

        public static void Leave(Component c) => World.Touch(c, "OnTriggerExit");

        public static void Press()
        {
            Engine.Press("Action");
            Engine.Step();
        }

        /// <summary>Walks in, presses Action, and returns the line shown.</summary>
        public static string Talk(Component c)
        {
            Enter(c);
            Press();
            return Text(c, "DialogueText");
        }

        /// <summary>Waits out the talk, then walks away.</summary>
        public static void Finish(Component c, float seconds)
        {
            Engine.Run(seconds);
            Leave(c);
        }

        public static T Get<T>(Component c, string field) => (T)c.GetType().GetField(field).GetValue(c);
        public static string Text(Component c, string field) => Get<TMP_Text>(c, field).text;
        public static bool Shown(Component c, string field) => Get<GameObject>(c, field).activeSelf;
        public static Animator Model(Component c) => Get<GameObject>(c, "TheCharacterModel").GetComponent<Animator>();
        public static Animation Anim(Component c, string field) => Get<GameObject>(c, field).GetComponent<Animation>();

        public static bool Achieved(string id)
        {
            SteamUserStats.GetAchievement("NECROSLAYER_" + id, out bool done);
            return done;
        }
    }
}
