using UnityEngine;

namespace Game.Tests
{
    static class Objects
    {
        /// <summary>A scene object that starts hidden, for references whose showing a test reads.</summary>
        public static GameObject Hidden(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }
    }
}
