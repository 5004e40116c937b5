// Stand-in for the Unity engine (UnityEngine), which cannot run here: not a rebuild, only the members this
// project calls, plus EngineHost, the host's part (scene, frames, messages) that the example and tests play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags
    {
        HideAndDontSave = 61
    }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        /// <summary>
        /// Copies the original's whole object with its components and children; references inside the copy
        /// that pointed into the original point at the copy. The copy is awoken as the engine does.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject root = original as GameObject;
            if (root == null)
            {
                root = ((Component)(Object)original).gameObject;
            }
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = root.Copy(copies);
            foreach (Object item in copies.Values)
            {
                for (Type type = item.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = field.GetValue(item) as Object;
                        if (value != null && copies.ContainsKey(value))
                        {
                            field.SetValue(item, copies[value]);
                        }
                    }
                }
            }
            // The engine names the copy after the original with "(Clone)" added, but here the
            // memberwise copy keeps the original's name as it is.
            copy.transform.parent = null;
            if (copy.activeSelf)
            {
                copy.Activate(true);
            }
            return (T)copies[original];
        }

        /// <summary>
        /// Destroys at once (the engine waits for the frame's end): OnDestroy runs on each awoken behaviour.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component component in gameObject.components.ToArray())
                {
                    Destroy(component);
                }
                gameObject.transform.parent = null;
                EngineHost.gameObjects.Remove(gameObject);
            }
            Behaviour behaviour = obj as Behaviour;
            if (behaviour != null && behaviour.awoken && !behaviour.destroyed)
            {
                behaviour.Call("OnDestroy");
            }
            obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in EngineHost.gameObjects)
            {
                T found = gameObject.activeInHierarchy ? gameObject.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal Object CopyObject()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public int layer;
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            EngineHost.gameObjects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Awake (on first activation) and OnEnable run on activation, OnDisable on deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (activeInHierarchy != wasActive)
            {
                Activate(value);
            }
        }

        internal void Activate(bool active)
        {
            foreach (Component component in components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null)
                {
                    behaviour.Activate(active);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Activate(active);
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && activeInHierarchy)
            {
                behaviour.Activate(true);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T && !component.destroyed)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        /// <summary>
        /// The engine's GetComponentInChildren skips inactive objects unless asked to include them,
        /// but this stub searches the object and then its children depth first, whether they are
        /// active or not.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        /// <summary>
        /// How the engine and native SDKs deliver messages: calls the named method, private ones too, on
        /// every behaviour of the object, with the value when the method takes one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // When no behaviour has the method, the engine's default SendMessage logs an error
            // that the message has no receiver, but this stub does nothing.
            foreach (Component component in components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null && !behaviour.destroyed)
                {
                    behaviour.Call(methodName, value);
                }
            }
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            GameObject copy = (GameObject)CopyObject();
            copies[this] = copy;
            copy.components = new List<Component>();
            foreach (Component component in components)
            {
                Component componentCopy = (Component)component.CopyObject();
                copies[component] = componentCopy;
                copy.components.Add(componentCopy);
                Behaviour behaviour = componentCopy as Behaviour;
                if (behaviour != null)
                {
                    behaviour.awoken = false;
                    behaviour.started = false;
                }
            }
            copy.transform = (Transform)copies[transform];
            copy.transform.children = new List<Transform>();
            foreach (Transform child in transform.children)
            {
                copy.transform.children.Add(child.gameObject.Copy(copies).transform);
            }
            EngineHost.gameObjects.Add(copy);
            return copy;
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        // Like the engine, a destroyed component's transform can't be read.
        public Transform transform
        {
            get
            {
                if (destroyed)
                {
                    throw new MissingReferenceException("The " + GetType().Name + " has been destroyed.");
                }
                return gameObject.transform;
            }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string childName)
        {
            foreach (Transform child in children)
            {
                if (child.gameObject.name == childName)
                {
                    return child;
                }
            }
            return null;
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    if (awoken && gameObject.activeInHierarchy)
                    {
                        Call(value ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        internal void Activate(bool active)
        {
            if (active && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (isEnabled && awoken)
            {
                Call(active ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>
        /// Calls the behaviour's method of that name, whatever its access, with the value when it takes one.
        /// </summary>
        internal void Call(string methodName, object value = null)
        {
            for (Type type = GetType(); type != typeof(Behaviour); type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = method.GetParameters().Length;
                    if (method.Name == methodName && count <= 1)
                    {
                        // The engine catches an exception thrown in a message or event method,
                        // logs it and goes on to the next behaviour. Here the exception reaches
                        // the caller, such as Frame, SendMessage or SetActive, and ends the rest
                        // of that loop.
                        method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : new object[] { value }, null);
                        return;
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield at once; the host resumes it frame by frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            coroutine.Resume();
            if (!coroutine.done)
            {
                EngineHost.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in EngineHost.coroutines)
            {
                if (coroutine.routine == routine)
                {
                    coroutine.done = true;
                }
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A running routine. It waits one frame on null or a number, scaled time on WaitForSeconds and the end
    /// of another Coroutine; it stops with its owner's object.
    /// </summary>
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        private int resumeFrame;
        private float resumeTime;
        private Coroutine awaited;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Resume()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            resumeFrame = EngineHost.frameCount + 1;
            resumeTime = Time.time;
            awaited = routine.Current as Coroutine;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            if (wait != null)
            {
                resumeTime += wait.seconds;
            }
        }

        internal void Step()
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                done = true;
            }
            if (!done && EngineHost.frameCount >= resumeFrame && Time.time >= resumeTime && (awaited == null || awaited.done))
            {
                Resume();
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("ERROR: " + message);
        }
    }

    public static class LayerMask
    {
        private static readonly string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Vehicle" };

        public static int NameToLayer(string layerName)
        {
            return layerName == null ? -1 : Array.IndexOf(layerNames, layerName);
        }
    }

    /// <summary>
    /// The device's saved preferences, kept in memory.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            // The engine opens the address with the device's browser or handler, but this stub
            // only logs it to the console.
            Debug.Log("Application.OpenURL: " + url);
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }

    /// <summary>
    /// The host's part: loads the game, steps frames and clears the scene.
    /// </summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;

        /// <summary>
        /// Runs the assembly's [RuntimeInitializeOnLoadMethod] methods, as the engine does at load.
        /// </summary>
        public static void Load(Assembly game)
        {
            foreach (Type type in game.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false))
                    {
                        method.Invoke(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// One frame of the given real seconds: pending Start calls, then Update, then due coroutines.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                behaviour.Call("Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.Step();
            }
            coroutines.RemoveAll(coroutine => coroutine.done);
        }

        /// <summary>
        /// Unloads the scene: destroys every object and resets the time scale.
        /// </summary>
        public static void UnloadScene()
        {
            foreach (GameObject gameObject in gameObjects.ToArray())
            {
                if (!gameObject.destroyed && gameObject.transform.parent == null)
                {
                    Object.Destroy(gameObject);
                }
            }
            coroutines.Clear();
            // The engine keeps Time.timeScale across scene loads, but this host sets it back to 1
            // on every unload, so a scale set in one scene does not carry over to the next.
            Time.timeScale = 1f;
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject gameObject in gameObjects.ToArray())
            {
                foreach (Component component in gameObject.components)
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && behaviour.enabled && !behaviour.destroyed && gameObject.activeInHierarchy)
                    {
                        live.Add(behaviour);
                    }
                }
            }
            return live;
        }
    }
}
