// Stand-in for the Unity engine's core (namespace UnityEngine): objects, components, the life cycle's
// hooks, coroutines, time, input, maths, logging and JSON, with only the members that the game's
// scripts and the example call. The frame loop and scenes themselves are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        private static int _lastId;
        private readonly int _id = ++_lastId;

        internal bool IsDestroyed { get; set; }

        public virtual string name { get; set; }

        public int GetInstanceID() => _id;

        /// <summary>
        /// A destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsDestroyed, bNull = b is null || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && IsDestroyed;

        public override int GetHashCode() => _id;

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Clone(original, parent);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var copy = Engine.Clone(original, parent);
            // The rotation argument is ignored in this stub; Unity sets the copy's rotation to it.
            Engine.TransformOf(copy).position = position;
            return copy;
        }

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(Object target) => Engine.KeepOnLoad(target);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new();
        private bool _activeSelf = true;

        /// <summary>
        /// The scene's build index, or one of Engine's marks for kept objects and prefabs.
        /// </summary>
        internal int Scene;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub; Unity gives a new GameObject a plain
            // Transform.
            transform = new RectTransform { gameObject = this };
            Components.Add(transform);
            Engine.Register(this);
        }

        public Transform transform { get; }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => _activeSelf && !IsDestroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.Type) is null) AddComponent(required.Type);
            }
            var component = (Component)Activator.CreateInstance(type);
            Serializer.Populate(component);
            component.gameObject = this;
            Components.Add(component);
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component is not null;
        }

        internal Component GetComponent(Type type) => Components.FirstOrDefault(c => !c.IsDestroyed && type.IsInstanceOfType(c));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new();
        private Vector3 _localPosition;

        public Transform parent { get; private set; }

        public Transform GetChild(int index) => Children[index];

        public Vector3 localPosition
        {
            get => _localPosition;
            set => _localPosition = value;
        }

        public Vector3 position
        {
            // Only the parents' positions are added here, so rotation and scale play no part;
            // Unity's world position also applies each parent's rotation and scale.
            get => parent is null ? _localPosition : parent.position + _localPosition;
            set => _localPosition = parent is null ? value : value - parent.position;
        }

        /// <summary>
        /// Keeps the world position, as the engine does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            var world = position;
            parent?.Children.Remove(this);
            parent = newParent;
            newParent?.Children.Add(this);
            position = world;
            Engine.Refresh(gameObject);
        }

        public void Translate(Vector3 translation) => position += translation;
    }

    public sealed class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                Engine.Refresh(gameObject);
            }
        }

        public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Enabled;
        internal bool Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                // Unity reports this case as an error, where this stub writes a plain log line.
                Debug.Log($"Coroutine couldn't be started because the game object '{gameObject.name}' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutine(routine);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var asset = Activator.CreateInstance<T>();
            Serializer.Populate(asset);
            // The asset is named after its type in this stub; Unity leaves a new instance's name
            // empty.
            asset.name = typeof(T).Name;
            return asset;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal double ResumeAt;
        internal int LastFrame;
        internal bool Done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds) => Seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// The fixed step of one frame, in seconds.
        /// </summary>
        public const float FrameStep = 0.02f;

        /// <summary>
        /// Both are fixed here; in Unity deltaTime follows the real frame time and timeScale, and
        /// unscaledDeltaTime follows the real time alone.
        /// </summary>
        public static float deltaTime => FrameStep;
        public static float unscaledDeltaTime => FrameStep;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist here, numbered from zero in order; Unity's KeyCode has many more,
        /// with other values, such as A as 97.
        /// </summary>
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape, Space, Return
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.PointerPosition;

        public static bool GetKeyDown(KeyCode key) => Engine.KeysDown.Contains(key);
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main => Engine.LiveComponents<Camera>().FirstOrDefault(c => c.isActiveAndEnabled);

        /// <summary>
        /// The screen and the world share one plane here, so a point keeps its coordinates.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Random
    {
        private static System.Random _random = new();

        public static void InitState(int seed) => _random = new System.Random(seed);

        /// <summary>
        /// In [0, 1).
        /// </summary>
        public static float value => _random.Next(1 << 24) / (float)(1 << 24);

        /// <summary>
        /// Both ends included.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * (_random.Next((1 << 24) + 1) / (float)(1 << 24));

        /// <summary>
        /// The top is left out.
        /// </summary>
        public static int Range(int min, int max) => max <= min ? min : _random.Next(min, max);

        public static Vector2 insideUnitCircle
        {
            get
            {
                var angle = value * 2 * Math.PI;
                var radius = Math.Sqrt(value);
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static float Log(float f, float p) => (float)Math.Log(f, p);

        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
    }

    public static class Application
    {
        private static string _persistentDataPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "IdleRpg");

        /// <summary>
        /// A folder on this machine, made on first use; settable so that a test keeps its own.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(_persistentDataPath);
                return _persistentDataPath;
            }
            // Unity's persistentDataPath has no setter.
            set => _persistentDataPath = value;
        }

        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json with fields included writes public fields and public properties but no
        /// private field; Unity's JsonUtility writes public and [SerializeField] fields and never
        /// properties.
        /// </summary>
        private static readonly JsonSerializerOptions Options = new() { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new(0, 0);

        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);

        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 up => new(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(float d, Vector3 a) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(Vector3 a, float d) => d * a;

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        /// <summary>
        /// This stub's Quaternion has no parts at all; Unity's identity is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new(1, 0, 0);
        public static Color green => new(0, 1, 0);
        public static Color yellow => new(1, 0.92f, 0.016f);
        public static Color white => new(1, 1, 1);

        public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    /// <summary>
    /// Art is a blank placeholder that has only its name.
    /// </summary>
    public sealed class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    /// <summary>
    /// A sound is a blank placeholder with a name and a length in seconds.
    /// </summary>
    public sealed class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    /// <summary>
    /// Stands in for the speaker: every sound it plays is one printed line naming the clip.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        public float pitch = 1;
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip) => Engine.Print($"[speaker] {gameObject.name} plays {clip?.name}");
    }

    public sealed class Material : Object
    {
        internal readonly Dictionary<string, float> Floats = new();

        public Material(string name) => this.name = name;

        public void SetFloat(int nameID, float value) => Floats[Shader.Names[nameID]] = value;
    }

    public static class Shader
    {
        internal static readonly List<string> Names = new();

        public static int PropertyToID(string name)
        {
            if (!Names.Contains(name)) Names.Add(name);
            return Names.IndexOf(name);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) => Type = type;

        public Type Type { get; }
    }
}

namespace UnityEngine.Serialization
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class FormerlySerializedAsAttribute : System.Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
