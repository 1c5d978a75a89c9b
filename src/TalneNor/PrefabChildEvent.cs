/*
 * Serializable UnityEvent carrying one string argument, so it shows in the Inspector.
 */
using System;
using UnityEngine.Events;

namespace TalneNor
{
    [Serializable]
    public class PrefabChildEvent : UnityEvent<string> {}
}
