/// <summary>
/// The Menu scene, built as its scene file would hold it.
/// </summary>
public static class MenuScene
{
    public static void Build()
    {
    }
}
