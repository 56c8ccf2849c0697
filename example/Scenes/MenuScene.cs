/// <summary>
/// The menu: each mode's best and progress, the mode buttons, scarf colour browsing with its lock,
/// and the share and rate buttons.
/// </summary>
public static class MenuScene
{
    public static void Build()
    {
        Kit.Common(null);
        Kit.Fill(Kit.Obj<ModeMenu>("ModeMenu"));
        Kit.Obj<RateButton>("RateButton");
    }
}
