// Part of the plain stand-in for the Unity engine: assets (TextAsset, AudioClip, Texture2D, Sprite),
// Texture2D.LoadImage reading a PNG/JPEG's size, and Resources.Load from the Resources folder,
// with .prefab files (JSON) built into inactive template GameObjects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset() { }
        public string text { get; internal set; } = "";
        public override string ToString() => text;
    }

    /// <summary>
    /// This clip holds only its name, with no samples, length or channels, unlike Unity's
    /// AudioClip.
    /// </summary>
    public sealed class AudioClip : Object { internal AudioClip() { } }

    public enum FilterMode { Bilinear = 1 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal static readonly Texture2D white = new Texture2D(4, 4) { nameField = "UnityWhite" };
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }
        public Texture2D texture { get; private set; }
        /// <summary>
        /// The pivot argument is ignored in this stub, while Unity stores it as the sprite's pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, nameField = texture?.nameField ?? "" };
    }

    public static class ImageConversion
    {
        // Reads the size of a PNG (IHDR) or JPEG (SOF); anything else is refused and the texture kept.
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            if (tex is null || data == null) return false;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G'
                && data[12] == 'I' && data[13] == 'H' && data[14] == 'D' && data[15] == 'R')
            {
                int w = BE(data, 16), h = BE(data, 20);
                if (w <= 0 || h <= 0) return false;
                tex.width = w; tex.height = h;
                return true;
            }
            if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < data.Length)
                {
                    if (data[i] != 0xFF) { i++; continue; }
                    byte m = data[i + 1];
                    if (m == 0xFF) { i++; continue; }
                    if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7)) { i += 2; continue; }
                    int len = (data[i + 2] << 8) | data[i + 3];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        int h = (data[i + 5] << 8) | data[i + 6], w = (data[i + 7] << 8) | data[i + 8];
                        if (w <= 0 || h <= 0) return false;
                        tex.width = w; tex.height = h;
                        return true;
                    }
                    if (m == 0xD9 || m == 0xDA) break;
                    i += 2 + len;
                }
            }
            return false;
        }
        static int BE(byte[] d, int o) => (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3];
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] textExt = { ".txt", ".csv", ".json", ".bytes", ".xml", ".html", ".htm", ".yaml" };
        static readonly string[] soundExt = { ".wav", ".ogg", ".mp3", ".aif", ".aiff" };
        static readonly string[] imageExt = { ".png", ".jpg", ".jpeg" };

        internal static void ClearCache() => cache.Clear();

        public static Object Load(string path) => Load(path, null);
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        static Object Load(string path, Type want)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string file = FindFile(path);
            if (file == null) return null;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            bool image = imageExt.Contains(ext);
            string kind = image && want == typeof(Sprite) ? "sprite" : "";
            string key = file + "|" + kind;
            if (cache.TryGetValue(key, out var hit)) return hit;
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset = null;
            if (textExt.Contains(ext))
            {
                asset = new TextAsset { nameField = name, text = File.ReadAllText(file) };
            }
            else if (soundExt.Contains(ext)) asset = new AudioClip { nameField = name };
            else if (image)
            {
                var tex = new Texture2D(2, 2) { nameField = name };
                tex.LoadImage(File.ReadAllBytes(file));
                asset = kind == "sprite" ? Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : tex;
                if (asset is Sprite) asset.nameField = name;
            }
            else if (ext == ".prefab") asset = Prefab.Build(file);
            if (asset != null) cache[key] = asset;
            return asset;
        }

        static string FindFile(string path)
        {
            string baseDir = Host.ResourcesPath;
            var parts = path.Replace('\\', '/').Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            string dir = baseDir;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                string next = Path.Combine(dir, parts[i]);
                if (!Directory.Exists(next))
                {
                    if (!Directory.Exists(dir)) return null;
                    next = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
                    if (next == null) return null;
                }
                dir = next;
            }
            if (!Directory.Exists(dir)) return null;
            string last = parts[parts.Length - 1];
            var files = Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            return files.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == last)
                ?? files.FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), last, StringComparison.OrdinalIgnoreCase));
        }
    }

    // Builds a template GameObject from a .prefab file (JSON): name, active, layer, position, euler,
    // scale, components [{type, fields}], children. As a Unity prefab holds references inside itself,
    // a field of an Object type given a string names an object by its path of child names from the
    // root ("" the root, "ScrollRange", "A/B"), and a UnityEvent field (a Button's onClick) given
    // "Type.Method" gets a persistent listener: that method of the root's component of that type.
    internal static class Prefab
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static List<Action<GameObject>> links;

        internal static GameObject Build(string file)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(file));
            bool was = World.buildingTemplate;
            World.buildingTemplate = true;
            links = new List<Action<GameObject>>();
            try
            {
                var root = Node(doc.RootElement, null);
                foreach (var link in links) link(root);
                return root;
            }
            finally { World.buildingTemplate = was; links = null; }
        }

        static Transform ChildAt(GameObject root, string path)
        {
            Transform t = root.transform;
            foreach (var part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
                t = t?.children.FirstOrDefault(c => c.gameObject.nameField == part);
            return t;
        }

        static GameObject Node(JsonElement e, Transform parent)
        {
            var g = new GameObject(e.TryGetProperty("name", out var n) ? n.GetString() : "GameObject");
            if (e.TryGetProperty("active", out var a)) g.activeSelfField = a.GetBoolean();
            if (e.TryGetProperty("layer", out var l)) g.layer = l.GetInt32();
            if (e.TryGetProperty("components", out var comps))
                foreach (var c in comps.EnumerateArray())
                {
                    string tn = c.GetProperty("type").GetString();
                    Component comp;
                    if (tn == "RectTransform") comp = g.MakeRectTransform();
                    else if (tn == "Transform") comp = g.transform;
                    else
                    {
                        var t = Resolve(tn);
                        if (t == null) { Debug.LogError("Prefab " + g.nameField + ": unknown component type " + tn); continue; }
                        comp = g.AddComponent(t);
                    }
                    if (c.TryGetProperty("fields", out var fields))
                        foreach (var f in fields.EnumerateObject()) SetMember(comp, f.Name, f.Value);
                }
            var tr = g.transform;
            if (!(parent is null)) { tr.parentT = parent; parent.children.Add(tr); }
            if (e.TryGetProperty("position", out var p)) tr.lp = Vec(p);
            if (e.TryGetProperty("euler", out var r)) tr.lr = Quaternion.Euler(Vec(r));
            if (e.TryGetProperty("scale", out var s)) tr.ls = Vec(s);
            if (e.TryGetProperty("children", out var ch))
                foreach (var c in ch.EnumerateArray()) Node(c, tr);
            return g;
        }

        static Vector3 Vec(JsonElement e)
        {
            var v = e.EnumerateArray().Select(x => x.GetSingle()).ToArray();
            return new Vector3(v.Length > 0 ? v[0] : 0, v.Length > 1 ? v[1] : 0, v.Length > 2 ? v[2] : 0);
        }

        internal static Type Resolve(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            t = typeof(Object).Assembly.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
            if (t == null)
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm == typeof(Object).Assembly) continue;
                    Type[] all;
                    try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { all = ex.Types.Where(x => x != null).ToArray(); }
                    t = all.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                    if (t != null) break;
                }
            if (t != null) types[name] = t;
            return t;
        }

        static void SetMember(object target, string name, JsonElement v)
        {
            const BindingFlags bf = BindingFlags.Instance | BindingFlags.Public;
            var type = target.GetType();
            var f = type.GetField(name, bf);
            var p = f == null ? type.GetProperty(name, bf) : null;
            var mt = f?.FieldType ?? p?.PropertyType;
            if (mt == null || (p != null && !p.CanWrite)) { Debug.LogError("Prefab field " + type.Name + "." + name + " not found"); return; }
            if (v.ValueKind == JsonValueKind.String && (typeof(Object).IsAssignableFrom(mt) || mt == typeof(Events.UnityEvent)))
            {
                string s = v.GetString();
                links.Add(root =>
                {
                    if (mt == typeof(Events.UnityEvent))
                    {
                        int dot = s.LastIndexOf('.');
                        var comp = root.GetComponent(Resolve(s.Substring(0, dot)));
                        ((Events.UnityEvent)(f != null ? f.GetValue(target) : p.GetValue(target))).AddPersistentListener(comp, s.Substring(dot + 1));
                        return;
                    }
                    var t = ChildAt(root, s);
                    object o = t is null ? null : mt == typeof(GameObject) ? t.gameObject : (object)t.gameObject.GetComponent(mt);
                    if (o == null) Debug.LogError("Prefab field " + type.Name + "." + name + ": no " + mt.Name + " at \"" + s + "\"");
                    if (f != null) f.SetValue(target, o); else p.SetValue(target, o);
                });
                return;
            }
            object val = Convert(v, mt);
            if (f != null) f.SetValue(target, val); else p.SetValue(target, val);
        }

        static object Convert(JsonElement v, Type t)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.Number:
                    if (t.IsEnum) return Enum.ToObject(t, v.GetInt32());
                    return System.Convert.ChangeType(v.GetDouble(), t, System.Globalization.CultureInfo.InvariantCulture);
                case JsonValueKind.String:
                    if (t.IsEnum) return Enum.Parse(t, v.GetString());
                    return v.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Array:
                    var a = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                    if (t == typeof(Vector2)) return new Vector2(a[0], a[1]);
                    if (t == typeof(Vector3)) return new Vector3(a[0], a[1], a.Length > 2 ? a[2] : 0);
                    if (t == typeof(Color)) return new Color(a[0], a[1], a[2], a.Length > 3 ? a[3] : 1);
                    if (a.Length == 4) return new Color(a[0], a[1], a[2], a[3]);
                    return a.Length == 2 ? (object)new Vector2(a[0], a[1]) : new Vector3(a[0], a[1], a[2]);
                default: return null;
            }
        }
    }
}
