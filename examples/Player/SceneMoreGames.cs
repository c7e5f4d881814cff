using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 2: the promotion view (UIMoregames): the background, 12 game buttons (each with
    /// its button back, icon and got-it badge), the more-games, start and close buttons. Each button is
    /// a MoreButton of its kind (GAME, MORE, START); the close button leaves as start does.</summary>
    public static void MoreGames()
    {
        GameObject root = Kit.Root("MoreGames");
        UIMoregames view = root.AddComponent<UIMoregames>();
        Kit.Set(view, "_imgBg", Kit.Image("Background", root));
        MoreButton[] games = new MoreButton[12];
        for (int i = 0; i < 12; i++)
        {
            games[i] = MoreButtonObject("GameOnClick" + i, root, 0);
            games[i]._imgShadow = Kit.Image("IconBack", games[i].gameObject);
            games[i]._imgIcon = Kit.Image("Icon", games[i].gameObject);
            games[i]._imgGotIt = Kit.Image("GotIt", games[i].gameObject);
        }
        Kit.Set(view, "_moreBtns", games);
        Kit.Set(view, "_imgMore", MoreButtonObject("MoreOnClick", root, 1).GetComponent<Image>());
        Kit.Set(view, "_imgStart", MoreButtonObject("StartOnClick", root, 2).GetComponent<Image>());
        Kit.Set(view, "_imgClose", MoreButtonObject("CloseOnClick", root, 2).GetComponent<Image>());
        Kit.Open(root);
    }

    /// <summary>A button calling MoreButton.OnClick, of kind 0 GAME, 1 MORE or 2 START.</summary>
    static MoreButton MoreButtonObject(string name, GameObject parent, int kind)
    {
        Button button = Kit.Button(name, parent, null);
        MoreButton more = button.gameObject.AddComponent<MoreButton>();
        Type type = typeof(MoreButton).GetNestedType("MOREBUTTON_TYPE", BindingFlags.NonPublic);
        Kit.Set(more, "_type", Enum.ToObject(type, kind));
        button.onClick.AddListener(more.OnClick);
        return more;
    }
}
