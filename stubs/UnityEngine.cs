// A stand-in for the Unity engine, not Unity: only the members that src/ and the start call, with a
// small engine behind them (frames at a fixed step, held keys, physics on the x axis, triggers and
// scenes) so that the scripts run as they do in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        /// <summary>
        /// The cast throws for a component. Unity's DontDestroyOnLoad also accepts a component and
        /// keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.components.OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Add(component);
            return component;
        }

        /// <summary>
        /// The Transform is not in the components list, so GetComponent&lt;Transform&gt;() gives
        /// null here, while Unity returns the object's transform.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }

    public class Collider2D : Behaviour { }

    // Each box is one unit wide, centred on its transform's x.
    public class BoxCollider2D : Collider2D { }

    public class EdgeCollider2D : Collider2D { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;

        // Mass 1: the force acts for one physics step.
        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Engine.Step, velocity.y + force.y * Engine.Step);
    }

    /// <summary>
    /// Only stores the values; unlike Unity's Animator, nothing is animated.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector2 right => new Vector2(1f, 0f);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    // The keys are left, right, up and down; the host says which are held in each frame.
    public static class Input
    {
        private static string[] held = new string[0], before = new string[0];

        internal static void Hold(string[] keys) => (before, held) = (held, keys);
        private static float Key(string key) => held.Contains(key) ? 1f : 0f;
        private static bool Vertical(string[] keys) => keys.Contains("up") || keys.Contains("down");
        /// <summary>
        /// The value jumps straight to -1, 0 or 1, while Unity smooths GetAxis over several frames.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? Key("right") - Key("left") : Key("up") - Key("down");
        /// <summary>
        /// Only "Vertical" can be true here, on the frame after up or down stops being held. In
        /// Unity, other buttons such as "Horizontal" report their release too.
        /// </summary>
        public static bool GetButtonUp(string buttonName) => buttonName == "Vertical" && Vertical(before) && !Vertical(held);
        public static bool anyKeyDown => held.Except(before).Any();
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void Quit() => Engine.running = false;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }
        public static void SetResolution(int width, int height, bool fullscreen) => (Screen.width, Screen.height, fullScreen) = (width, height, fullscreen);
    }

    /// <summary>
    /// Not a Unity class: the engine's own part, which the host drives. Each frame is 0.02 s; the
    /// scripts' messages are called by reflection, as Unity calls them.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        // Each scene's name, with the code that makes its objects.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static bool running = true;
        internal static string next;
        internal static readonly List<Component> components = new List<Component>();
        private static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        private static readonly List<(int frame, MonoBehaviour target, string method)> invokes = new List<(int, MonoBehaviour, string)>();
        private static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        private static int frame;

        internal static void Add(Component component)
        {
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                starting.Add(script);
                Send(script, "Awake");
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float seconds) => invokes.Add((frame + (int)Math.Round(seconds / Step), target, method));

        // Destroys each object not given to DontDestroyOnLoad, then makes the named scene's objects.
        public static void Load(string name)
        {
            components.RemoveAll(c => !c.gameObject.kept);
            starting.RemoveAll(s => !s.gameObject.kept);
            invokes.RemoveAll(i => !i.target.gameObject.kept);
            touching.Clear();
            scene = name;
            next = null;
            scenes[name]();
        }

        // Runs one frame with these keys held.
        public static void Frame(params string[] keys)
        {
            Input.Hold(keys);
            List<MonoBehaviour> starts = starting.ToList();
            starting.Clear();
            starts.ForEach(s => Send(s, "Start"));
            SendAll("FixedUpdate");
            Physics();
            SendAll("Update");
            foreach (var call in invokes.Where(i => i.frame <= frame).ToList())
            {
                invokes.Remove(call);
                Send(call.target, call.method);
            }
            frame++;
            if (next != null)
            {
                Load(next);
            }
        }

        // Moves each body with a linear drag, then sends the triggers that began or ended.
        private static void Physics()
        {
            foreach (Rigidbody2D body in components.OfType<Rigidbody2D>())
            {
                body.velocity = new Vector2(body.velocity.x / (1f + body.drag * Step), body.velocity.y);
                body.transform.position.x += body.velocity.x * Step;
            }
            BoxCollider2D[] boxes = components.OfType<BoxCollider2D>().ToArray();
            foreach (BoxCollider2D a in boxes.Where(b => b.GetComponent<Rigidbody2D>() != null))
            {
                foreach (BoxCollider2D b in boxes.Where(b => b != a))
                {
                    // Every box acts as a trigger and none blocks another, since this
                    // BoxCollider2D has no isTrigger. In Unity, only trigger colliders send these
                    // messages and solid ones collide.
                    bool now = a.enabled && b.enabled && Math.Abs(a.transform.position.x - b.transform.position.x) < 1f;
                    if (now == touching.Contains((a, b)))
                    {
                        continue;
                    }
                    string message = now ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                    _ = now ? touching.Add((a, b)) : touching.Remove((a, b));
                    SendAll(message, a.gameObject, b);
                    SendAll(message, b.gameObject, a);
                }
            }
        }

        private static void SendAll(string message, GameObject target = null, Collider2D other = null)
        {
            object[] args = other == null ? new object[0] : new object[] { other };
            // Sends to disabled scripts too, while Unity calls no Update or FixedUpdate on
            // disabled behaviours.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => target == null || s.gameObject == target).ToList())
            {
                Send(script, message, args);
            }
        }

        private static void Send(MonoBehaviour script, string message, params object[] args) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
    }
}
