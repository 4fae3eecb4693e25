// Stand-in for Unity's scripting API (UnityEngine, UnityEngine.UI, UnityEngine.Events): only the
// members the game calls, on a plain engine that sends messages, runs coroutines and keeps time (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Copies a GameObject with its components (not its children), at the scene's root.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)") { active = false };
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                // A shallow copy: fields that point at the source's objects still point there, and
                // children are not copied. Unity copies the whole hierarchy and remaps references
                // inside it to the copies.
                var clone = (Component)component.MemberwiseClone();
                clone.awoken = clone.started = false;
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.SetActive(source.activeSelf);
            return (T)(Object)copy;
        }

        /// <summary>
        /// Takes the object and its descendants out of the scene at once and sends neither
        /// OnDisable nor OnDestroy; Unity destroys at the end of the frame and sends both.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gameObject = (GameObject)obj;
            gameObject.transform.SetParent(null);
            Engine.objects.RemoveAll(o => o == gameObject || o.transform.IsChildOf(gameObject.transform));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Enable();
        }

        // Awake (the first time) and OnEnable, down the hierarchy to every child that is active itself.
        private void Enable()
        {
            foreach (var component in components.ToArray()) component.Enable();
            foreach (var child in transform.children.ToArray()) if (child.gameObject.active) child.gameObject.Enable();
        }

        public T AddComponent<T>() where T : Component
        {
            var component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) component.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeInHierarchy) return default;
            return GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>(includeInactive)).FirstOrDefault(c => c != null);
        }

        internal void Enable()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            Send("OnEnable");
        }

        // Sends a message by name, as Unity does, to a method of any access that the script declares.
        internal void Send(string message) => GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Resume(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => routine.stopped = true;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parent;
        public Vector3 localPosition;
        public Quaternion rotation;

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        internal bool IsChildOf(Transform ancestor) => parent != null && (parent == ancestor || parent.IsChildOf(ancestor));
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    /// <summary>Kept as Euler angles, which is all the game and its tweens use.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        /// <summary>Seconds of the simulated clock since the scene began.</summary>
        public static float time { get; internal set; }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeAt;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The simulated clock has no time scale, so this waits as WaitForSeconds does.</summary>
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) { }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount;
    }
}

namespace UnityEngine.Events
{
    /// <summary>Here only so that the game's using of this namespace compiles.</summary>
    public delegate void UnityAction();
}
