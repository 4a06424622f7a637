// Stand-in for the Unity engine: the player that loads scenes and runs their scripts frame by frame.
// Its API (Player.*) is the stand-in's own, not the engine's: a program or a test declares scenes,
// scripts clicks and runs frames with it. Nothing is drawn; each frame's GUI calls are recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static class Player
    {
        sealed class ScriptedClick
        {
            internal string scene;
            internal float seconds;
            internal Vector2 position;
            internal bool done;
        }

        static readonly Dictionary<string, Action> lScenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        static readonly List<GameObject> lObjects = new List<GameObject>();
        static readonly List<Coroutine> lCoroutines = new List<Coroutine>();
        static readonly List<ScriptedClick> lClicks = new List<ScriptedClick>();
        static readonly Dictionary<Type, MethodInfo[]> lMethods = new Dictionary<Type, MethodInfo[]>();
        static readonly Stopwatch lClock = Stopwatch.StartNew();
        static Event lEvent = new Event();
        static List<string> lDrawList = new List<string>();
        static string[] lLastFrame = new string[0];
        static string lPendingLoad;
        static double lLastFrameAt = -1;
        static float lSceneTime;

        /// <summary>Seconds since the current scene was loaded, as the scripted clicks count them.</summary>
        public static float SceneTime { get { return lSceneTime; } }
        static float lRunTime;
        static int lFrame;
        static string lResourcesPath;

        /// <summary>Frames paced at about 60 a second with real Time.deltaTime; false: no sleeping, 1/60 s a frame.</summary>
        public static bool Paced = true;

        /// <summary>The file that PlayerPrefs are read from (on first use) and saved to.</summary>
        public static string PrefsFile = "PlayerPrefs.txt";

        /// <summary>The current scene's name, as it was loaded (null before the first load).</summary>
        public static string LoadedScene { get; private set; }

        /// <summary>True once Application.Quit was called or a scene that was never declared was loaded.</summary>
        public static bool Ended { get; private set; }

        /// <summary>Exceptions thrown by scripts; each is also printed, and the frame goes on, as in the engine.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>The last complete frame's draw list: "texture NAME x,y,w,h" and "label TEXT".</summary>
        public static IReadOnlyList<string> LastFrame { get { return lLastFrame; } }

        /// <summary>
        /// The folder that Resources.Load reads; by default the first "Resources" folder found walking
        /// up from the current folder, then from the program's base directory.
        /// </summary>
        public static string ResourcesPath
        {
            get
            {
                if (lResourcesPath == null)
                    lResourcesPath = FindUp(Directory.GetCurrentDirectory()) ?? FindUp(AppContext.BaseDirectory);
                return lResourcesPath;
            }
            set { lResourcesPath = value; }
        }

        static string FindUp(string dir)
        {
            for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                string r = Path.Combine(d.FullName, "Resources");
                if (Directory.Exists(r))
                    return r;
            }
            return null;
        }

        public static void DeclareScene(string name, Action build) { lScenes[name] = build; }

        public static void Seed(int seed) { Random.lRandom = new System.Random(seed); }

        public static void Click(string scene, float seconds, float x, float y)
        {
            ScriptedClick c = new ScriptedClick();
            c.scene = scene;
            c.seconds = seconds;
            c.position = new Vector2(x, y);
            lClicks.Add(c);
        }

        /// <summary>Clicks given as "SCENE@SECONDS:X,Y", several separated by spaces or semicolons.</summary>
        public static void Clicks(string spec)
        {
            foreach (string item in spec.Split(new char[] { ' ', ';', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int at = item.LastIndexOf('@');
                int colon = item.IndexOf(':', at + 1);
                int comma = item.IndexOf(',', colon + 1);
                if (at <= 0 || colon < 0 || comma < 0)
                    throw new FormatException("A click is SCENE@SECONDS:X,Y, not " + item);
                Click(item.Substring(0, at), ParseFloat(item.Substring(at + 1, colon - at - 1)),
                    ParseFloat(item.Substring(colon + 1, comma - colon - 1)), ParseFloat(item.Substring(comma + 1)));
            }
        }

        static float ParseFloat(string s) { return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

        /// <summary>
        /// A fresh run in the same process: drops the scene, its objects, coroutines, clicks, the quit
        /// flag and the recorded frames, and re-reads PlayerPrefs (from prefsFile when given).
        /// Declared scenes stay.
        /// </summary>
        public static void Reset(string prefsFile = null)
        {
            DropScene();
            lClicks.Clear();
            Exceptions.Clear();
            lPendingLoad = null;
            LoadedScene = null;
            Ended = false;
            lDrawList = new List<string>();
            lLastFrame = new string[0];
            lEvent = new Event();
            lLastFrameAt = -1;
            lSceneTime = 0;
            lRunTime = 0;
            lFrame = 0;
            DeltaTime = 1f / 60;
            ClickThisFrame = false;
            GUI.ResetState();
            if (prefsFile != null)
                PrefsFile = prefsFile;
            PlayerPrefs.Forget();
        }

        /// <summary>Loads the scene, runs frames until Application.Quit or the time limit (0: none), prints the last frame and saves PlayerPrefs.</summary>
        public static void Run(string firstScene, float timeLimitSeconds)
        {
            LoadScene(firstScene);
            float start = lRunTime;
            while (!Ended && (timeLimitSeconds <= 0 || lRunTime - start < timeLimitSeconds))
                Step();
            if (LoadedScene != null)
            {
                PrintFrame();
                foreach (MonoBehaviour s in Scripts())
                    Call(s, 3);
            }
            PlayerPrefs.Save();
        }

        /// <summary>Drops the current scene and builds the named one now (between frames).</summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (!lScenes.TryGetValue(name, out build))
            {
                Console.Out.WriteLine("Scene '" + name + "' was never declared: the run ends.");
                Ended = true;
                return;
            }
            DropScene();
            LoadedScene = name;
            lSceneTime = 0;
            build();
        }

        /// <summary>Runs frames for the given time (player time: real time when Paced, 1/60 s a frame when not), or until the run ends.</summary>
        public static void RunFor(float seconds)
        {
            float end = lRunTime + seconds;
            while (!Ended && lRunTime < end)
                Step();
        }

        /// <summary>Runs frames until cond() holds (checked before each frame); false if maxSeconds passed or the run ended first.</summary>
        public static bool RunUntil(Func<bool> cond, float maxSeconds)
        {
            float end = lRunTime + maxSeconds;
            while (!cond())
            {
                if (Ended || lRunTime >= end)
                    return false;
                Step();
            }
            return true;
        }

        /// <summary>One frame: Start and Update of each script, coroutines, OnGUI of each script, then a pending scene load.</summary>
        public static void Step()
        {
            if (Ended || LoadedScene == null)
                return;
            NextDeltaTime();
            lFrame++;
            lSceneTime += DeltaTime;
            lRunTime += DeltaTime;
            ClickThisFrame = false;
            foreach (ScriptedClick c in lClicks)
            {
                if (!c.done && c.seconds <= lSceneTime && string.Equals(c.scene, LoadedScene, StringComparison.OrdinalIgnoreCase))
                {
                    c.done = true;
                    ClickThisFrame = true;
                    lEvent.mousePosition = c.position;
                    break;
                }
            }
            lDrawList = new List<string>();

            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour s in scripts)
            {
                if (!Live(s))
                    continue;
                if (!s.started)
                {
                    s.started = true;
                    Call(s, 0);
                }
                if (Live(s))
                    Call(s, 1);
            }
            foreach (Coroutine c in lCoroutines.ToArray())
            {
                if (c.startFrame < lFrame && lCoroutines.Contains(c))
                    Resume(c);
            }
            foreach (MonoBehaviour s in scripts)
            {
                if (Live(s) && s.started)
                    Call(s, 2);
            }

            lLastFrame = lDrawList.ToArray();
            if (lPendingLoad != null && !Ended)
            {
                string next = lPendingLoad;
                lPendingLoad = null;
                if (lScenes.ContainsKey(next))
                    PrintFrame();
                LoadScene(next);
            }
        }

        static void NextDeltaTime()
        {
            if (!Paced)
            {
                DeltaTime = 1f / 60;
                return;
            }
            double now = lClock.Elapsed.TotalSeconds;
            if (lLastFrameAt < 0)
            {
                lLastFrameAt = now - 1.0 / 60;
            }
            else
            {
                double wait = lLastFrameAt + 1.0 / 60 - now;
                if (wait > 0)
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
                now = lClock.Elapsed.TotalSeconds;
            }
            // As in the engine, one frame's time is capped at a third of a second.
            DeltaTime = (float)Math.Min(now - lLastFrameAt, 1.0 / 3);
            lLastFrameAt = now;
        }

        static void PrintFrame()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("=== ").Append(LoadedScene).Append(": last frame ===\n");
            foreach (string line in lLastFrame)
                sb.Append(line).Append('\n');
            Console.Out.Write(sb.ToString());
        }

        static void DropScene()
        {
            foreach (GameObject go in lObjects)
                go.destroyed = true;
            lObjects.Clear();
            lCoroutines.Clear();
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in lObjects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour)
                        list.Add((MonoBehaviour)c);
            return list;
        }

        static bool Live(MonoBehaviour s)
        {
            return !s.destroyed && !s.gameObject.destroyed && s.enabled && s.gameObject.activeSelf;
        }

        static readonly string[] lMethodNames = { "Start", "Update", "OnGUI", "OnApplicationQuit" };

        // Calls the script's Start (0), Update (1), OnGUI (2) or OnApplicationQuit (3), found by name:
        // public or not, no parameters, in the class or its bases. One that returns an IEnumerator
        // runs as a coroutine.
        static void Call(MonoBehaviour s, int which)
        {
            MethodInfo m = Methods(s.GetType())[which];
            if (m == null)
                return;
            try
            {
                object r = m.Invoke(s, null);
                IEnumerator e = r as IEnumerator;
                if (e != null)
                    s.StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                Report(ex.InnerException);
            }
        }

        static MethodInfo[] Methods(Type type)
        {
            MethodInfo[] found;
            if (lMethods.TryGetValue(type, out found))
                return found;
            found = new MethodInfo[lMethodNames.Length];
            for (int i = 0; i < found.Length; i++)
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found[i] == null; t = t.BaseType)
                    found[i] = t.GetMethod(lMethodNames[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
            }
            lMethods[type] = found;
            return found;
        }

        static void Report(Exception ex)
        {
            Exceptions.Add(ex);
            Console.Out.WriteLine(ex.ToString());
        }

        internal static float DeltaTime = 1f / 60;
        internal static bool ClickThisFrame;

        internal static Event CurrentEvent { get { return lEvent; } }

        internal static void AddObject(GameObject go) { lObjects.Add(go); }

        internal static void RemoveObject(GameObject go)
        {
            lObjects.Remove(go);
            go.destroyed = true;
        }

        internal static GameObject FindObject(string name)
        {
            foreach (GameObject go in lObjects)
                if (go.name == name && go.activeSelf)
                    return go;
            return null;
        }

        internal static Camera MainCamera()
        {
            foreach (GameObject go in lObjects)
            {
                Camera c = go.GetComponent<Camera>();
                if (c != null && c.enabled && go.activeSelf)
                    return c;
            }
            return null;
        }

        // A coroutine runs to its first yield at once, then resumes once a frame; a yielded
        // IEnumerator runs as a nested coroutine, a yielded Coroutine is waited for.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            c.startFrame = lFrame;
            lCoroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            if (c.owner.destroyed || c.owner.gameObject.destroyed)
            {
                Finish(c);
                return;
            }
            if (c.waitFor != null)
            {
                if (!c.waitFor.done)
                    return;
                c.waitFor = null;
            }
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Report(ex);
                    Finish(c);
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                IEnumerator nested = top.Current as IEnumerator;
                if (nested != null)
                {
                    c.stack.Push(nested);
                    continue;
                }
                Coroutine other = top.Current as Coroutine;
                if (other != null && !other.done)
                    c.waitFor = other;
                return;
            }
            Finish(c);
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            lCoroutines.Remove(c);
        }

        internal static void RecordTexture(Texture image, Rect position)
        {
            if (image == null)
                return;
            lDrawList.Add("texture " + (string.IsNullOrEmpty(image.name) ? "(unnamed)" : image.name) + " "
                + Num(position.x) + "," + Num(position.y) + "," + Num(position.width) + "," + Num(position.height));
        }

        static string Num(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }

        internal static void RecordLabel(string text)
        {
            lDrawList.Add("label " + (text ?? "").Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n"));
        }

        internal static void RequestLoad(string name) { lPendingLoad = name; }

        internal static void RequestQuit() { Ended = true; }
    }
}
