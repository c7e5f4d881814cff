using UnityEngine;

/// <summary>
/// The scene builders, one per scene index of the game's build (the order of e_SCENENUM), registered
/// with the stand-in engine. Each builds in code the objects its scene holds for the scripts.
/// </summary>
public static partial class Scenes
{
    public static void RegisterAll()
    {
        Host.RegisterScene(0, Intro);
        Host.RegisterScene(1, Agree);
        Host.RegisterScene(2, MoreGames);
        Host.RegisterScene(3, Main);
        Host.RegisterScene(4, InGame);
        Host.RegisterScene(5, Gdpr);
        Host.RegisterScene(6, StageSelect);
    }
}
