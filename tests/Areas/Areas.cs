using System;
using System.Linq;
using System.Reflection;
using EFPController;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>Builds area scripts as a scene holds them and reads back what they switched.</summary>
    static class Areas
    {
        /// <summary>The script on a new object; the references setup leaves are blank objects,
        /// and the GameObjects among them start inactive, as a scene keeps what a manager shows.</summary>
        public static T Build<T>(Action<T> setup = null) where T : Component =>
            Engine.Create<T>(typeof(T).Name, null, c =>
            {
                setup?.Invoke(c);
                Engine.Wire(c);
                foreach (FieldInfo f in c.GetType().GetFields())
                    if (f.GetValue(c) is GameObject g && g.placeholder) g.SetActive(false);
            });

        /// <summary>Loads an area scene that holds the player, frozen as the zone loaders leave
        /// it, and the manager; one frame runs the manager's Start.</summary>
        public static T Visit<T>(Action<T> setup = null) where T : Component
        {
            T manager = null;
            Engine.RegisterScene(50, typeof(T).Name, () =>
            {
                World.Player(new Vector3(-1, 0, 0)).GetComponent<PlayerMovement>().enabled = false;
                Look.enabled = false;
                manager = Build(setup);
            });
            Engine.LoadScene(50);
            Engine.Step();
            return manager;
        }

        public static GameObject Player => GameObject.FindGameObjectWithTag("PlayerMaster");
        public static SmoothLook Look => GameObject.FindGameObjectWithTag("CameraRoot").GetComponent<SmoothLook>();
        public static bool InControl => Player.GetComponent<PlayerMovement>().enabled && Look.enabled;

        public static GameObject Get(Component c, string field) =>
            (GameObject)c.GetType().GetField(field).GetValue(c);

        public static bool On(Component c, string field) => Get(c, field).activeSelf;

        /// <summary>The numbers n in from..to whose object prefix+n is shown.</summary>
        public static int[] Shown(Component c, string prefix, int from, int to) =>
            Enumerable.Range(from, to - from + 1).Where(n => On(c, prefix + n)).ToArray();

        public static int[] Range(int from, int to) => Enumerable.Range(from, to - from + 1).ToArray();

        /// <summary>A marker at a position and yaw, as an arrival point.</summary>
        public static Transform Marker(float x, float yaw = 0)
        {
            var t = new GameObject("From").transform;
            t.position = new Vector3(x, 0, 0);
            t.eulerAngles = new Vector3(0, yaw, 0);
            return t;
        }

        /// <summary>A prefab: an object with a tag of its own, away from where copies go.</summary>
        public static GameObject Prefab(string tag)
        {
            var go = new GameObject(tag) { tag = tag };
            go.transform.position = new Vector3(1000, 0, 0);
            return go;
        }

        /// <summary>How many copies of the prefab were made at x; counting switches them off.</summary>
        public static int Copies(GameObject prefab, float x)
        {
            prefab.SetActive(false);
            int n = 0;
            for (GameObject g; (g = GameObject.FindGameObjectWithTag(prefab.tag)) != null; n++)
            {
                Xunit.Assert.Equal(x, g.transform.position.x);
                g.SetActive(false);
            }
            return n;
        }
    }
}
