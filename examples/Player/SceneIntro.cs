using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 0: the splash. IntroScene picks the next scene; hNetworkMessage is the object the
    /// phone's native layer calls by name from the start (NativeNationAndLanguage).</summary>
    public static void Intro()
    {
        GameObject network = Kit.Obj("hNetworkMessage", null, false);
        network.AddComponent<hNetworkMessage>();
        GameObject root = Kit.Root("Intro");
        Kit.Image("Splash", root);
        root.AddComponent<IntroScene>();
        Kit.Open(network);
        Kit.Open(root);
    }
}
