// Stands in for Unity's engine: objects, components, their lifecycle, frames, coroutines and time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys a GameObject and its children at once and fails for a component. Unity accepts
        /// any object and destroys it at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).DestroyTree();
        }

        /// <summary>
        /// Accepts only a GameObject here; Unity also takes a component and keeps that component's
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).persistent = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.objects)
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.ComponentsOf<T>());
                }
            }
            return found.ToArray();
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool persistent;
        bool active = true;

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = new Transform(this);
            transform.parent = parent;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Sends Awake to behaviours that become active, but never sends OnEnable or OnDisable,
        /// unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy)
            {
                foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>(false))
                {
                    mb.Awaken();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour mb)
            {
                mb.Awaken();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            List<T> found = ComponentsOf<T>();
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(ComponentsOf<T>());
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        internal List<T> ComponentsOf<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found;
        }

        internal void DestroyTree()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            ComponentsOf<MonoBehaviour>().ForEach(mb => mb.Release());
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
        }
    }

    public class Transform
    {
        public readonly GameObject gameObject;
        public readonly List<Transform> children = new List<Transform>();
        public Vector3 eulerAngles;
        Transform parentT;

        public Transform(GameObject owner)
        {
            gameObject = owner;
        }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                parentT?.children.Remove(this);
                parentT = value;
                parentT?.children.Add(this);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
    }

    public class AudioListener : Behaviour
    {
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class AsyncOperation : YieldInstruction
    {
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            if (Step(co))
            {
                Engine.coroutines.Add(co);
            }
            return co;
        }

        internal static bool Step(Coroutine co)
        {
            if (!co.routine.MoveNext())
            {
                return false;
            }
            // Any yield other than WaitForSeconds, including a nested Coroutine or an
            // AsyncOperation, resumes after one frame, whereas Unity waits for it to finish.
            co.resumeAt = Time.time + ((co.routine.Current as WaitForSeconds)?.seconds ?? Time.deltaTime);
            return true;
        }

        internal void Awaken()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
        }

        internal void Release()
        {
            if (awoken)
            {
                Send("OnDestroy");
            }
        }

        bool Running
        {
            get { return !destroyed && enabled && gameObject.activeInHierarchy; }
        }

        internal void StartOnce()
        {
            if (Running && !started)
            {
                started = true;
                Send("Start");
            }
        }

        internal void Tick()
        {
            if (Running && started)
            {
                Send("Update");
            }
        }

        void Send(string message)
        {
            Type type = GetType();
            string key = type.FullName + "." + message;
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            method?.Invoke(this, null);
        }
    }

    /// <summary>
    /// The host's side of the stand-in: runs frames and starts afresh.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            SceneManagement.SceneManager.LoadPending();
            var behaviours = new List<MonoBehaviour>();
            objects.ForEach(go => behaviours.AddRange(go.ComponentsOf<MonoBehaviour>()));
            behaviours.ForEach(mb => mb.StartOnce());
            // Sends only Start and Update each frame; Unity also calls FixedUpdate, LateUpdate and
            // other messages.
            behaviours.ForEach(mb => mb.Tick());
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner.destroyed || (Time.time >= co.resumeAt - 1e-4f && !MonoBehaviour.Step(co)))
                {
                    coroutines.Remove(co);
                }
            }
        }

        public static void Reset(string prefsPath)
        {
            Array.ForEach(objects.ToArray(), go => go.DestroyTree());
            coroutines.Clear();
            Time.time = 0f;
            Screen.width = 1080;
            Screen.height = 1920;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            PlayerPrefs.Open(prefsPath);
            SceneManagement.SceneManager.Clear();
            Advertisements.Advertisement.isInitialized = false;
            Monetization.Monetization.Clear();
        }
    }
}
