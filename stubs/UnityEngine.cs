// Stand-in for the Unity engine: only the members this project calls, no physics, no rendering.
// Host plays the editor's part: it builds scenes, runs fixed steps and prints what the screen would show, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject can be copied here, and the copy is woken at once. Unity also
        /// instantiates a component, cloning its whole object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Host.Instantiate((GameObject)(Object)original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Host.Instantiate((GameObject)(Object)original, g => { g.transform.position = position; g.transform.rotation = rotation; });

        /// <summary>
        /// Destruction happens at once here: the whole tree is marked and dropped from the live
        /// list, and only a GameObject is accepted. Unity waits until the end of the frame and can
        /// also destroy a single component.
        /// </summary>
        public static void Destroy(Object o)
        {
            var g = (GameObject)o;
            foreach (var d in Host.Tree(g).ToList()) { d.destroyed = true; Host.objects.Remove(d); }
            g.transform.parent = null;
            Host.Say(g.name + " destroyed");
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        internal bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Host.Say(name + (value ? " shown" : " hidden"));
            if (value && Host.objects.Contains(this)) Host.Wake(Host.Tree(this));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only the object's own name is compared here, while Unity also accepts a path with
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// An unknown tag gives null here, whereas Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool any = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                any |= Host.Call(b, methodName, value);
            if (!any) Host.Say("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Copy(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour m) m.awoken = m.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName)
        {
            var c = new Host.Co { owner = this, name = methodName, it = (IEnumerator)Host.Method(this, methodName).Invoke(this, null) };
            Host.coroutines.Add(c);
            Host.Advance(c);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in Host.coroutines.Where(c => c.owner == this && c.name == methodName)) c.stopped = true;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Host.coroutines.Where(c => c.owner == this)) c.stopped = true;
        }
    }

    public class Transform : Component
    {
        Transform up;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => up;
            set
            {
                var p = position; var r = rotation;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = p; rotation = r;
            }
        }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + up.rotation * localPosition;
            set => localPosition = up == null ? value : up.rotation.Inverse() * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = up == null ? value : up.rotation.Inverse() * value;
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
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Unity's order: z, then x, then y, in degrees.
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            var s = (float)Math.Sin(degrees * Math.PI / 360);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(degrees * Math.PI / 360));
        }

        public Vector3 eulerAngles => new Vector3(
            Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
        internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * q.Inverse();
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Random
    {
        static readonly System.Random r = new System.Random();
        public static int Range(int min, int max) => r.Next(min, max);
        public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is always the 0.02 step here, and timeScale changes neither it nor
        /// WaitForSeconds, whereas Unity scales both by timeScale.
        /// </summary>
        public static float deltaTime => Host.Step;
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Say(message?.ToString());
    }

    public class HideInInspector : Attribute { }
    public class Light : Behaviour { }
    public class AudioClip : Object { }
    public class Animation : Behaviour
    {
        public string clip;
        public void CrossFade(string animation, float fadeLength)
        {
            if (clip != animation) Host.Say(name + " plays " + (clip = animation));
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) => Host.Say(name + " sound " + clip?.name);
        public void Stop() => Host.Say(name + " sound stops");
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(FileName)
            ? File.ReadLines(FileName).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1].Trim())
            : new Dictionary<string, string>();

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
        /// <summary>
        /// Each change is written to PlayerPrefs.txt in the working folder at once, while Unity
        /// keeps changes in memory until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
    }

    public enum SystemLanguage { Arabic, Chinese, English, French, German, Italian, Russian, Spanish, Turkish, Unknown }

    public static class Application
    {
        public static void LoadLevel(string name) => Host.pending = name;
        public static void LoadLevelAsync(string name) => Host.pending = name;
        public static void OpenURL(string url) => Host.Say("open " + url);
        public static void Quit() { Host.quit = true; Host.Say("quit"); }

        /// <summary>
        /// The language comes from the UI culture's English name, so a language missing from this
        /// enum, such as Japanese, gives Unknown.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        public static Object Load(string path) => prefabs.GetValueOrDefault(path);
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class Host
    {
        public const float Step = 0.02f;
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Co> coroutines = new List<Co>();
        internal static string scene, pending;
        static int steps;
        static bool building;

        internal class Co { public MonoBehaviour owner; public string name; public IEnumerator it; public double wake; public bool stopped; }

        public static double time => steps * (double)Step;

        public static void Say(string line)
        {
            if (!building) Console.WriteLine(time.ToString("0.00", CultureInfo.InvariantCulture) + " " + line?.Replace('\n', ' '));
        }

        public static void Prefab(string name, GameObject prefab)
        {
            objects.RemoveAll(Tree(prefab).Contains);
            Resources.prefabs[name] = prefab;
        }

        public static void Load(string name)
        {
            objects.ForEach(g => g.destroyed = true);
            objects.Clear();
            coroutines.Clear();
            scene = name;
            Say("scene " + name);
            building = true;
            if (scenes.TryGetValue(name, out var build)) build();
            building = false;
            Wake(objects);
        }

        public static void Press(KeyCode key) => Input.pressed.Add(key);

        public static void Run(double seconds)
        {
            // Seconds are rounded to whole 0.02 steps, so Run(0.1) is five steps. Each step calls
            // Start, then Update, then FixedUpdate, unlike Unity, which runs FixedUpdate before
            // Update.
            for (int i = (int)Math.Round(seconds / Step); i > 0 && !quit; i--)
            {
                steps++;
                Each("Start", b => !b.started && (b.started = true));
                Each("Update", b => b.started);
                Each("FixedUpdate", b => b.started);
                foreach (var c in coroutines.ToList())
                    if (!c.stopped && time >= c.wake - 1e-4) Advance(c);
                foreach (var a in Live().SelectMany(g => g.components.OfType<AI.NavMeshAgent>()).ToList()) a.Move();
                Input.pressed.Clear();
                // A scene requested by LoadLevel or LoadScene loads only after the step has
                // finished all its calls.
                if (pending != null) { var p = pending; pending = null; Load(p); }
            }
        }

        static void Each(string message, Func<MonoBehaviour, bool> when)
        {
            foreach (var b in Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (b.enabled && b.gameObject.activeInHierarchy && when(b)) Call(b, message, null);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);
        internal static IEnumerable<GameObject> Tree(GameObject g) => g.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(g);

        internal static void Wake(IEnumerable<GameObject> list)
        {
            foreach (var b in list.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!b.awoken && (b.awoken = true)) Call(b, "Awake", null);
                if (b.enabled) Call(b, "OnEnable", null);
            }
        }

        internal static GameObject Instantiate(GameObject original, Action<GameObject> place)
        {
            var g = Clone(original, null);
            g.name = original.name + "(Clone)";
            place?.Invoke(g);
            Wake(Tree(g));
            return g;
        }

        static GameObject Clone(GameObject o, Transform parent)
        {
            var g = new GameObject(o.name) { tag = o.tag, active = o.active };
            g.transform.parent = parent;
            g.transform.localPosition = o.transform.localPosition;
            g.transform.localRotation = o.transform.localRotation;
            g.components.AddRange(o.components.Skip(1).Select(c => c.Copy(g)));
            foreach (var c in o.transform.children) Clone(c.gameObject, g.transform);
            return g;
        }

        internal static MethodInfo Method(MonoBehaviour b, string name) =>
            b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        internal static bool Call(MonoBehaviour b, string method, object value)
        {
            var m = Method(b, method);
            if (m == null) return false;
            var ps = m.GetParameters();
            try { m.Invoke(b, ps.Length == 0 ? null : new[] { Convert.ChangeType(value, ps[0].ParameterType, CultureInfo.InvariantCulture) }); }
            catch (TargetInvocationException e) { Say(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
            return true;
        }

        internal static void Advance(Co c)
        {
            bool more;
            try { more = !c.owner.gameObject.destroyed && c.it.MoveNext(); }
            catch (Exception e) { Say(e.GetType().Name + ": " + e.Message); more = false; }
            if (!more || c.stopped) coroutines.Remove(c);
            else c.wake = time + ((c.it.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool stopped;

        public void SetDestination(Vector3 target) => destination = target;
        public float remainingDistance => Vector3.Distance(transform.position, destination);
        public void Stop() => stopped = true;

        internal void Move()
        {
            var d = remainingDistance;
            var s = speed * Time.deltaTime;
            // The agent walks a straight line toward its destination, with no navigation mesh or
            // obstacles, unlike Unity's path-following agent. It moves speed times 0.02 per step,
            // so 3.5 covers 0.07.
            if (!stopped && enabled && d > 0)
                transform.position = d <= s ? destination : transform.position + (destination - transform.position) * (s / d);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) => Host.pending = name;
        public static Scene GetActiveScene() => new Scene { name = Host.scene };
    }
}
