// Stand-in for the Unity engine's frame loop, scene loading and input. The host (play/) registers
// the scenes, runs frames and turns typed commands into clicks through this class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of game time in one frame.</summary>
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static double gameTime;
        internal static long invokeOrder;
        internal static bool loading;
        internal static object pendingScene;

        internal class Pending { public MonoBehaviour target; public string method; public double due; public long order; }

        /// <summary>The scenes in build order: a name and what builds it.</summary>
        public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
        public static string SceneName { get; private set; }
        public static TextWriter Out = Console.Out;
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested;
        /// <summary>Called after each frame, by the host.</summary>
        public static Action FrameEnded;

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void LogException(string where, Exception e)
        {
            string text = "Exception in " + where + ": " + e;
            Errors.Add(text);
            Console.Error.WriteLine(text);
        }

        /// <summary>The mouse goes down at this point on the next frame.</summary>
        public static void Click(Vector3 point)
        {
            Input.mousePosition = point;
            Input.buttonDown = true;
        }

        /// <summary>Loads a scene at once, as the host does at start.</summary>
        public static void LoadNow(object scene)
        {
            pendingScene = scene;
            EndOfFrame();
        }

        /// <summary>Runs the frames of that many seconds, and one more, so what falls due in them happens.</summary>
        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames >= 0; frames--) Frame();
        }

        public static void Frame()
        {
            // Every frame advances by exactly FrameTime scaled by timeScale, unlike Unity, whose
            // frame time follows the real time that has passed.
            float dt = FrameTime * Time.timeScale;
            gameTime += dt;
            List<MonoBehaviour> scripts = StartScripts();
            foreach (MonoBehaviour m in scripts)
                if (m.started && m.enabled && m.gameObject.activeInHierarchy) m.Send("Update");
            Input.buttonDown = false;
            while (true)
            {
                Pending next = invokes.Where(p => p.due <= gameTime + 1e-6).OrderBy(p => p.due).ThenBy(p => p.order).FirstOrDefault();
                if (next == null) break;
                invokes.Remove(next);
                if (next.target.gameObject.destroyed) continue;
                next.target.Send(next.method);
            }
            foreach (Animator a in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Animator>()).ToList())
                if (a.enabled) a.Tick(dt);
            EndOfFrame();
        }

        /// <summary>Start for each active script that has not started; the scripts that run this frame.</summary>
        static List<MonoBehaviour> StartScripts()
        {
            List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour m in scripts)
                if (!m.started && m.enabled && m.gameObject.activeInHierarchy) { m.started = true; m.Send("Start"); }
            return scripts;
        }

        static void EndOfFrame()
        {
            foreach (GameObject go in destroyQueue.ToArray()) DestroyNow(go);
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                object scene = pendingScene;
                pendingScene = null;
                int index = scene is int i ? i : Scenes.FindIndex(s => s.name == (string)scene);
                foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(go);
                invokes.Clear();
                SceneName = Scenes[index].name;
                Out.WriteLine("== scene " + SceneName + " ==");
                loading = true;
                try { Scenes[index].build(); }
                finally { loading = false; }
                foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) go.Activate();
                StartScripts();
            }
            FrameEnded?.Invoke();
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) go.Deactivate();
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Input
    {
        internal static bool buttonDown;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Here only button 0 can report a press, and only on the frame after Engine.Click. Unity
        /// also reports buttons 1 and 2 from the real mouse.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>From min up to but not including max.</summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Files under Resources/ beside the program; a text file loads as a TextAsset.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            // Any matching file comes back as a TextAsset, whatever its extension, unlike Unity,
            // which returns the type of asset stored under Resources.
            return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    /// <summary>Whole numbers by key, kept in a file under persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Read()
        {
            var values = new Dictionary<string, int>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int eq = line.LastIndexOf('=');
                    if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                }
            return values;
        }

        public static int GetInt(string key)
        {
            return Read().TryGetValue(key, out int v) ? v : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>Set by the host; beside the program unless named.</summary>
        public static string persistentDataPath
        {
            get { return dataPath ?? AppContext.BaseDirectory.TrimEnd('/', '\\'); }
            set { dataPath = value.TrimEnd('/', '\\'); }
        }

        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }

        public static void Quit()
        {
            // This only sets a flag and prints a line, where Unity closes the running player.
            Engine.QuitRequested = true;
            Engine.Out.WriteLine("== application quit ==");
        }

        /// <summary>
        /// The address is only printed here, unlike Unity, which opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Engine.Out.WriteLine("open url: " + url); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        /// <summary>t is clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }
}
