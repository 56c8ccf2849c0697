// Stand-in for Unity's engine (UnityEngine.SceneManagement): loading the scenes that the host registered.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Destroys the old scene's objects and builds the one registered under that name.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Scene old = active;
            active = new Scene { name = sceneName };
            Engine.Load(sceneName);
            activeSceneChanged?.Invoke(old, active);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
