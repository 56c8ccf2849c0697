/// <summary>
/// The Speed scene, built as its scene file would hold it.
/// </summary>
public static class SpeedScene
{
    public static void Build()
    {
    }
}
