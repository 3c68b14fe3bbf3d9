// Stand-in for the Unity engine, which does not run here: the members this project's files call, and what the
// example's host needs to run frames as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        /// <summary>
        /// Prints each float as it is, e.g. (1, 0, 10), where Unity rounds to two decimals as
        /// (1.00, 0.00, 10.00).
        /// </summary>
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public class Object
    {
        // Takes the object out of the scene at once
        public static void Destroy(Object obj) => GameObject.all.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        // Every object of the loaded scene, in creation order
        public static readonly List<GameObject> all = new();

        public string name;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        // Sees only active objects
        public static GameObject Find(string name) => all.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        public Transform lookTarget; // What LookAt last turned to
        private readonly List<Transform> children = new();

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Unlike Unity, the old parent keeps this transform in its child list, so a second
        /// SetParent leaves it counted under both parents.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// Only records the target for Program's arrow line; Unity instead turns the rotation
        /// toward the target and keeps no such field.
        /// </summary>
        public void LookAt(Transform target) => lookTarget = target;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;

        // Runs the method once that much scaled time has passed
        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, Time.time + time));
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        /// <summary>
        /// Stays playing until Stop, with no clip involved; Unity's isPlaying turns false once the
        /// clip ends, or stays false when no clip is set.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    // Kept in memory
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new();

        public static int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static float GetFloat(string key, float defaultValue) => values.GetValueOrDefault(key) is float value ? value : defaultValue;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void DeleteKey(string key) => values.Remove(key);
    }

    public static class Application
    {
        /// <summary>
        /// Nothing sets this, so it stays 0 in this stub, unlike Unity, which gives the index of
        /// the loaded scene.
        /// </summary>
        public static int loadedLevel;
        public static int levelRequested = -1; // Asked for by LoadLevel; the host loads it

        public static void LoadLevel(int index) => levelRequested = index;
    }

    // Not Unity's API: the host's step of the player loop
    public static class PlayerLoop
    {
        internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new();

        // As a scene load: objects, Invokes and requests go; PlayerPrefs and time stay
        public static void Unload()
        {
            GameObject.all.Clear();
            invokes.Clear();
            Application.levelRequested = -1;
            SceneManagement.SceneManager.sceneRequested = null;
        }

        // One frame: Awake then Start for new behaviours, scaled time moves on, due Invokes, then Update
        public static void Step(float deltaTime)
        {
            List<MonoBehaviour> fresh = Behaviours(b => !b.awoken);
            foreach (MonoBehaviour behaviour in fresh)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in fresh.FindAll(b => b.enabled))
            {
                Call(behaviour, "Start");
            }
            Time.time += deltaTime * Time.timeScale;
            foreach (var invoke in invokes.FindAll(i => i.due <= Time.time))
            {
                invokes.Remove(invoke);
                Call(invoke.behaviour, invoke.method);
            }
            foreach (MonoBehaviour behaviour in Behaviours(b => b.enabled))
            {
                Call(behaviour, "Update");
            }
        }

        private static List<MonoBehaviour> Behaviours(Func<MonoBehaviour, bool> match) =>
            GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(match).ToList();

        private static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string sceneRequested; // Asked for by LoadScene; the host acts on it

        public static void LoadScene(string sceneName) => sceneRequested = sceneName;
    }
}
