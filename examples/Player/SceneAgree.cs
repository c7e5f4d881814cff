using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 1: the terms. Two boxes to tick; each tick image shows only once its box is ticked.</summary>
    public static void Agree()
    {
        GameObject root = Kit.Root("Agree");
        AgreeScene scene = root.AddComponent<AgreeScene>();
        Button use = Kit.Button("agreeUse", root, scene.agreeUse);
        Button info = Kit.Button("agreeInfo", root, scene.agreeInfo);
        Image useTick = Kit.Image("AgreeUseTick", use.gameObject);
        Image infoTick = Kit.Image("AgreeInfoTick", info.gameObject);
        useTick.enabled = false;
        infoTick.enabled = false;
        Kit.Set(scene, "_imgAgreeUse", useTick);
        Kit.Set(scene, "_imgAgreeInfo", infoTick);
        Kit.Open(root);
    }
}
