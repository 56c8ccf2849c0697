/// <summary>
/// The Classic scene, built as its scene file would hold it.
/// </summary>
public static class ClassicScene
{
    public static void Build()
    {
    }
}
