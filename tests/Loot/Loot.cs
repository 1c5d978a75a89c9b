using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game.Tests
{
    static class Loot
    {
        /// <summary>Assigns a switched-off object to every listed GameObject field, and returns them by field name.</summary>
        public static Dictionary<string, GameObject> OffFields(object c, params string[] fields) =>
            fields.ToDictionary(f => f, f => { var go = World.Hidden(f); World.Set(c, f, go); return go; });
    }
}
