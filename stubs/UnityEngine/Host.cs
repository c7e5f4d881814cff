// Part of the plain stand-in for the Unity engine: the host's side of the player. It steps frames
// on a simulated clock (Start, Update, coroutines, LateUpdate, end of frame, Destroy, scene loads),
// registers scene builders, feeds input, and shows what the game sent the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD, unscaledD;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float time => (float)timeD;
    }

    public static class Host
    {
        internal static long frameCount;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int pendingScene = -1;
        static string dataPath, cachePath, resourcesPath;
        static bool httpRedirectSet;
        static string httpRedirect;

        public static string DataPath
        {
            get => dataPath ??= Environment.GetEnvironmentVariable("GAME_DATA_DIR") is string s && s.Length > 0 ? s : Path.Combine(Directory.GetCurrentDirectory(), "gamedata");
            set { if (value != dataPath) { dataPath = value; PlayerPrefs.Reload(); } }
        }
        public static string CachePath
        {
            get => cachePath ??= Environment.GetEnvironmentVariable("GAME_CACHE_DIR") is string s && s.Length > 0 ? s : Path.Combine(Directory.GetCurrentDirectory(), "gamecache");
            set => cachePath = value;
        }
        public static string ResourcesPath
        {
            get => resourcesPath ??= Path.Combine(AppContext.BaseDirectory, "Resources");
            set { resourcesPath = value; Resources.ClearCache(); }
        }
        public static string HttpRedirect
        {
            get
            {
                if (!httpRedirectSet) { httpRedirectSet = true; var s = Environment.GetEnvironmentVariable("GAME_HTTP_REDIRECT"); httpRedirect = string.IsNullOrEmpty(s) ? null : s; }
                return httpRedirect;
            }
            set { httpRedirectSet = true; httpRedirect = value; }
        }

        // Exceptions thrown by the game's callbacks and coroutines (logged to stderr as Unity's console would).
        public static List<Exception> Exceptions { get; } = new List<Exception>();
        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Console.Error.WriteLine("Exception: " + e);
        }

        // ---- scenes ----
        public static void RegisterScene(int index, Action build) => scenes[index] = build;
        public static void LoadScene(int index) => pendingScene = index;
        public static int ActiveScene { get; private set; } = -1;
        public static event Action<int> SceneLoaded;

        static void ApplySceneLoad()
        {
            if (pendingScene < 0) return;
            int index = pendingScene;
            pendingScene = -1;
            foreach (var g in World.Roots())
                if (!g.dontDestroy) World.DestroyNow(g, true);
            World.ApplyDestroys();
            ActiveScene = index;
            if (scenes.TryGetValue(index, out var build)) build();
            else Debug.LogError("Scene " + index + " couldn't be loaded: no builder registered.");
            SceneLoaded?.Invoke(index);
        }

        // ---- clock and frames ----
        public static float FrameTime => Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60f;
        public static void Frame() => Frame(FrameTime);
        public static void Frame(float dt)
        {
            frameCount++;
            // deltaTime is the step times timeScale with no upper limit, however large dt is,
            // while Unity caps it at Time.maximumDeltaTime.
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledD += dt;
            Time.timeD += dt * Time.timeScale;
            Input.NextFrame();
            RunScheduled();

            foreach (var mb in World.behaviours.ToArray())
            {
                if (mb.started || !Runs(mb)) continue;
                mb.started = true;
                Callbacks.Call(mb, "Start");
            }
            foreach (var mb in World.behaviours.ToArray())
                if (mb.started && Runs(mb)) Callbacks.Call(mb, "Update");
            Coroutines.RunUpdates();
            foreach (var mb in World.behaviours.ToArray())
                if (mb.started && Runs(mb)) Callbacks.Call(mb, "LateUpdate");
            Coroutines.RunEndOfFrame();
            // Pending destroys run here, after end-of-frame coroutines, so an object passed to
            // Destroy this frame still runs its WaitForEndOfFrame coroutines. Unity destroys
            // objects after the update loop, before rendering and the end of frame.
            World.ApplyDestroys();
            ApplySceneLoad();
        }
        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabledField && mb.awoken && mb.go.activeInHierarchy;

        public static void Run(float seconds)
        {
            double end = Time.unscaledD + seconds - 1e-6;
            while (Time.unscaledD < end) Frame();
        }

        public static void ResetWorld()
        {
            World.Clear();
            Coroutines.all.Clear();
            scheduled.Clear();
            pendingScene = -1;
            ActiveScene = -1;
            Time.timeD = Time.unscaledD = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Reset();
            DeviceMessages.Clear();
            Exceptions.Clear();
            QuitRequested = false;
            SavedGame = null;
            PlayerPrefs.Reload();
        }

        public static void Seed(int seed) => Random.rng = new System.Random(seed);

        // ---- input ----
        public static void SetMouse(Vector3 screenPos, bool held) => Input.SetMouse(screenPos, held);
        public static void SetTouches(params Touch[] touches) => Input.SetTouches(touches);
        public static void PressKey(KeyCode key) => Input.PressKey(key);

        // ---- device ----
        public static List<string> DeviceMessages { get; } = new List<string>();
        public static event Action<string> DeviceMessageSent;
        public static string SavedGame { get; set; }
        // The country the phone reports (lower case, as the game compares it: "kr"), set by the host.
        public static string Country { get; set; }
        public static bool QuitRequested { get; internal set; }
        public static event Action<string> ApplicationEvent;

        internal static void FireDeviceMessage(string s) { DeviceMessages.Add(s); DeviceMessageSent?.Invoke(s); }
        internal static void FireApplicationEvent(string s) => ApplicationEvent?.Invoke(s);

        // Deliveries the device makes later, on the unscaled simulated clock.
        static readonly List<(double at, string obj, string method, string arg)> scheduled = new List<(double, string, string, string)>();
        internal static void Schedule(float delay, string obj, string method, string arg) =>
            scheduled.Add((Time.unscaledD + delay, obj, method, arg));
        internal static void Unschedule(string obj, string method) =>
            scheduled.RemoveAll(s => s.obj == obj && s.method == method);
        static void RunScheduled()
        {
            for (int i = 0; i < scheduled.Count;)
            {
                var s = scheduled[i];
                if (s.at <= Time.unscaledD + 1e-7) { scheduled.RemoveAt(i); SendMessageToObject(s.obj, s.method, s.arg); }
                else i++;
            }
        }

        public static bool SendMessageToObject(string objectName, string method, string arg)
        {
            GameObject target = null;
            foreach (var g in World.objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy && g.nameField == objectName) { target = g; break; }
            if (target is null) return false;
            bool any = false;
            foreach (var c in target.comps.ToArray())
            {
                if (c.destroyed) continue;
                var m = Callbacks.Find(c.GetType(), method, 1);
                if (m != null && m.GetParameters()[0].ParameterType == typeof(string)) { any = true; Callbacks.Invoke(c, m, new object[] { arg }); continue; }
                m = Callbacks.Find(c.GetType(), method, 0);
                if (m != null) { any = true; Callbacks.Invoke(c, m, null); }
            }
            return any;
        }

        public static void WaitForDownloads(float timeoutSeconds = 10) => WWW.WaitAll(timeoutSeconds);

        public static IEnumerable<GameObject> AllObjects()
        {
            foreach (var g in World.objects.ToArray()) if (!g.destroyed) yield return g;
        }
        public static GameObject Find(string name)
        {
            GameObject inactive = null;
            foreach (var g in World.objects)
            {
                if (g.destroyed || g.nameField != name) continue;
                if (g.activeInHierarchy) return g;
                inactive ??= g;
            }
            return inactive;
        }
    }
}
