/*
 * Flips both cameras' active states, so two cameras starting in opposite states swap on each call.
 */
using UnityEngine;

public class SwitchCam : MonoBehaviour
{
    public static SwitchCam instance;
    public GameObject Cam1;
    public GameObject Cam2;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    public void SwitchCamera()
    {
        Cam1.SetActive(!Cam1.gameObject.activeSelf);
        Cam2.SetActive(!Cam2.gameObject.activeSelf);
    }
}
