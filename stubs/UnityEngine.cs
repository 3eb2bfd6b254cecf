// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only what the
// scripts and the host call. No physics, no rendering; objects live in GameObject.all, the loaded level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // An active object of the loaded level holding a component of type T.
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var g in GameObject.all)
                if (g.activeSelf)
                    foreach (var c in g.components)
                        if (c is T found) return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> all = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;
        public bool active => activeSelf;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling) SendMessage("OnEnable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { name = name, gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        // Calls the named method, public or private, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
            {
                var m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // A method name that no component has is skipped silently here, while Unity's
                // SendMessage logs an error by default when nothing receives it.
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(string methodName) =>
            Time.Run((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null));
    }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();
        public Quaternion localRotation;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only adds to the new parent's child list and never removes the child from an earlier
        /// parent, unlike Unity, where SetParent moves it.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time;
        static List<(float at, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();

        internal static void Run(IEnumerator routine)
        {
            // Only a yielded WaitForSeconds resumes later. Any other yielded value, null included,
            // ends the routine here, unlike Unity, which resumes after a null on the next frame.
            if (routine.MoveNext() && routine.Current is WaitForSeconds w) waiting.Add((time + w.seconds, routine));
        }

        // Host: moves game time on and resumes the coroutines that are due.
        public static void Pass(float seconds)
        {
            time += seconds;
            foreach (var w in waiting.FindAll(w => w.at <= time))
            {
                waiting.Remove(w);
                Run(w.routine);
            }
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3();
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public class Rigidbody : Component
    {
        public float drag, angularDrag;
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque;
    }

    public class Collision { }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Saved values, in memory for one run of the program.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        // The level asked for; the host builds it after the current frame.
        public static int? levelAsked;
        public static void LoadLevel(int index) => levelAsked = index;
        /// <summary>
        /// Only logs the address, while Unity opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("open " + url);
        public static void Quit() => Environment.Exit(0);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public ClickEvent onClick = new ClickEvent();

        public class ClickEvent
        {
            Action listeners;
            public void AddListener(Action listener) => listeners += listener;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement { }
