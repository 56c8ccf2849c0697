// Stand-in for Unity's engine (UnityEngine): the player loop that runs the scripts. The scene, its
// objects, messages, coroutines, frames and the time they take live here; Engine.RegisterScene,
// Engine.Run and Engine.LiveObjects are for the host that plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        internal const float fixedStep = 0.02f;

        /// <summary>
        /// The frame's time scaled by timeScale; in FixedUpdate the scaled physics step.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        /// <summary>The frame's real time, whatever timeScale is.</summary>
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static long counter;
        static long frame;
        static float scaledTime;
        static float fixedTime;
        static bool building;

        internal static long NextOrder() { return ++counter; }

        internal static void AddToScene(GameObject g)
        {
            g.inScene = true;
            scene.Add(g);
        }

        /// <summary>
        /// The live objects of the scene (prefabs and destroyed objects left out), oldest first.
        /// </summary>
        public static IEnumerable<GameObject> LiveObjects()
        {
            return scene.Where(g => !g.destroyed).ToArray();
        }

        /// <summary>
        /// For the host: keeps a built object and its children out of the scene, as a prefab asset.
        /// </summary>
        public static GameObject MakePrefab(GameObject root)
        {
            foreach (Transform t in root.GetComponentsInChildrenAll())
            {
                t.gameObject.inScene = false;
                scene.Remove(t.gameObject);
            }
            return root;
        }

        static IEnumerable<Transform> GetComponentsInChildrenAll(this GameObject g)
        {
            yield return g.transform;
            foreach (Transform c in g.transform.children.ToArray())
            {
                foreach (Transform t in c.gameObject.GetComponentsInChildrenAll())
                {
                    yield return t;
                }
            }
        }

        /// <summary>
        /// For the host: the code that builds a scene, run when SceneManager.LoadScene names it.
        /// </summary>
        public static void RegisterScene(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        internal static void Load(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
            {
                throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            }
            foreach (GameObject g in scene)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            scene.Clear();
            coroutines.Clear();
            destroys.Clear();
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject g in scene.ToArray())
            {
                if (g.activeInHierarchy)
                {
                    g.components.ToList().ForEach(Awake);
                }
            }
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (building || m == null || m.awoken || !c.gameObject.inScene || !c.gameObject.activeInHierarchy)
            {
                return;
            }
            m.awoken = true;
            Call(m, "Awake", null);
        }

        internal static void AwakeHierarchy(GameObject g)
        {
            foreach (Transform t in g.GetComponentsInChildrenAll())
            {
                t.gameObject.components.ToList().ForEach(Awake);
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(flags).FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>
        /// Calls a message on a script, with or without its one parameter; what it throws is written
        /// out with its stack and the frame goes on.
        /// </summary>
        internal static void Call(Component c, string name, object arg)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && c is MonoBehaviour mb)
                {
                    StartCoroutine(mb, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            if (Step(co))
            {
                coroutines.Add(co);
            }
            return co;
        }

        /// <summary>
        /// Runs the routine up to its next yield; false once it has ended.
        /// </summary>
        static bool Step(Coroutine co)
        {
            co.lastFrame = frame;
            try
            {
                if (!co.routine.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
            // Any yielded value other than WaitForSeconds, a yielded Coroutine included, lets the
            // routine go on at the next frame. In Unity, a routine that yields a Coroutine waits
            // until that coroutine has finished.
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            co.resumeAt = wait != null ? scaledTime + wait.seconds : scaledTime;
            return true;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null))
            {
                destroys.Add(new KeyValuePair<Object, float>(obj, scaledTime + delay));
            }
        }

        /// <summary>
        /// For the host: destroys what is due now, as the end of a frame does.
        /// </summary>
        public static void ProcessDestroys()
        {
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
            {
                if (d.Value <= scaledTime)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
        }

        static void DestroyNow(Object obj)
        {
            // Here, destroying a Transform destroys its whole GameObject and the children. Unity
            // refuses to destroy a Transform and logs an error instead.
            if (obj is Component c && !(obj is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = obj as GameObject ?? (obj as Transform)?.gameObject;
            if (g == null || g.destroyed)
            {
                return;
            }
            foreach (Transform t in g.GetComponentsInChildrenAll().ToArray())
            {
                t.gameObject.destroyed = true;
                t.gameObject.components.ForEach(x => x.destroyed = true);
                scene.Remove(t.gameObject);
            }
            g.transform.SetParent(null, false);
        }

        /// <summary>
        /// For the host: runs the frames of that many seconds of real time.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++)
            {
                Frame(FrameTime);
            }
        }

        static IEnumerable<MonoBehaviour> Scripts(bool startedOnly)
        {
            return scene.ToArray().Where(g => !g.destroyed && g.activeInHierarchy)
                        .SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>()
                        .Where(m => m.enabled && (!startedOnly || m.started));
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour m in Scripts(true))
            {
                if (!m.destroyed && m.gameObject.activeInHierarchy)
                {
                    Call(m, message, null);
                }
            }
        }

        /// <summary>
        /// One frame: Start for new scripts, FixedUpdate once for each 0.02 s of scaled time, Update,
        /// coroutines, LateUpdate, then the destroys that are due.
        /// </summary>
        public static void Frame(float realSeconds)
        {
            // The only engine messages that reach scripts here are Awake, Start, FixedUpdate,
            // Update and LateUpdate. Unity also sends others, such as OnEnable, OnDisable and
            // OnDestroy.
            frame++;
            Time.unscaledDeltaTime = realSeconds;
            float scaled = realSeconds * Time.timeScale;
            scaledTime += scaled;
            foreach (MonoBehaviour m in Scripts(false).Where(s => !s.started).ToArray())
            {
                if (!m.destroyed && !m.started)
                {
                    m.started = true;
                    Call(m, "Start", null);
                }
            }
            fixedTime += scaled;
            while (fixedTime >= Time.fixedStep - 1e-6f)
            {
                fixedTime -= Time.fixedStep;
                Time.deltaTime = Time.fixedStep;
                Send("FixedUpdate");
            }
            Time.deltaTime = scaled;
            Send("Update");
            foreach (Coroutine co in coroutines.ToArray())
            {
                // Coroutines here stop only when their script is destroyed. Unity also stops them
                // when the script's GameObject is deactivated.
                if (co.owner.destroyed)
                {
                    coroutines.Remove(co);
                }
                else if (co.lastFrame < frame && co.resumeAt <= scaledTime && !Step(co))
                {
                    coroutines.Remove(co);
                }
            }
            Send("LateUpdate");
            ProcessDestroys();
        }

        internal static Transform TransformOf(Object o)
        {
            return o is GameObject g ? g.transform : ((Component)o).transform;
        }

        /// <summary>
        /// Copies the whole hierarchy; references to objects inside it point at their copies.
        /// </summary>
        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = TransformOf(original).gameObject;
            GameObject copy = CopyObject(root, null, map);
            copy.name = root.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            AwakeHierarchy(copy);
            return (T)map[original];
        }

        static GameObject CopyObject(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            bool wasBuilding = building;
            building = true;
            GameObject to = new GameObject(from.name) { tag = from.tag, layer = from.layer };
            to.SetActive(from.activeSelf);
            to.transform.SetParent(parent, false);
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (Component c in from.components.Skip(1))
            {
                Component d = (Component)Activator.CreateInstance(c.GetType());
                d.owner = to;
                d.order = NextOrder();
                to.components.Add(d);
                map[c] = d;
            }
            building = wasBuilding;
            foreach (Transform child in from.transform.children)
            {
                CopyObject(child.gameObject, to.transform, map);
            }
            return to;
        }

        /// <summary>
        /// The engine's own components keep all their state; scripts keep their serialized fields
        /// (public or [SerializeField]) and their private fields' initial values.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == engine;
                    if (serialized && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (value is Array array)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++)
                {
                    result.SetValue(Remap(array.GetValue(i), map), i);
                }
                return result;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList result = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    result.Add(Remap(item, map));
                }
                return result;
            }
            // Any other reference, such as an instance of a plain [Serializable] class, is shared
            // by the original and the copy. Unity's Instantiate gives the copy its own instance.
            return value;
        }
    }
}
