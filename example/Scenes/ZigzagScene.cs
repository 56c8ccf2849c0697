/// <summary>
/// The Zigzag scene, built as its scene file would hold it.
/// </summary>
public static class ZigzagScene
{
    public static void Build()
    {
    }
}
