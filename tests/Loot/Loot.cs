using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>Stands in for a dropped prefab's own script: every live copy of the prefab is listed.</summary>
    public class Spawned : MonoBehaviour
    {
        public static readonly List<Spawned> All = new List<Spawned>();
        void Awake() => All.Add(this);
    }

    static class Loot
    {
        /// <summary>The player's area collider touching the trigger: Stay by default, or Enter/Exit.</summary>
        public static void Touch(Component trigger, string callback = "OnTriggerStay") =>
            trigger.SendMessage(callback, World.Toucher("PlayerArea"), SendMessageOptions.DontRequireReceiver);

        /// <summary>A prefab the scene references: an object whose copies are counted by Copies.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.AddComponent<Spawned>();
            return go;
        }

        public static List<GameObject> Copies(GameObject prefab) =>
            Spawned.All.Where(s => s && s.gameObject.name == prefab.name + "(Clone)").Select(s => s.gameObject).ToList();

        /// <summary>Scene objects that start switched off (chests, markers, models the script turns on).</summary>
        public static GameObject Off(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        /// <summary>Sets a serialized field as the Inspector would.</summary>
        public static void Set(object c, string field, object value) =>
            c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, value);

        public static T Get<T>(object c, string field) =>
            (T)c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c);

        /// <summary>Assigns a switched-off object to every listed GameObject field, and returns them by field name.</summary>
        public static Dictionary<string, GameObject> OffFields(object c, params string[] fields) =>
            fields.ToDictionary(f => f, f => { var go = Off(f); Set(c, f, go); return go; });
    }
}
