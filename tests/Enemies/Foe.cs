using System;
using UnityEngine;
using UnityEngine.AI;

namespace Game.Tests
{
    /// <summary>Places enemies as a scene holds them and plays the engine's physics part.</summary>
    static class Foe
    {
        /// <summary>An enemy with its own agent and capsule, aimed at the player (TheDest).</summary>
        public static T Spawn<T>(GameObject player, Vector3 at, Action<T> setup = null) where T : Component =>
            Engine.Create<T>(typeof(T).Name, "Enemy", e =>
            {
                e.transform.position = at;
                e.gameObject.AddComponent<NavMeshAgent>();
                e.gameObject.AddComponent<CapsuleCollider>();
                typeof(T).GetField("TheDest")?.SetValue(e, player);
                setup?.Invoke(e);
            });

        public static void Bash(Component target, int damage) =>
            target.SendMessage("BashEnemy", damage, SendMessageOptions.DontRequireReceiver);

        /// <summary>Steps frames, calling eachFrame first, until seen is true (then true) or the time is up.</summary>
        public static bool Watch(float seconds, Func<bool> seen, Action eachFrame = null)
        {
            for (int i = 0; i < (int)Math.Ceiling(seconds / Engine.FrameTime - 1e-4); i++)
            {
                eachFrame?.Invoke();
                Engine.Step();
                if (seen()) return true;
            }
            return false;
        }

        /// <summary>The player's attack area staying in the enemy's trigger, as physics reports it each frame.</summary>
        public static Action InArea(Component enemy, string tag = "PlayerArea")
        {
            var area = World.Toucher(tag);
            return () => enemy.SendMessage("OnTriggerStay", area, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>A hit box as the scene holds it: its BoxCollider starts off.</summary>
        public static GameObject Box()
        {
            var box = new GameObject("SwingBox");
            box.AddComponent<BoxCollider>().enabled = false;
            return box;
        }

        /// <summary>A projectile prefab whose copies are counted in Copies.made.</summary>
        public static GameObject Prefab()
        {
            var p = new GameObject("Prefab");
            p.AddComponent<Rigidbody>();
            p.AddComponent<Copies>();
            Copies.made = 0;
            return p;
        }

        public static bool Open(GameObject box) => box.GetComponent<BoxCollider>().enabled;
    }

    class Copies : MonoBehaviour
    {
        public static int made;
        void Awake() => made++;
    }
}
