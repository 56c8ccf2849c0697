/// <summary>
/// The Flipper scene, built as its scene file would hold it.
/// </summary>
public static class FlipperScene
{
    public static void Build()
    {
    }
}
