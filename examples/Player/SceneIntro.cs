using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 0: the splash. IntroScene picks the next scene; hNetworkMessage is the object the
    /// phone's native layer calls by name from the start (NativeNationAndLanguage), as are MoreManager
    /// and CrossManager (NativeMoreSet, NativeInstallPackage, NativeCrossSet); JSONLoader fetches the
    /// push topic feed on start.</summary>
    public static void Intro()
    {
        GameObject network = Kit.Obj("hNetworkMessage", null, false);
        network.AddComponent<hNetworkMessage>();
        Kit.Obj("MoreManager").AddComponent<MoreManager>();
        Kit.Obj("CrossManager").AddComponent<CrossManager>();
        Kit.Obj("JSONLoader").AddComponent<JSONLoader>();
        GameObject root = Kit.Root("Intro");
        Kit.Image("Splash", root);
        root.AddComponent<IntroScene>();
        Kit.Open(network);
        Kit.Open(root);
    }
}
