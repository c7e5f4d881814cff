using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: registers the scene builders, loads scene 0 as a launch does, sends what
/// the phone sends at start-up, and runs the player loop on the stand-in's simulated clock, driven by
/// typed commands (one a line). It prints each scene load, each message the game sends the device,
/// and Application.Quit / OpenURL.
/// </summary>
public static class Player
{
    public const string Usage = "commands: press <button> | tap x y | drag x1 y1 x2 y2 [frames] | key <KeyCode> | wait <seconds> | state | buttons | quit";

    static readonly string[] SceneNames = { "Intro", "Agree", "MoreGames", "Main", "InGame", "Gdpr", "StageSelect" };
    static readonly StringBuilder output = new StringBuilder();
    static bool sceneLoaded;
    static int exceptionsShown;

    /// <summary>True once the game has quit (Application.Quit) or the `quit` command ran.</summary>
    public static bool Ended { get; private set; }

    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        bool echo = Console.IsInputRedirected;
        Console.Write(Launch());
        string line;
        while (!Ended && (line = Console.ReadLine()) != null)
        {
            if (echo)
            {
                Console.WriteLine("> " + line);
            }
            Console.Write(Command(line));
        }
    }

    /// <summary>Starts the game as a launch on the phone does, and runs it past the splash (scene 0)
    /// to the scene IntroScene picks. Returns what it printed.</summary>
    public static string Launch()
    {
        output.Clear();
        Ended = false;
        exceptionsShown = Host.Exceptions.Count;
        // The data and cache folders are the stand-in's settings: a test or the caller may have set
        // them; otherwise Host takes GAME_DATA_DIR / GAME_CACHE_DIR, or ./gamedata and ./gamecache.
        Print("data " + Host.DataPath + "  cache " + Host.CachePath);
        Scenes.RegisterAll();
        Host.SceneLoaded -= OnSceneLoaded;
        Host.SceneLoaded += OnSceneLoaded;
        Host.DeviceMessageSent -= OnDeviceMessage;
        Host.DeviceMessageSent += OnDeviceMessage;
        Host.ApplicationEvent -= OnApplicationEvent;
        Host.ApplicationEvent += OnApplicationEvent;

        try
        {
            Host.LoadScene(0);
            // Scene 0 is built at the end of the first frame; its objects start (hDataManager.Start
            // sets the nation, language and version to their defaults) in the second. The phone's
            // start-up messages come after that, while the splash is up.
            Host.Frame();
            Host.Frame();
            string country = Environment.GetEnvironmentVariable("GAME_COUNTRY");
            if (string.IsNullOrEmpty(country))
            {
                country = MachineCountry();
            }
            string language = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
            if (string.IsNullOrEmpty(language))
            {
                language = "0";
            }
            string version = typeof(hDataManager).Assembly.GetName().Version.ToString(3);
            Print("phone NativeNationAndLanguage " + country.ToLowerInvariant() + "|" + language + ", SetVersionCode " + version);
            Host.SendMessageToObject("hNetworkMessage", "NativeNationAndLanguage", country.ToLowerInvariant() + "|" + language);
            Host.SendMessageToObject("hDataManager", "SetVersionCode", version);
            // The splash: IntroScene moves on after 1.5 seconds.
            for (int i = 0; i < 600 && Host.ActiveScene == 0 && !Ended; i++)
            {
                Step(1);
            }
        }
        catch (Exception e)
        {
            PrintError(e);
        }
        return Take();
    }

    /// <summary>Runs one typed command and returns what it printed.</summary>
    public static string Command(string line)
    {
        string[] words = (line ?? string.Empty).Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return string.Empty;
        }
        float[] n = Numbers(words);
        try
        {
            switch (words[0].ToLowerInvariant())
            {
                case "press":
                    Press(string.Join(" ", words, 1, words.Length - 1));
                    break;
                case "tap" when n.Length == 2:
                    Host.SetMouse(new Vector3(n[0], n[1], 0f), true);
                    Step(1);
                    Host.SetMouse(new Vector3(n[0], n[1], 0f), false);
                    Step(1);
                    break;
                case "drag" when n.Length == 4 || n.Length == 5:
                    Drag(new Vector3(n[0], n[1], 0f), new Vector3(n[2], n[3], 0f), n.Length == 5 ? (int)n[4] : 10);
                    break;
                case "key" when words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key):
                    Host.PressKey(key);
                    Step(2);
                    break;
                case "wait" when n.Length == 1:
                    Step(Math.Max(1, (int)Math.Round(n[0] / Host.FrameTime)));
                    break;
                case "state":
                    State();
                    break;
                case "buttons":
                    Buttons();
                    break;
                case "quit":
                    Ended = true;
                    break;
                default:
                    Print(Usage);
                    break;
            }
        }
        catch (Exception e)
        {
            PrintError(e);
        }
        return Take();
    }

    /// <summary>Clicks the active button of that name (or "name label", for buttons that show a label,
    /// such as the stage buttons): its onClick, with the argument the scene's button passes.</summary>
    static void Press(string name)
    {
        Button found = null;
        foreach (GameObject go in Host.AllObjects())
        {
            Button button = go.GetComponent<Button>();
            if (button != null && go.activeInHierarchy && (go.name == name || go.name + " " + Label(go) == name))
            {
                found = button;
                if (button.enabled && button.interactable)
                {
                    break;
                }
            }
        }
        if (found == null)
        {
            Print("no active button \"" + name + "\" (see `buttons`)");
            return;
        }
        if (!found.enabled || !found.interactable)
        {
            Print("button \"" + name + "\" is not interactable");
            return;
        }
        found.onClick.Invoke();
        Step(1);
    }

    static void Drag(Vector3 from, Vector3 to, int frames)
    {
        frames = Math.Max(1, frames);
        Host.SetMouse(from, true);
        Step(1);
        for (int i = 1; i <= frames; i++)
        {
            Host.SetMouse(from + (to - from) * ((float)i / frames), true);
            Step(1);
        }
        Host.SetMouse(to, false);
        Step(1);
    }

    /// <summary>What the player sees: the scene, the open popups, gold, hints, and in game the moves
    /// left, the stage's stars and the timer.</summary>
    static void State()
    {
        int scene = Host.ActiveScene;
        Print("scene: " + scene + " " + SceneName(scene));
        List<string> popups = new List<string>();
        foreach (GameObject go in Host.AllObjects())
        {
            if (go.activeInHierarchy && (go.GetComponent<PopupMark>() != null || go.name.EndsWith("Popup", StringComparison.Ordinal)))
            {
                popups.Add(go.name);
            }
        }
        Print("popups: " + (popups.Count == 0 ? "-" : string.Join(", ", popups)));

        hDataManager data = UnityEngine.Object.FindObjectOfType<hDataManager>();
        if (data == null)
        {
            return;
        }
        string stars = "-";
        StageStarCheck stageStars = UnityEngine.Object.FindObjectOfType<StageStarCheck>();
        if (stageStars != null && stageStars.Stars != null)
        {
            int shown = 0;
            foreach (GameObject star in stageStars.Stars)
            {
                shown += star != null && star.activeSelf ? 1 : 0;
            }
            stars = shown + " (this stage)";
        }
        else if (data.iStageStars != null)
        {
            int total = 0;
            foreach (int s in data.iStageStars)
            {
                total += s;
            }
            stars = total + " (all stages)";
        }
        TimerText timer = UnityEngine.Object.FindObjectOfType<TimerText>();
        Text timerText = timer != null ? timer.GetComponent<Text>() : null;
        Print("gold: " + data.iGold + "  hints: " + data.iHintItem + "  stars: " + stars);
        Print("moves left: " + (scene == 4 ? data.stage_CurrentMoveCount.ToString(CultureInfo.InvariantCulture) : "-")
            + "  timer: " + (timerText != null ? timerText.text : "-"));
    }

    static void Buttons()
    {
        List<string> names = new List<string>();
        foreach (GameObject go in Host.AllObjects())
        {
            Button button = go.GetComponent<Button>();
            if (button != null && go.activeInHierarchy)
            {
                string label = Label(go);
                string name = label.Length > 0 ? go.name + " " + label : go.name;
                names.Add(button.enabled && button.interactable ? name : name + " (off)");
            }
        }
        // A line of about 100 characters at most, so the list reads in a terminal.
        StringBuilder line = new StringBuilder("buttons:");
        if (names.Count == 0)
        {
            line.Append(" -");
        }
        for (int i = 0; i < names.Count; i++)
        {
            if (line.Length + names[i].Length > 100)
            {
                Print(line.ToString());
                line.Clear().Append(' ');
            }
            line.Append(' ').Append(names[i]).Append(i < names.Count - 1 ? "," : string.Empty);
        }
        Print(line.ToString());
    }

    /// <summary>The text a button shows on a child (the stage number on a stage button), or "".</summary>
    static string Label(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Text text = go.transform.GetChild(i).GetComponent<Text>();
            if (text != null && !string.IsNullOrEmpty(text.text))
            {
                return text.text;
            }
        }
        return string.Empty;
    }

    /// <summary>Runs frames on the simulated clock, one per Host.FrameTime. A scene loaded in the last
    /// frame gets one more, so its objects have started when the command returns.</summary>
    static void Step(int frames)
    {
        exceptionsShown = Math.Min(exceptionsShown, Host.Exceptions.Count);
        for (int i = 0; i < frames && !Ended; i++)
        {
            sceneLoaded = false;
            Host.Frame();
        }
        for (int i = 0; i < 5 && sceneLoaded && !Ended; i++)
        {
            sceneLoaded = false;
            Host.Frame();
        }
        // What the game's scripts threw (the stand-in logs it to stderr, as Unity's console would).
        for (; exceptionsShown < Host.Exceptions.Count; exceptionsShown++)
        {
            PrintError(Host.Exceptions[exceptionsShown]);
        }
    }

    /// <summary>A command's numbers (the words after the first), or none if any is not a number.</summary>
    static float[] Numbers(string[] words)
    {
        float[] numbers = new float[words.Length - 1];
        for (int i = 1; i < words.Length; i++)
        {
            if (!float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i - 1]))
            {
                return new float[0];
            }
        }
        return numbers;
    }

    /// <summary>The machine's country as the flags name them (two letters, lower case); "us" when the
    /// machine names none.</summary>
    static string MachineCountry()
    {
        try
        {
            string code = RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLowerInvariant();
            if (code.Length == 2 && code != "iv")
            {
                return code;
            }
        }
        catch (ArgumentException)
        {
        }
        return "us";
    }

    static string SceneName(int index)
    {
        return index >= 0 && index < SceneNames.Length ? SceneNames[index] : "?";
    }

    static void OnSceneLoaded(int index)
    {
        sceneLoaded = true;
        Print("scene " + index + " " + SceneName(index));
    }

    static void OnDeviceMessage(string message)
    {
        Print("device " + message);
    }

    static void OnApplicationEvent(string message)
    {
        Print("app " + message);
        if (message == "Quit")
        {
            Ended = true;
        }
    }

    static void PrintError(Exception e)
    {
        if (e is System.Reflection.TargetInvocationException && e.InnerException != null)
        {
            e = e.InnerException;
        }
        string where = e.StackTrace == null ? string.Empty : e.StackTrace.Split('\n')[0].Trim();
        Print("error " + e.GetType().Name + ": " + e.Message + (where.Length > 0 ? " (" + where + ")" : string.Empty));
    }

    static void Print(string line)
    {
        output.Append(line).Append('\n');
    }

    static string Take()
    {
        string text = output.ToString();
        output.Clear();
        return text;
    }
}
