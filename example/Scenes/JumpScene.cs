/// <summary>
/// The Jump scene, built as its scene file would hold it.
/// </summary>
public static class JumpScene
{
    public static void Build()
    {
    }
}
