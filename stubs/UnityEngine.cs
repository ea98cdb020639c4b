// Stand-in for the Unity engine (UnityEngine), which no package registry serves and which is not
// rebuilt here: only the members the game's scripts call, plainly, so that they build and run
// outside the editor. There is no frame loop, renderer or audio device; the host program creates
// the scene's objects and steps time itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds; true in a condition when it is not null.
    /// </summary>
    public class Object
    {
        public string name;

        public static implicit operator bool (Object obj)
        {
            return obj != null;
        }

        /// <summary>
        /// The first component of type T on an active GameObject of the scene, else null.
        /// </summary>
        public static T FindObjectOfType<T> () where T : Object
        {
            return GameObject.scene.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// The stand-in loads no scenes, so every object already survives; nothing to do.
        /// </summary>
        public static void DontDestroyOnLoad (Object target)
        {
        }
    }

    /// <summary>
    /// An object of the scene, holding its components; every one has a Transform.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public GameObject (string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        /// <summary>
        /// Adds a component; its Awake runs now if this object is active, else when it is activated.
        /// </summary>
        public T AddComponent<T> () where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
                Awake(component);
            return component;
        }

        public T GetComponent<T> ()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive (bool value)
        {
            activeSelf = value;
            if (value)
                components.ToList().ForEach(Awake);
        }

        // Awake is private or protected in scripts, so it is found by reflection, and runs once.
        private static void Awake (Component component)
        {
            if (component.awoken)
                return;
            component.awoken = true;
            component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
        }
    }

    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }

        public T GetComponent<T> ()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Position, rotation and place in the hierarchy of its GameObject.
    /// </summary>
    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localPosition { get; set; }

        public Vector3 localEulerAngles { get; set; }

        public int childCount => children.Count;

        public Transform GetChild (int index)
        {
            return children[index];
        }

        public void SetParent (Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// A float from min to max, both included.
        /// </summary>
        public static float Range (float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Device stand-in: nothing is heard; Play plays its clip (with none, nothing plays) until Pause
    /// or Stop.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play ()
        {
            isPlaying = clip != null;
        }

        public void Pause ()
        {
            isPlaying = false;
        }

        public void Stop ()
        {
            isPlaying = false;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset (string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Loads path, with any extension, from Resources/ beside the program; null when absent.
        /// </summary>
        public static T Load<T> (string path) where T : Object
        {
            string directory = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(directory) ? Directory.GetFiles(directory, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
                return null;
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset(File.ReadAllText(file)) : Activator.CreateInstance<T>();
            asset.name = Path.GetFileName(path);
            return (T)asset;
        }
    }

    /// <summary>
    /// Saved settings, held in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey (string key) => ints.ContainsKey(key);

        public static int GetInt (string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt (string key, int value) => ints[key] = value;

        public static void DeleteAll () => ints.Clear();
    }

    public enum SystemLanguage
    {
        Korean,
        English,
        Japanese,
        German,
        French,
        Spanish,
        Russian
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute (float min, float max)
        {
        }
    }
}

namespace UnityEngine.UI
{
}
