// Stand-in for the Unity player: the frame loop that runs the scripts, scene loading, the click and
// key input of a frame, and IMGUI (GUI), which records what is drawn instead of rendering it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    /// <summary>One thing drawn in a frame: its kind, its rect on the screen, its text and style.</summary>
    public record Drawn(string kind, Rect rect, string text, string style);

    public static class Player {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The scenes by name; the host fills it with code that builds each one.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>What the last frame drew.</summary>
        public static readonly List<Drawn> drawn = new List<Drawn>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly HashSet<Object> kept = new HashSet<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static string pending;
        internal static Vector2? click;
        internal static KeyCode? key;

        /// <summary>Runs one frame, with an optional click (screen pixels from the top left) or key press.</summary>
        public static void Frame(Vector2? clickAt = null, KeyCode? keyDown = null) {
            click = clickAt;
            key = keyDown;
            drawn.Clear();
            var waiting = routines.ToList();
            routines.Clear();
            List<MonoBehaviour> scripts = objects.Where(o => o.active).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts) Call(script, "Update");
            foreach (var (owner, routine) in waiting)
                if (objects.Contains(owner.gameObject) && owner.gameObject.active) Resume(owner, routine);
            foreach (GameObject o in objects.Where(o => o.active && o.guiTexture != null)) {
                GUITexture t = o.guiTexture;
                drawn.Add(new Drawn("GUITexture", new Rect(0, 0, Screen.width, Screen.height), t.texture + " alpha " + t.color.a.ToString("0.00", CultureInfo.InvariantCulture), null));
            }
            foreach (MonoBehaviour script in scripts) {
                GUI.matrix = Matrix4x4.identity;
                Call(script, "OnGUI");
            }
            click = null;
            key = null;
            Sweep();
            if (pending != null) Load(pending);
        }

        /// <summary>Replaces every object not kept by DontDestroyOnLoad with the scene of that name.</summary>
        public static void Load(string name) {
            pending = null;
            Action build;
            if (!scenes.TryGetValue(name, out build)) {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build");
                return;
            }
            objects.RemoveAll(o => !kept.Contains(o));
            drawn.Clear();
            Application.loadedLevelName = name;
            Debug.Log("load: " + name);
            build();
            Sweep();
        }

        internal static void Wake(Component component) {
            MonoBehaviour script = component as MonoBehaviour;
            if (script == null || script.awoken) return;
            script.awoken = true;
            Call(script, "Awake");
        }

        /// <summary>Runs a coroutine to its next yield; it goes on in the next frame.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
            try {
                if (routine.MoveNext()) routines.Add((owner, routine));
            }
            catch (Exception e) {
                Fail(e);
            }
        }

        static void Call(MonoBehaviour script, string message) {
            MethodInfo method = script.GetType().GetMethod(message, Any, Type.EmptyTypes);
            try {
                if (method != null) method.Invoke(script, null);
            }
            catch (Exception e) {
                Fail(e);
            }
        }

        static void Fail(Exception e) {
            Exception cause = e.GetBaseException();
            Debug.LogError(cause.GetType().Name + ": " + cause.Message);
        }

        static void Sweep() {
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }

        internal static Rect Draw(string kind, Rect position, string text, GUIStyle style) {
            Vector2 min = GUI.matrix.MultiplyPoint(position.x, position.y);
            Vector2 max = GUI.matrix.MultiplyPoint(position.x + position.width, position.y + position.height);
            Rect onScreen = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
            drawn.Add(new Drawn(kind, onScreen, text, style == null ? null : style.name));
            return onScreen;
        }
    }

    public static class GUI {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void Label(Rect position, string text, GUIStyle style) { Player.Draw("Label", position, text, style); }
        public static void DrawTexture(Rect position, Texture image) { Player.Draw("Texture", position, image + "", null); }

        /// <summary>True when this frame's click falls in the button; the first button hit takes it.</summary>
        public static bool Button(Rect position, string text, GUIStyle style) {
            Rect onScreen = Player.Draw("Button", position, text, style);
            if (Player.click == null || !onScreen.Contains(Player.click.Value)) return false;
            Player.click = null;
            return true;
        }
    }
}
