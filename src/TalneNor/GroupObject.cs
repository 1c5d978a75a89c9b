/*
 * Plain serializable record grouping an object with its parent, instance, renderers and variable.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace TalneNor
{
    [Serializable]
    public class GroupObject
    {
        /// <summary>
        /// FormerlySerializedAs lets data saved under the old field name load here.
        /// </summary>
        [FormerlySerializedAs("prefab")] public GameObject objectToHandle;

        public Transform parentTransform;
        public GameObject inGameObject;

        public MeshRenderer meshRenderer;
        public SkinnedMeshRenderer skinnedMeshRenderer;

        public bool render = true;

        public bool isPrefab;

        public PrefabObjectVariable variable;
    }
}
