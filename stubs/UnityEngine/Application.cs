// Part of the plain stand-in for the Unity engine: Application (data folders from the host's
// settings, Quit, OpenURL), PlayerPrefs kept in playerprefs.json, Debug, and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get { Directory.CreateDirectory(Host.DataPath); return Host.DataPath; } }
        public static string temporaryCachePath { get { Directory.CreateDirectory(Host.CachePath); return Host.CachePath; } }
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() { Host.QuitRequested = true; Host.FireApplicationEvent("Quit"); }
        /// <summary>
        /// Nothing is opened in this stub: the URL only goes to the host as an application event,
        /// while Unity hands it to the system browser.
        /// </summary>
        public static void OpenURL(string url) { Host.FireApplicationEvent("OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Host.DataPath, "playerprefs.json");

        internal static void Reload() { values = null; }
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values != null && loadedFrom == Host.DataPath) return values;
                loadedFrom = Host.DataPath;
                values = new Dictionary<string, JsonElement>();
                try
                {
                    if (File.Exists(FilePath))
                        values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? values;
                }
                catch (Exception e) { Debug.LogError("playerprefs.json unreadable: " + e.Message); }
                return values;
            }
        }

        /// <summary>
        /// Every Set rewrites the whole file at once, while Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        static void Set(string key, object v) { Values[key] = JsonSerializer.SerializeToElement(v); Save(); }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");

        public static void Save()
        {
            try
            {
                Directory.CreateDirectory(Host.DataPath);
                string tmp = FilePath + ".tmp";
                File.WriteAllText(tmp, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
                File.Move(tmp, FilePath, true);
            }
            catch (Exception e) { Debug.LogError("PlayerPrefs.Save failed: " + e.Message); }
        }
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        /// <summary>
        /// Draws nothing in this stub; Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.LoadScene(sceneBuildIndex);
    }
}
