/*
 * Singleton holding the shared speed value that the game manager raises and lowers.
 */
using UnityEngine;

public class SpeedManagerFlipper : MonoBehaviour
{
    public static SpeedManagerFlipper instance;
    public float maxSpeed = 1.5f;
    // Use this for initialization
    void Start ()
    {
        instance = this;
	}
}
