// Stand-in for the Unity engine: only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        /// <summary>
        /// Only the original's own components are shallow-copied here; Unity also copies its
        /// children.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            (copy.transform.position, copy.transform.localRotation) = (position, rotation);
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                copy.Attach((Component)c.MemberwiseClone());
            }
            return copy;
        }

        /// <summary>
        /// Destruction happens at once here, while Unity destroys after the current frame; the
        /// object also leaves the live list.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.SendMessage("OnDestroy");
            obj.components.Clear();
            GameObject.live.Remove(obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        private const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly List<GameObject> live = new();
        public string name, tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform = new();
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            Attach(transform);
            live.Add(this);
        }

        /// <summary>
        /// Inactive objects are found too, unlike Unity, which returns active objects only.
        /// </summary>
        public static GameObject Find(string name) => live.Find(o => o.name == name);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        // As the serializer does, null public or [SerializeField] lists become empty.
        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            foreach (FieldInfo f in c.GetType().GetFields(members).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
            {
                if (f.GetValue(c) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
            }
            Send(c, "Awake");
            return c;
        }

        /// <summary>
        /// A message no component handles is ignored here, while Unity's default logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                Send(c, methodName, value);
            }
        }

        internal static void Send(Component c, string methodName, object value = null)
        {
            MethodInfo m = c.GetType().GetMethod(methodName, members);
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    // The host's frame, in the order of Unity's player loop.
    public static class PlayerLoop
    {
        private static readonly HashSet<Component> started = new();

        /// <summary>
        /// Start, FixedUpdate and Update reach inactive objects too, unlike Unity. FixedUpdate runs
        /// exactly once per frame, and no collision is ever detected.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            GameObject[] objects = GameObject.live.ToArray();
            foreach (Component c in objects.SelectMany(o => o.components).Where(started.Add).ToArray())
            {
                GameObject.Send(c, "Start");
            }
            foreach (GameObject o in objects)
            {
                o.SendMessage("FixedUpdate");
                Rigidbody rb = o.GetComponent<Rigidbody>();
                // Bodies move by velocity alone, without the gravity and drag Unity applies by
                // default.
                o.transform.position += rb?.isKinematic == false ? rb.velocity * deltaTime : default;
            }
            foreach (GameObject o in objects)
            {
                o.SendMessage("Update");
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent;
        public Vector3 right => localRotation * Vector3.right;
        public Vector3 forward => localRotation * new Vector3(0, 0, 1);
        public void SetParent(Transform parent) => this.parent = parent;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        public void AddForce(Vector3 force) => velocity += isKinematic ? default : force * Time.deltaTime;
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
    }

    public class ParticleSystem : Component { public bool isPlaying; public void Play() => isPlaying = true; }

    public class Collision { public GameObject gameObject; }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 Scale(Vector2 a, Vector2 b) => new(a.x * b.x, a.y * b.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 right => new(1, 0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a) => a * -1;
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle * MathF.PI / 360f, s = MathF.Sin(half) / axis.magnitude;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Input
    {
        public static string inputString = string.Empty;
        public static bool anyKeyDown;
        public static readonly Dictionary<string, float> axes = new();
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Time { public static float time, deltaTime; }

    public enum CursorLockMode { None, Locked }

    public static class Cursor { public static CursorLockMode lockState; }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public void Invoke() => listeners.ToList().ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Component { public bool playOnAwake = true, isPlaying; public void Play() => isPlaying = true; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static readonly List<(string scene, LoadSceneMode mode)> loads = new();
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex.ToString());
        /// <summary>
        /// Loads are only recorded: no object is removed or added, as Unity would do.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => loads.Add((sceneName, mode));
    }
}
