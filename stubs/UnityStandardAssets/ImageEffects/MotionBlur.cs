// Stand-in for Unity's Standard Assets image effects: the camera motion blur. Drawing it is a
// renderer's work; the scripts only switch it on and off through Behaviour.enabled.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class MotionBlur : Behaviour
    {
    }
}
