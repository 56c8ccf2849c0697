/// <summary>
/// The Runner scene, built as its scene file would hold it.
/// </summary>
public static class RunnerScene
{
    public static void Build()
    {
    }
}
