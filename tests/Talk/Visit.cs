using System;
using Steamworks;
using TMPro;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>The player's part at a talker, door or pickup: walking into and out of its trigger
    /// (tag PlayerArea) and pressing the Action input.</summary>
    static class Visit
    {
        public static T Make<T>(Action<T> setup = null) where T : Component => Engine.Create(typeof(T).Name, null, setup);

        public static void Enter(Component c) =>
            c.SendMessage("OnTriggerStay", World.Toucher("PlayerArea"), SendMessageOptions.DontRequireReceiver);

        public static void Leave(Component c) =>
            c.SendMessage("OnTriggerExit", World.Toucher("PlayerArea"), SendMessageOptions.DontRequireReceiver);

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
