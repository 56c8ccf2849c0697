// Stand-in for Unity's Standard Assets cross-platform input. The scripts name its namespace only
// in `using` lines, so the class is empty.
namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
    }
}
