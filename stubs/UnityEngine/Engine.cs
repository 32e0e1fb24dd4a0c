// Stand-in for the Unity engine (UnityEngine): the player loop, levels, time, input and the other
// engine services the scripts call, plain and headless. The host program drives it with Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public IEnumerator routine;
            public int frame;
            public Object target;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Pending> coroutines = new List<Pending>();
        static readonly List<Pending> destroys = new List<Pending>();
        static readonly List<MonoBehaviour> waking = new List<MonoBehaviour>();
        internal static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
        internal static int pendingLevel = -1;
        internal static double now;
        internal static double sinceLevelLoad;
        static int frame;
        static bool building;

        /// <summary>Runs one frame of the given seconds (scaled by Time.timeScale).</summary>
        public static void Step(float seconds)
        {
            // Step calls no FixedUpdate or LateUpdate and finds no contacts, unlike Unity. Bodies
            // move once per frame by that frame's deltaTime, and collision messages come only when
            // the host sends them.
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            sinceLevelLoad += Time.deltaTime;
            Input.BeginFrame();
            if (pendingLevel >= 0)
            {
                LoadLevel();
            }
            List<MonoBehaviour> scripts = LiveScripts();
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && !script.destroyed)
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
            }
            foreach (GameObject go in objects.ToArray())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    go.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                    // The position moves with the old velocity before gravity is added. Unity's 2D
                    // physics adds gravity to the velocity first, so the paths differ slightly.
                    body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * Time.deltaTime);
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && !script.destroyed)
                {
                    Call(script, "Update", null);
                }
            }
            foreach (Pending c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && (c.routine.Current == null ? frame > c.frame : now >= c.due - 1e-6))
                {
                    coroutines.Remove(c);
                    Advance(c);
                }
            }
            Pending next;
            while ((next = Due(invokes)) != null)
            {
                invokes.Remove(next);
                Call(next.owner, next.method, null);
            }
            while ((next = Due(destroys)) != null)
            {
                destroys.Remove(next);
                Remove(next.target);
            }
            Input.EndFrame();
        }

        /// <summary>Runs 0.02 s frames until that many unscaled seconds have passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / 0.02f)); i++)
            {
                Step(0.02f);
            }
        }

        /// <summary>Clears levels, objects, prefabs, resources, time and input, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Remove(go);
            }
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            levels.Clear();
            Resources.assets.Clear();
            pendingLevel = -1;
            now = sinceLevelLoad = 0;
            frame = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Application.loadedLevel = -1;
            Application.loadedLevelName = null;
            Application.quitRequested = false;
            Application.openedURL = null;
            Input.Reset();
        }

        static void LoadLevel()
        {
            int index = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                {
                    Remove(go);
                }
            }
            building = true;
            levels[index].Value();
            building = false;
            Application.loadedLevel = index;
            Application.loadedLevelName = levels[index].Key;
            sinceLevelLoad = 0;
            // As when Unity loads a scene: Awake and OnEnable once the whole level exists.
            foreach (MonoBehaviour script in waking.ToArray())
            {
                Awaken(script);
            }
            waking.Clear();
            foreach (MonoBehaviour script in LiveScripts())
            {
                Call(script, "OnLevelWasLoaded", index);
            }
        }

        static List<MonoBehaviour> LiveScripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                scripts.AddRange(go.GetComponents<MonoBehaviour>());
            }
            return scripts;
        }

        static Pending Due(List<Pending> list)
        {
            Pending first = null;
            foreach (Pending p in list)
            {
                if (p.due <= now + 1e-6 && (first == null || p.due < first.due))
                {
                    first = p;
                }
            }
            return first;
        }

        internal static void Awaken(MonoBehaviour script)
        {
            if (building)
            {
                waking.Add(script);
                return;
            }
            Call(script, "Awake", null);
            Call(script, "OnEnable", null);
        }

        /// <summary>Runs a coroutine to its next yield and sets when it resumes.</summary>
        internal static void Advance(Pending c)
        {
            if (c.owner.destroyed || !Guard(() => c.routine.MoveNext()))
            {
                return;
            }
            // Any yield other than null or WaitForSeconds counts as a zero-second wait and resumes
            // in a later frame. Unity waits for a yielded coroutine to finish, and resumes
            // WaitForEndOfFrame within the same frame.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.frame = frame;
            c.due = now + (wait == null ? 0 : wait.seconds);
            coroutines.Add(c);
        }

        internal static void DestroyLater(Object target, float delay)
        {
            destroys.Add(new Pending { target = target, due = now + delay });
        }

        static void Remove(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            GameObject go = target as GameObject;
            if (go == null)
            {
                Component component = (Component)target;
                component.gameObject.components.Remove(component);
                Disable(component);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            go.transform.parent = null;
            objects.Remove(go);
            foreach (Component component in go.components)
            {
                Disable(component);
            }
            go.destroyed = true;
        }

        static void Disable(Component component)
        {
            if (component is MonoBehaviour script && !script.gameObject.prefab)
            {
                Call(script, "OnDisable", null);
                invokes.RemoveAll(p => p.owner == script);
                coroutines.RemoveAll(p => p.owner == script);
            }
            component.destroyed = true;
        }

        /// <summary>Calls a script's method by name, whatever its access; like Unity, an error is logged and play goes on.</summary>
        internal static void Call(MonoBehaviour script, string name, object arg)
        {
            for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
                    Guard(() => method.Invoke(script, args));
                    return;
                }
            }
        }

        static bool Guard(Func<object> action)
        {
            try
            {
                return action() is bool result && result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            return false;
        }

        internal static void Load(string name)
        {
            int index = levels.FindIndex(l => string.Equals(l.Key, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            pendingLevel = index;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get { return (float)Engine.now; } }
        public static float timeSinceLevelLoad { get { return (float)Engine.sinceLevelLoad; } }
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; }
        public static bool quitRequested { get; internal set; }
        public static string openedURL { get; internal set; }

        /// <summary>Registers a level in build order; build creates its objects.</summary>
        public static void AddLevel(string name, Action build)
        {
            Engine.levels.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Loads the level at the start of the next frame; the name is found regardless of case.</summary>
        public static void LoadLevel(string name)
        {
            Engine.Load(name);
        }

        /// <summary>
        /// Quit only sets quitRequested and play goes on; a Unity player closes.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // OpenURL only records the address; Unity opens it.
            openedURL = url;
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
        }

        public static Object Load(string path, Type type)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) && type.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this run. Unity keeps PlayerPrefs on disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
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

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly bool[] held = new bool[3];
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetMouseButton(int button) { return held[button]; }

        public static void SetMouseButton(int button, bool isHeld) { held[button] = isHeld; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        /// <summary>The key is down during the next frame only.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        internal static void BeginFrame()
        {
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void EndFrame() { down.Clear(); }

        internal static void Reset()
        {
            mousePosition = new Vector3(0, 0, 0);
            Array.Clear(held, 0, held.Length);
            pressed.Clear();
            down.Clear();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed and writable here; in Unity these give the real screen's size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>An int from min to max, max excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }

        public static void InitState(int seed) { random = new System.Random(seed); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }
}
