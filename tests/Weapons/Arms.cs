using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

namespace Game.Tests
{
    /// <summary>What the weapon tests build the way a scene or a prefab would have it.</summary>
    static class Arms
    {
        /// <summary>A prefab with a Rigidbody, kept out of play unless active is asked for.</summary>
        public static GameObject Prefab(string name, string tag = "Untagged", bool active = false)
        {
            var go = new GameObject(name) { tag = tag };
            go.AddComponent<Rigidbody>();
            go.AddComponent<BoxCollider>();
            go.SetActive(active);
            return go;
        }

        /// <summary>A weapon script held by the hero in that slot, at the origin facing +z.</summary>
        public static T Arm<T>(int hero, int slot, Action<T> setup = null) where T : Component
        {
            CharacterConfig.CharacterInPlay = hero;
            WeaponSwap.WeaponEquip = slot;
            return Engine.Create<T>(typeof(T).Name, null, setup);
        }

        /// <summary>A skeleton warrior whose body starts at distance z - 0.5 in front of the origin.</summary>
        public static SkeletonWarriorAI Skeleton(float z)
        {
            var dest = new GameObject("Far");
            dest.transform.position = new Vector3(0, 0, 1000);
            return Engine.Create<SkeletonWarriorAI>("Skeleton", "Enemy", s =>
            {
                s.transform.position = new Vector3(0, 0, z);
                s.gameObject.AddComponent<NavMeshAgent>();
                s.gameObject.AddComponent<CapsuleCollider>();
                s.TheDest = dest;
            });
        }

        public static bool On(GameObject go) => go.activeSelf;
        public static Animation Anim(GameObject go) => go.GetComponent<Animation>();
    }
}
