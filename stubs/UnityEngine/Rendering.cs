// Stand-in for Unity's engine (UnityEngine): animators, materials, renderers and particle systems.
// Nothing is drawn or animated; their state is kept for the scripts that read it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string state;

        public float normalizedTime { get; internal set; }

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    /// <summary>
    /// There are no clips or controllers: the state on layer 0 is "Grounded" while the OnGround
    /// parameter is true or unset, else "Airborne".
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public bool applyRootMotion;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetFloat(string name, float value) { floats[name] = value; }

        /// <summary>
        /// Moves the value towards the target, closing deltaTime / dampTime of the gap.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            float current = floats.TryGetValue(name, out float v) ? v : 0f;
            floats[name] = current + (value - current) * Mathf.Clamp01(dampTime > 0 ? deltaTime / dampTime : 1f);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            bool grounded = !bools.TryGetValue("OnGround", out bool onGround) || onGround;
            return new AnimatorStateInfo { state = grounded ? "Grounded" : "Airborne" };
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            foreach (KeyValuePair<string, Color> c in source.colors)
            {
                colors[c.Key] = c.Value;
            }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : new Color(0, 0, 0, 0); }

        /// <summary>
        /// Blends every colour property of the two materials.
        /// </summary>
        public void Lerp(Material start, Material end, float t)
        {
            foreach (string key in start.colors.Keys.Union(end.colors.Keys).ToArray())
            {
                colors[key] = Color.Lerp(start.GetColor(key), end.GetColor(key), t);
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [NonSerialized] bool ownMaterial;

        /// <summary>
        /// The renderer's own copy of its material, made on first use.
        /// </summary>
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                ownMaterial = true;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;

        public MainModule main { get { return new MainModule(this); } }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration
            {
                get { return system.duration; }
                set { system.duration = value; }
            }
        }
    }
}
