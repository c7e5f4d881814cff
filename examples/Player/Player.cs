using System;
using System.Collections.Generic;
using System.Globalization;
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
    public const string Usage = "commands: press <button> | tap x y | drag x1 y1 x2 y2 [frames] | pinch x y d1 d2 [frames] | twist x y d degrees [frames] | scroll <object> dy [frames] | key <KeyCode> | wait <seconds> | state | buttons | show <object> | send <object> <method> [arg] | quit";

    static readonly string[] SceneNames = { "Intro", "Agree", "MoreGames", "Main", "InGame", "Gdpr", "StageSelect" };
    static readonly StringBuilder output = new StringBuilder();
    static bool sceneLoaded;
    static int exceptionsShown;

    static bool quitTyped;

    /// <summary>The run is over: `quit` was typed or the game quit (a new world starts afresh).</summary>
    public static bool Ended => quitTyped || Host.QuitRequested;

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
        quitTyped = false;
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
            // The phone's country, as it answers both its start-up message and the game's question.
            string country = Environment.GetEnvironmentVariable("GAME_COUNTRY");
            country = string.IsNullOrEmpty(country) ? MachineCountry() : country.ToLowerInvariant();
            Host.Country = country;
            Host.LoadScene(0);
            // Scene 0 is built at the end of the first frame; its objects start (hDataManager.Start
            // sets the nation, language and version to their defaults) in the second. The phone's
            // start-up messages come after that, while the splash is up.
            Host.Frame();
            Host.Frame();
            string language = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
            if (string.IsNullOrEmpty(language))
            {
                language = "0";
            }
            string version = typeof(hDataManager).Assembly.GetName().Version.ToString(3);
            Print("phone NativeNationAndLanguage " + country + "|" + language + ", SetVersionCode " + version);
            Send("hNetworkMessage", "NativeNationAndLanguage", country + "|" + language);
            Send("hDataManager", "SetVersionCode", version);
            Promotion(country);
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
                    Drag(new Vector3(n[0], n[1], 0f), new Vector3(n[0], n[1], 0f), 0);
                    break;
                case "drag" when n.Length == 4 || n.Length == 5:
                    Drag(new Vector3(n[0], n[1], 0f), new Vector3(n[2], n[3], 0f), n.Length == 5 ? Math.Max(1, (int)n[4]) : 10);
                    break;
                case "pinch" when n.Length == 4 || n.Length == 5:
                    Fingers(new Vector2(n[0], n[1]), n[2], n[3], 0f, n.Length == 5 ? (int)n[4] : 10);
                    break;
                case "twist" when n.Length == 4 || n.Length == 5:
                    Fingers(new Vector2(n[0], n[1]), n[2], n[2], n[3], n.Length == 5 ? (int)n[4] : 10);
                    break;
                case "scroll" when (words.Length == 3 || words.Length == 4) && Numbers(words[1..]).Length == words.Length - 2:
                    float[] s = Numbers(words[1..]);
                    Scroll(words[1], s[0], s.Length == 2 ? (int)s[1] : 10);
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
                case "show" when words.Length >= 2:
                    Show(string.Join(" ", words, 1, words.Length - 1));
                    break;
                case "send" when words.Length >= 3:
                    Callback(words[1], words[2], words.Length > 3 ? line.Trim().Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries)[3] : string.Empty);
                    break;
                case "quit":
                    quitTyped = true;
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

    /// <summary>One finger put down, moved over the frames and lifted, as the phone reports it: the
    /// touch (Input.touches) and the mouse Unity makes of it.</summary>
    static void Drag(Vector3 from, Vector3 to, int frames)
    {
        Vector3 at = from;
        for (int i = 0; i <= frames; i++)
        {
            Vector3 next = frames == 0 ? to : from + (to - from) * ((float)i / frames);
            Host.SetTouches(new Touch(next, next - at, i == 0 ? TouchPhase.Began : TouchPhase.Moved));
            Host.SetMouse(next, true);
            at = next;
            Step(1);
        }
        Host.SetTouches(new Touch(to, Vector2.zero, TouchPhase.Ended));
        Host.SetMouse(to, false);
        Step(1);
        Host.SetTouches();
    }

    /// <summary>Two fingers about a point, from d0 to d1 apart and turned by degrees (counter-clockwise)
    /// over the frames, then lifted, as the phone reports them (Input.touches): a pinch or a twist.</summary>
    static void Fingers(Vector2 center, float d0, float d1, float degrees, int frames)
    {
        frames = Math.Max(1, frames);
        Vector2 a = Vector2.zero, b = Vector2.zero;
        for (int i = 0; i <= frames; i++)
        {
            float t = (float)i / frames, half = (d0 + (d1 - d0) * t) / 2f, rad = degrees * t * (float)Math.PI / 180f;
            Vector2 side = new Vector2((float)Math.Cos(rad), (float)Math.Sin(rad)) * half;
            TouchPhase phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved;
            Host.SetTouches(new Touch(center - side, i == 0 ? Vector2.zero : center - side - a, phase),
                new Touch(center + side, i == 0 ? Vector2.zero : center + side - b, phase));
            a = center - side;
            b = center + side;
            Step(1);
        }
        Host.SetTouches(new Touch(a, Vector2.zero, TouchPhase.Ended), new Touch(b, Vector2.zero, TouchPhase.Ended));
        Step(1);
        Host.SetTouches();
        Step(1);
    }

    /// <summary>A finger put on a UI object (by name), moved up by dy over the frames, then lifted:
    /// pointer down, drag and up go to the object's handlers (or its nearest parent's), as Unity's
    /// EventSystem sends them; the mouse follows the finger for the scripts that read it.</summary>
    static void Scroll(string name, float dy, int frames)
    {
        GameObject target = null;
        foreach (GameObject go in Host.AllObjects())
        {
            if (go.activeInHierarchy && go.name == name && Handler<UnityEngine.EventSystems.IDragHandler>(go) != null)
            {
                target = go;
                break;
            }
        }
        if (target == null)
        {
            Print("no active object \"" + name + "\" that takes a drag");
            return;
        }
        frames = Math.Max(1, frames);
        var data = new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(Screen.width / 2f, Screen.height / 2f) };
        Host.SetMouse(data.position, true);
        Handler<UnityEngine.EventSystems.IPointerDownHandler>(target)?.OnPointerDown(data);
        Step(1);
        for (int i = 1; i <= frames; i++)
        {
            data.delta = new Vector2(0f, dy / frames);
            data.position += data.delta;
            Host.SetMouse(data.position, true);
            Handler<UnityEngine.EventSystems.IDragHandler>(target)?.OnDrag(data);
            Step(1);
        }
        Host.SetMouse(data.position, false);
        Handler<UnityEngine.EventSystems.IPointerUpHandler>(target)?.OnPointerUp(data);
        Step(1);
    }

    /// <summary>The handler of an event on an object: its own component, else its nearest parent's.</summary>
    static T Handler<T>(GameObject go) where T : class
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T handler = t.GetComponent<T>();
            if (handler != null)
            {
                return handler;
            }
        }
        return null;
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
            // A help popup (a copy of Prefabs/HelpPopup) with its solution image and zoom.
            HelpObject help = go.GetComponent<HelpObject>();
            if (go.activeInHierarchy && (go.GetComponent<PopupMark>() != null || go.name.EndsWith("Popup", StringComparison.Ordinal) || help != null))
            {
                popups.Add(help == null || help._totalImg == null ? go.name : go.name + " (" + help._totalImg.name + " "
                    + help._totalImg.transform.localScale.x.ToString("0.0", CultureInfo.InvariantCulture) + "x)");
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
        // What the player hears: the music playing (its clip) and whether effects are on.
        GameObject sound = Host.Find("SoundManager");
        AudioSource music = sound != null ? sound.GetComponent<AudioSource>() : null;
        Print("music: " + (music != null && music.isPlaying && music.clip != null ? music.clip.name : "-")
            + "  effects: " + (sound != null && SoundManager.GetIsEffect() ? "on" : "off"));
        Print("moves left: " + (scene == 4 ? data.stage_CurrentMoveCount.ToString(CultureInfo.InvariantCulture) : "-")
            + "  timer: " + (timerText != null ? timerText.text : "-"));
        Match(data);
        // In game, the view: the camera's zoom and how far the whole cube is turned from its start.
        GameManager game = scene == 4 ? UnityEngine.Object.FindObjectOfType<GameManager>() : null;
        if (game != null && game.TouchCheckParent != null && Camera.main != null)
        {
            Quaternion q = game.TouchCheckParent.transform.localRotation;
            Print("view: field of view " + Camera.main.fieldOfView.ToString("0.#", CultureInfo.InvariantCulture) + "  cube turned "
                + (2 * Math.Acos(Math.Min(1, Math.Abs(q.w))) * 180 / Math.PI).ToString("0", CultureInfo.InvariantCulture) + " degrees");
        }
        // Practice: the shown size's missions (* saved) with their best times, and the timed result.
        foreach (GameObject go in Host.AllObjects())
        {
            SaveFileCheck saves = go.activeInHierarchy ? go.GetComponent<SaveFileCheck>() : null;
            ResultObject result = go.activeInHierarchy ? go.GetComponent<ResultObject>() : null;
            if (saves != null && saves._bestTime != null)
            {
                List<string> best = new List<string>();
                for (int k = 0; k < saves._bestTime.Length; k++)
                {
                    bool saved = saves._simulBt[k].GetComponent<Image>().sprite == saves._savedBtImg;
                    best.Add((k + 1) + (saved ? "* " : " ") + saves._bestTime[k].GetComponent<Text>().text);
                }
                Print("missions " + saves._cubeSize + "x" + saves._cubeSize + ": " + string.Join(", ", best));
            }
            if (result != null && result.SimulResultPopup != null && result.SimulResultPopup.activeInHierarchy)
            {
                Print("result: mission " + data.gameStyle + " " + data.stage_cubeSize + "x" + data.stage_cubeSize
                    + "  time " + result.Simul_CrtText.GetComponent<Text>().text + "  best " + result.Simul_BestText.GetComponent<Text>().text);
            }
            // The stage result: its stars as shown, this run's time and the best, the coin if any.
            if (result != null && data.gameStyle == 0 && result.ResultPopup != null && result.ResultPopup.activeInHierarchy)
            {
                int shown = (result.OneStar.activeSelf ? 1 : 0) + (result.TwoStar.activeSelf ? 1 : 0) + (result.ThreeStar.activeSelf ? 1 : 0);
                ResultTimeText time = result.ResultPopup.GetComponentsInChildren<ResultTimeText>()[0];
                Print("result: stage " + data.stage_stageNum[data.stage_cubeSize - 2] + " " + data.stage_cubeSize + "x" + data.stage_cubeSize
                    + "  stars " + shown + "  time " + time.GetComponent<Text>().text + "  best " + time.BestTime.GetComponent<Text>().text
                    + "  coin " + (result.ResultGoldText.activeSelf ? result.ResultGoldText.GetComponent<Text>().text : "-"));
            }
        }
    }

    /// <summary>In a match: the header (names and flags), the map (row of `multi`: the scramble), the
    /// start count, the time gauge (of 30) and the computer; then the result as its art shows it.</summary>
    static void Match(hDataManager data)
    {
        MultiObjectSet header = UnityEngine.Object.FindObjectOfType<MultiObjectSet>();
        MultiProgress gauge = UnityEngine.Object.FindObjectOfType<MultiProgress>();
        if (header == null || gauge == null)
        {
            return;
        }
        string Flag(GameObject go) => go.GetComponent<Image>().sprite?.name ?? "-";
        MultiStartCount count = UnityEngine.Object.FindObjectOfType<MultiStartCount>();
        CubeAIMove computer = UnityEngine.Object.FindObjectOfType<CubeAIMove>();
        Print("match: " + header.MyName.GetComponent<Text>().text + " (" + Flag(header.MyFlag) + ") vs "
            + header.OppName.GetComponent<Text>().text + " (" + Flag(header.OppFlag) + ")  map " + data.iMultiDataKind
            + "  count " + (count != null ? "on" : "done") + "  gauge " + gauge.gage.ToString("0.00", CultureInfo.InvariantCulture)
            + (gauge.GetComponent<Image>().sprite == gauge.RedGage ? " red" : string.Empty)
            + "  computer " + (!data.bIsAI ? "-" : computer.IsAIStart ? "playing" : "waiting"));
        MultiResultObject result = UnityEngine.Object.FindObjectOfType<MultiResultObject>();
        if (result != null && result._ResultPopup_Multi.activeInHierarchy)
        {
            Sprite art = result._WinLoseTextImg.GetComponent<Image>().sprite;
            Print("result: " + (art == result.winImg ? "win" : art == result.loseImg ? "lose" : art == result.drawImg ? "draw" : "-")
                + "  wins " + result._winCount.GetComponent<Text>().text + "  losses " + result._loseCount.GetComponent<Text>().text
                + "  rematch " + (result._RetryBt.GetComponent<Button>().interactable ? "on" : "off"));
        }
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

    /// <summary>What the player sees of each active object of that name: its place (local x, y), its
    /// text or its art (the sprite's name, where the scene names its art), and a button's state.</summary>
    static void Show(string name)
    {
        int found = 0;
        foreach (GameObject go in Host.AllObjects())
        {
            if (go.name != name || !go.activeInHierarchy)
            {
                continue;
            }
            found++;
            Vector3 p = go.transform.localPosition;
            string line = name + ": at " + p.x.ToString("0.#", CultureInfo.InvariantCulture) + " " + p.y.ToString("0.#", CultureInfo.InvariantCulture);
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Button button = go.GetComponent<Button>();
            if (text != null)
            {
                line += "  text \"" + text.text.TrimEnd().Replace("\n", "\\n") + "\"";
            }
            if (image != null && image.sprite != null && image.sprite.name.Length > 0)
            {
                line += "  art " + image.sprite.name;
            }
            if (button != null && !button.interactable)
            {
                line += "  (off)";
            }
            Print(line);
        }
        if (found == 0)
        {
            Print("no active object \"" + name + "\"");
        }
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
            // The phone's network answers within a frame: what the game fetches is in before it runs on.
            Host.WaitForDownloads();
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

    /// <summary>With the promotion file server's address set (GAME_PROMO_SERVER), the phone names its
    /// installed games (GAME_INSTALLED, comma separated) and the more-games and cross promotion feeds
    /// (cross kind GAME_CROSS_KIND: 1 the notify address fixed in the code, the default; 0 the server's
    /// cross.json).</summary>
    static void Promotion(string country)
    {
        string server = (Environment.GetEnvironmentVariable("GAME_PROMO_SERVER") ?? string.Empty).TrimEnd('/');
        if (server.Length == 0)
        {
            return;
        }
        foreach (string package in (Environment.GetEnvironmentVariable("GAME_INSTALLED") ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            Send("MoreManager", "NativeInstallPackage", package.Trim());
        }
        string more = "AOS_PACKAGE|png|" + country + "|com.velrovo.cubepuzzle|" + server + "/more.json|1|0";
        string kind = Environment.GetEnvironmentVariable("GAME_CROSS_KIND") == "0" ? "0" : "1";
        string cross = "AOS_PACKAGE|png|IMG_URL_720|" + kind + "|com.velrovo.cubepuzzle|" + server + "/cross.json|1";
        Print("phone NativeMoreSet " + more + ", NativeCrossSet " + cross);
        Send("MoreManager", "NativeMoreSet", more);
        Send("CrossManager", "NativeCrossSet", cross);
    }

    /// <summary>The `send` command: a callback the phone sends unasked, by object and method name, with
    /// the rest of the line as its argument, then a frame. Never a purchase: billing answers unpaid, and
    /// only a test's own call delivers one (RecvInappPurchase).</summary>
    static void Callback(string objectName, string method, string arg)
    {
        if (method == "RecvInappPurchase")
        {
            Print("refused: no purchase comes from the phone (billing answers unpaid)");
            return;
        }
        Send(objectName, method, arg);
        Step(1);
    }

    /// <summary>A call from the phone's native layer by object name (UnitySendMessage).</summary>
    static void Send(string objectName, string method, string arg)
    {
        if (!Host.SendMessageToObject(objectName, method, arg))
        {
            Print("phone: no active object \"" + objectName + "\" with " + method);
        }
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
