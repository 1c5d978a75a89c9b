// Stand-in for Unity's Input System package (UnityEngine.InputSystem): named actions grouped in
// maps, which fire performed and canceled when the host presses and releases them
// (Engine.Press, Engine.Release), and only while the action and its map are enabled.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public sealed class InputActionMap
    {
        public readonly string name;
        internal readonly List<InputAction> actions = new List<InputAction>();
        public bool enabled { get; private set; }

        public InputActionMap(string name) { this.name = name; }

        public InputAction AddAction(string actionName)
        {
            var a = new InputAction(actionName, this);
            actions.Add(a);
            return a;
        }

        public void Enable()
        {
            enabled = true;
            foreach (InputAction a in actions) a.Enable();
        }

        public void Disable()
        {
            enabled = false;
            foreach (InputAction a in actions) a.Disable();
        }
    }

    public sealed class InputAction
    {
        internal static readonly List<InputAction> live = new List<InputAction>();
        readonly InputActionMap map;
        public readonly string name;
        public bool enabled { get; private set; }

        public struct CallbackContext { }

        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        internal InputAction(string name, InputActionMap map)
        {
            this.name = name;
            this.map = map;
            live.Add(this);
        }

        public void Enable() => enabled = true;
        public void Disable() => enabled = false;

        internal void Fire(bool press)
        {
            if (!enabled || !map.enabled) return;
            Engine.Guard(() => (press ? performed : canceled)?.Invoke(default));
        }
    }
}
