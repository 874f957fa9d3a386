// Stand-in for the Unity engine (UnityEngine): only the types and members that the game's scripts
// call, doing the real work in plain .NET. The player loop that runs them is in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

    public class Object {
        public string name { get; set; }

        public static void Destroy(Object obj) { Player.destroyed.Add(obj); }
        public static void DontDestroyOnLoad(Object target) { Player.kept.Add(target); }
        /// <summary>
        /// Unity's Object.ToString also appends the type in parentheses; here it returns only the
        /// name.
        /// </summary>
        public override string ToString() { return name; }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        /// <summary>
        /// Here a component prints as its bare type name, unlike Unity, which prints the object's
        /// name followed by the type.
        /// </summary>
        public override string ToString() { return GetType().Name; }
    }

    public class MonoBehaviour : Component {
        internal bool awoken, started;

        /// <summary>
        /// Unity's StartCoroutine returns a Coroutine handle; this one returns nothing and hands
        /// the routine to Player.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Player.Resume(this, routine); }
    }

    public sealed class GameObject : Object {
        readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public int layer;

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return GetComponent<Transform>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public static GameObject Find(string name) {
            return Player.objects.FirstOrDefault(o => o.active && o.name == name);
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            if (active) Player.Wake(component);
            return component;
        }

        public void SetActive(bool value) {
            active = value;
            if (value) foreach (Component c in GetComponents<Component>()) Player.Wake(c);
        }

        public void SendMessage(string methodName, object value = null) {
            bool received = false;
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>()) {
                MethodInfo method = script.GetType().GetMethod(methodName, Player.Any);
                if (method == null) continue;
                received = true;
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Animation : Component {
        string playing;

        /// <summary>
        /// The fade length is ignored: the clip name is only recorded for ToString, with none of
        /// Unity's blending.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { playing = animation; }
        public override string ToString() { return "Animation(" + playing + ")"; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component {
        public AudioClip clip;
        public bool loop;

        /// <summary>
        /// No sound is played, unlike Unity: each call only logs the object and the clip.
        /// </summary>
        public void Play() { Debug.Log("audio: " + gameObject.name + " plays " + clip + (loop ? ", looping" : "")); }
        public void PlayOneShot(AudioClip clip) { Debug.Log("audio: " + gameObject.name + " plays " + clip + " once"); }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class GUITexture : Component {
        public Texture texture;
        public Color color = new Color(.5f, .5f, .5f, .5f);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

        public Vector3 normalized { get { return n.Length() > 1e-5f ? new Vector3(N.Vector3.Normalize(n)) : new Vector3(); } }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
            N.Vector3 toTarget = target.n - current.n;
            float distance = toTarget.Length();
            if (distance <= maxDistanceDelta || distance == 0) return target;
            return new Vector3(current.n + toTarget / distance * maxDistanceDelta);
        }

        public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
    }

    public struct Vector4 {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static implicit operator Vector4(Color c) { return new Vector4(c.r, c.g, c.b, c.a); }
        public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        Quaternion(N.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }
        internal N.Quaternion n { get { return new N.Quaternion(x, y, z, w); } }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>The rotation whose forward (z) axis points along forward, with y kept up.</summary>
        public static Quaternion LookRotation(Vector3 forward) {
            N.Vector3 f = forward.n, right = N.Vector3.Cross(N.Vector3.UnitY, f);
            if (f.LengthSquared() < 1e-10f || right.LengthSquared() < 1e-10f) return identity;
            f = N.Vector3.Normalize(f);
            right = N.Vector3.Normalize(right);
            N.Vector3 up = N.Vector3.Cross(f, right);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
                right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
            return new Quaternion(N.Quaternion.Lerp(a.n, b.n, Math.Clamp(t, 0, 1)));
        }

        public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", x, y, z, w); }
    }

    public struct Matrix4x4 {
        N.Matrix4x4 m;

        public static Matrix4x4 identity { get { return new Matrix4x4 { m = N.Matrix4x4.Identity }; } }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
            return new Matrix4x4 { m = N.Matrix4x4.CreateScale(s.n) * N.Matrix4x4.CreateFromQuaternion(q.n) * N.Matrix4x4.CreateTranslation(pos.n) };
        }

        internal Vector2 MultiplyPoint(float x, float y) {
            N.Vector3 p = N.Vector3.Transform(new N.Vector3(x, y, 0), m);
            return new Vector2(p.X, p.Y);
        }
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
        public override string ToString() { return string.Format("(x:{0:0.##}, y:{1:0.##}, width:{2:0.##}, height:{3:0.##})", x, y, width, height); }
    }

    public class GUIStyle {
        public string name;
        public int fontSize;
        public Vector2 contentOffset;
    }

    public static class Screen {
        public static int width { get; private set; }
        public static int height { get; private set; }

        /// <summary>
        /// The fullscreen flag is ignored; only the width and height are stored.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Time {
        internal const float frameTime = 0.02f;

        public static float timeScale { get; set; } = 1;
        /// <summary>
        /// Unlike Unity's measured frame time, every frame here counts as a fixed 0.02 s scaled by
        /// timeScale, so 50 frames make one game second and a timeScale of 0 makes deltaTime 0.
        /// </summary>
        public static float deltaTime { get { return frameTime * timeScale; } }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Mathf {
        public static float InverseLerp(float a, float b, float value) {
            return a == b ? 0 : Math.Clamp((value - a) / (b - a), 0, 1);
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }
    public enum KeyCode { Escape }

    public static class Application {
        /// <summary>Set by the host, as the player it runs on would be.</summary>
        public static RuntimePlatform platform { get; set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadLevel(string name) { Player.pending = name; }
    }

    public static class Input {
        public static bool GetKeyDown(KeyCode key) { return Player.key == key; }
    }

    /// <summary>Ints kept as key=value lines in a plain text file, read on each call.</summary>
    public static class PlayerPrefs {
        /// <summary>The settings file; set by the host.</summary>
        public static string path = "PlayerPrefs.txt";

        static Dictionary<string, string> Read() {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            if (File.Exists(path))
                foreach (string[] pair in File.ReadLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
                    prefs[pair[0].Trim()] = pair[1].Trim();
            return prefs;
        }

        public static int GetInt(string key, int defaultValue = 0) {
            string value;
            int number;
            return Read().TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
        }

        /// <summary>
        /// Each SetInt rewrites the whole file immediately, whereas Unity keeps changes in memory
        /// until Save or quit; GetInt likewise rereads the file on every call.
        /// </summary>
        public static void SetInt(string key, int value) {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString();
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("error: " + message); }
    }
}
