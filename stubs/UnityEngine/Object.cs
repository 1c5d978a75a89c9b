// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, ScriptableObject, Transform). It draws nothing; it keeps objects,
// their components and the life-cycle calls that the engine makes, so that the game's scripts run
// outside the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            Engine.QueueDestroy(obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.all.ToList())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (c is T t && !(c is Behaviour b && !b.enabled)) return t;
            }
            return null;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = source.Clone(position, rotation);
            if (original is GameObject) return copy as T;
            return copy.components[source.components.IndexOf(original as Component)] as T;
        }

        internal virtual void DestroyNow() { destroyed = true; }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        /// <summary>Set by Engine.Wire: a blank stand-in for a scene object, which answers
        /// GetComponent for any engine component by adding it, as the scene's object had it.</summary>
        public bool placeholder;
        bool active = true;

        public string tag = "Untagged";

        public GameObject() : this("GameObject") { }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            AddComponentInternal(typeof(Transform));
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed;

        public T AddComponent<T>() where T : Component => (T)AddComponentInternal(typeof(T));

        public Component AddComponent(Type type) => AddComponentInternal(type);

        internal Component AddComponentInternal(Type type)
        {
            // An abstract type is swapped for the first concrete subclass found in its own
            // assembly, unlike Unity, which refuses to add an abstract component; with no such
            // subclass, First throws InvalidOperationException.
            if (type.IsAbstract) type = type.Assembly.GetTypes().First(t => type.IsAssignableFrom(t) && !t.IsAbstract);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (activeInHierarchy) c.Activate();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            if (placeholder && typeof(Component).IsAssignableFrom(typeof(T)) && typeof(T).Assembly == typeof(Object).Assembly)
                return (T)(object)AddComponentInternal(typeof(T));
            return default;
        }

        /// <summary>
        /// Only this object's own components are searched, since objects here have no children;
        /// Unity's GetComponentsInChildren also searches the object's active descendants.
        /// </summary>
        public T[] GetComponentsInChildren<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            active = value;
            foreach (Component c in components.ToList())
            {
                if (value) c.Activate();
                else c.Deactivate();
            }
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws a
        /// UnityException; the tag field likewise takes any string, where Unity throws on setting
        /// an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToList())
            {
                if (c.destroyed) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                if (m == null) continue;
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
                received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                throw new MissingMethodException(name, methodName);
        }

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, placeholder = placeholder, active = false };
            copy.components.Clear();
            var map = new Dictionary<object, object> { [this] = copy };
            foreach (Component c in components)
            {
                if (c.destroyed) continue;
                Component d = c.Copy();
                d.gameObject = copy;
                copy.components.Add(d);
                map[c] = d;
            }
            foreach (Component d in copy.components)
                foreach (FieldInfo f in Engine.Fields(d.GetType()))
                    if (f.GetValue(d) is object v && map.TryGetValue(v, out object mapped)) f.SetValue(d, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (active) copy.SetActive(true);
            return copy;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (active) SetActive(false);
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);

        internal virtual void Activate() { }
        internal virtual void Deactivate() { }

        internal virtual Component Copy()
        {
            var c = (Component)MemberwiseClone();
            c.destroyed = false;
            return c;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            destroyed = true;
            if (gameObject.activeInHierarchy) Deactivate();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!gameObject.activeInHierarchy || !awoken) return;
                Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;

        internal override void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
            }
            if (isEnabled && gameObject.activeInHierarchy) Engine.Call(this, "OnEnable");
        }

        internal override void Deactivate()
        {
            if (isEnabled && awoken) Engine.Call(this, "OnDisable");
        }

        internal override Component Copy()
        {
            var b = (Behaviour)base.Copy();
            b.awoken = false;
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        /// <summary>Starts the named coroutine method of this script; StopCoroutine(name) stops it.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine co = StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null));
            co.methodName = methodName;
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.done = true;
            coroutines.Clear();
        }

        /// <summary>Stops the coroutine running this very enumerator; a fresh one matches nothing.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.Where(c => c.root == routine).ToList()) StopCoroutine(c);
        }

        /// <summary>Stops the coroutines started by this method name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName).ToList()) StopCoroutine(c);
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.done = true;
            coroutines.Remove(routine);
        }

        internal override void Deactivate()
        {
            base.Deactivate();
            if (!gameObject.activeInHierarchy || destroyed) StopAllCoroutines();
        }

        internal override Component Copy()
        {
            var m = (MonoBehaviour)base.Copy();
            m.started = false;
            m.coroutines = new List<Coroutine>();
            return m;
        }
    }

    public class ScriptableObject : Object { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Matrix4x4 localToWorldMatrix => new Matrix4x4(position, rotation, localScale);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
