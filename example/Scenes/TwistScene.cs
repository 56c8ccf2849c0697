/// <summary>
/// The Twist scene, built as its scene file would hold it.
/// </summary>
public static class TwistScene
{
    public static void Build()
    {
    }
}
