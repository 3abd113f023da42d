// Stand-in for the Unity engine, the game's host (not rebuilt): only the members the game's scripts
// call, with Unity's component lifecycle. Host.Step runs one frame of the loop for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Only this conversion treats a destroyed object as false. The stub defines no ==
        /// operator, so comparing a destroyed object with null by reference gives false, while
        /// Unity's overloaded == treats it as null.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>
        /// Takes effect at once, whereas Unity finishes destruction after the current frame's
        /// updates; OnDestroy is never called here, though Unity calls it.
        /// </summary>
        public static void Destroy(Object o)
        {
            var go = o as GameObject;
            if (go != null)
            {
                go.SetActive(false);
                go.transform.parent = null;
                foreach (var c in go.GetComponentsInChildren<Component>(true))
                {
                    c.destroyed = c.gameObject.destroyed = true;
                    MonoBehaviour.all.Remove(c as MonoBehaviour);
                }
            }
            var component = o as Component;
            if (component != null)
            {
                var behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    behaviour.SetRunning(false);
                    MonoBehaviour.all.Remove(behaviour);
                }
                component.gameObject.components.Remove(component);
            }
            o.destroyed = true;
        }

        /// <summary>The running behaviours of this type, as Unity finds the active objects of a scene.</summary>
        public static T[] FindObjectsOfType<T>() where T : MonoBehaviour
        {
            return MonoBehaviour.all.Where(b => b.running).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            // The transform is not put in the components list, so GetComponent<Transform>() gives
            // null in this stub, while Unity returns the transform.
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                MonoBehaviour.all.Add(behaviour);
                if (activeInHierarchy) behaviour.SetRunning(true);
            }
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        /// <summary>Awake (once), OnEnable and OnDisable follow the object's activity in the hierarchy.</summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            var affected = GetComponentsInChildren<MonoBehaviour>(false);
            activeSelf = value;
            if (value) affected = GetComponentsInChildren<MonoBehaviour>(false);
            foreach (var behaviour in affected) behaviour.SetRunning(value);
        }

        /// <summary>Calls the method of that name on every script of this object, as the host delivers
        /// NGUI's OnClick or a physics contact.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().Where(b => b.running).ToArray())
            {
                behaviour.Call(methodName, value == null ? new object[0] : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return _parent; }
            // Moves the child without changing its localPosition, whereas Unity's parent setter
            // keeps the world position and so adjusts the local one.
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class MonoBehaviour : Component
    {
        internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();
        private bool _awoken;
        internal bool started;
        internal bool running;

        internal void SetRunning(bool on)
        {
            if (on && !_awoken)
            {
                _awoken = true;
                Call("Awake");
            }
            if (on != running && !destroyed)
            {
                running = on;
                Call(on ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>Unity calls a script's message methods by name, whatever their access.</summary>
        internal void Call(string methodName, params object[] args)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, args.Select(a => a.GetType()).ToArray(), null);
                if (method != null)
                {
                    // An exception thrown in a script method reaches the caller, so it stops the
                    // frame or the test, whereas Unity logs it and goes on.
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }

    public static class Host
    {
        /// <summary>One frame: Start for scripts that have not started, then Update and LateUpdate.</summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = MonoBehaviour.all.Where(b => b.running).ToArray();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var method in new[] { "Update", "LateUpdate" })
            {
                foreach (var b in behaviours.Where(b => b.running)) b.Call(method);
            }
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one { get { return new Vector2(1f, 1f); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
    }

    public static class Mathf
    {
        public static float Max(float a, float b) { return Math.Max(a, b); }
    }

    public class Texture : Object { }

    public class Shader : Object
    {
        public static int globalMaximumLOD = int.MaxValue;
        /// <summary>
        /// Always returns a new shader, even for a name no shader has, while Unity returns null
        /// then.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public void SetFloat(string property, float value) { _floats[property] = value; }
        public float GetFloat(string property) { float value; return _floats.TryGetValue(property, out value) ? value : 0f; }
    }

    public class Renderer : Component
    {
        public Material[] materials = new Material[0];
    }

    public class Rigidbody : Component
    {
        public float drag, angularDrag;
    }

    public class Collision { }

    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    public static class Time
    {
        public static float deltaTime, time, fixedDeltaTime = 0.02f;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
        public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }

    public static class QualitySettings
    {
        /// <summary>The quality levels of the project's settings.</summary>
        public static readonly string[] names = { "AndroidLow", "AndroidMedium", "AndroidHigh", "AndroidHigh_NoVr", "iPhone5", "iPad3", "PC&Mac" };
        private static int _level;
        public static int GetQualityLevel() { return _level; }
        /// <summary>
        /// Stores the index only. The second argument, which in Unity allows expensive changes such
        /// as anti-aliasing, is ignored, and no setting of the level is applied.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { _level = index; }
    }

    public static class SystemInfo
    {
        public static string deviceModel = Environment.MachineName;
    }

    public static class Resources
    {
        /// <summary>An asset for a file the project ships at that path (any extension), else null.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var directory = Path.Combine(AppContext.BaseDirectory, Path.GetDirectoryName(path));
            var found = Directory.Exists(directory) && Directory.GetFiles(directory, Path.GetFileName(path) + ".*").Any();
            return found ? new T { name = Path.GetFileName(path) } : null;
        }
    }
}
