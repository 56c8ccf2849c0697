// Stand-in for Unity's engine (UnityEngine): saved settings, sound, input, cameras, logging and the
// application. Values live in memory for the process; nothing reaches a device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static float GetFloat(string key) { return floats.TryGetValue(key, out float v) ? v : 0f; }
        public static void SetFloat(string key, float value) { floats[key] = value; }
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }

        public static void DeleteAll()
        {
            floats.Clear();
            ints.Clear();
        }
    }

    public static class QualitySettings
    {
        static int level = 2;

        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        /// <summary>
        /// The clip this source last played, for the host.
        /// </summary>
        public AudioClip lastPlayed { get; private set; }

        public void Play()
        {
            lastPlayed = clip;
        }
    }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }

        /// <summary>
        /// Prints the address; nothing is opened.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Gizmos
    {
        /// <summary>
        /// Editor drawing: nothing to do here.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// Set by the host from the pointer it is handed.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float v) ? v : 0f;
        }

        /// <summary>
        /// For the host: what GetAxis gives from now on.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }

    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 100f;
        static readonly Vector3 screenCentre = new Vector3(540f, 960f, 0f);

        /// <summary>
        /// The enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        /// <summary>
        /// One linear mapping around the camera: 100 pixels a unit from the screen's centre, depth
        /// in z; ScreenToWorldPoint is its inverse.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x * PixelsPerUnit + screenCentre.x, d.y * PixelsPerUnit + screenCentre.y, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - screenCentre.x) / PixelsPerUnit,
                                                    (position.y - screenCentre.y) / PixelsPerUnit, position.z);
        }
    }
}
