public static partial class Scenes
{
    /// <summary>Scene 2: the promotion view (UIMoreGames). Built in a later issue; empty for now.</summary>
    public static void MoreGames()
    {
    }
}
