using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the scene builders use to make a scene's objects in code, as the editor's scene files would
/// hold them: named objects, UI widgets, buttons wired to a handler, and serialized fields.
/// </summary>
public static class Kit
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>A UI object: a RectTransform, and inactive when the scene holds it hidden.</summary>
    public static GameObject Ui(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<RectTransform>();
        return go;
    }

    /// <summary>The scene's root, inactive while the builder sets the fields, so that Awake and
    /// OnEnable run once the scene is whole, when Open activates it, as a loaded scene does.</summary>
    public static GameObject Root(string name)
    {
        return Obj(name, null, false);
    }

    public static void Open(GameObject root)
    {
        root.SetActive(true);
    }

    public static Text Text(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = Ui(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent, bool active = true)
    {
        return Ui(name, parent, active).AddComponent<Image>();
    }

    /// <summary>A button that calls the handler the scene's button calls, with its argument.</summary>
    public static Button Button(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        GameObject go = Ui(name, parent, active);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        if (onClick != null)
        {
            b.onClick.AddListener(onClick);
        }
        return b;
    }

    /// <summary>A popup or panel, hidden until the game opens it; the Player lists it in `state` while it is open.</summary>
    public static GameObject Popup(string name, GameObject parent)
    {
        GameObject go = Ui(name, parent, false);
        go.AddComponent<PopupMark>();
        return go;
    }

    /// <summary>Sets the size of a UI object's RectTransform (what rect.width / rect.height read).</summary>
    public static GameObject Size(GameObject go, float width, float height)
    {
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return go;
    }

    /// <summary>Blank art where the scene swaps sprites; the size matters only where the code reads it.</summary>
    public static Sprite Sprite(int width = 1, int height = 1)
    {
        return UnityEngine.Sprite.Create(new Texture2D(width, height), new Rect(0f, 0f, width, height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>Blank art, one per index; named "name0", "name1", ... where the Player should tell them apart.</summary>
    public static Sprite[] Sprites(int count, string name = null)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = Sprite();
            sprites[i].name = name == null ? string.Empty : name + i;
        }
        return sprites;
    }

    /// <summary>Sets a serialized field, public or private, as the scene file would.</summary>
    public static void Set(object target, string field, object value)
    {
        System.Type t = target.GetType();
        while (t != null)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (f != null)
            {
                f.SetValue(target, value);
                return;
            }
            t = t.BaseType;
        }
        throw new System.MissingFieldException(target.GetType().Name, field);
    }
}

/// <summary>Marks a builder's popup or panel, so the Player can list the open ones.</summary>
public class PopupMark : MonoBehaviour
{
}
