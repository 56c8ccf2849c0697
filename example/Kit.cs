using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// What every scene file holds, and the placeholders for its art: sounds, materials and skyboxes are
/// blank named assets, shared across scenes as assets are.
/// </summary>
public static class Kit
{
    static readonly Dictionary<string, Material> materials = new Dictionary<string, Material>();
    static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    public static Transform Canvas;

    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    public static T Obj<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component
    {
        return Obj(name, parent, x, y, z).AddComponent<T>();
    }

    /// <summary>
    /// A trigger box, as pickups, hazards and checkpoints carry.
    /// </summary>
    public static GameObject Trigger(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = Obj(name, parent, x, y, z);
        g.AddComponent<BoxCollider>().isTrigger = true;
        return g;
    }

    /// <summary>
    /// A solid box of the given size with its top at y.
    /// </summary>
    public static GameObject Ground(string name, Transform parent, float x, float y, float z, float sx = 3, float sz = 10)
    {
        GameObject g = Obj(name, parent, x, y, z);
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(sx, 1, sz);
        box.center = new Vector3(0, -0.5f, 0);
        g.AddComponent<Renderer>().sharedMaterial = Mat("Ground");
        return g;
    }

    /// <summary>
    /// The player as the scene and PlayerPrefab hold it: tagged Player, with a capsule, a body, an
    /// animator, its own audio source and the mode's user control, which brings its character.
    /// </summary>
    public static GameObject Player(Transform parent, Type control, float x = 0, float y = 0, float z = 0)
    {
        GameObject p = Obj("Player", parent, x, y, z);
        p.tag = "Player";
        CapsuleCollider capsule = p.AddComponent<CapsuleCollider>();
        capsule.height = 1.6f;
        capsule.center = new Vector3(0, 0.8f, 0);
        p.AddComponent<Rigidbody>();
        p.AddComponent<Animator>();
        p.AddComponent<AudioSource>();
        if (control != null)
        {
            p.AddComponent(control);
            Fill(p.GetComponent<ThirdPersonCharacterAll>());
        }
        return p;
    }

    /// <summary>
    /// A heart under its holder, which HeartAll destroys when it is picked up.
    /// </summary>
    public static GameObject HeartAll(Transform parent = null)
    {
        GameObject holder = Obj("ItemHeart", parent);
        Trigger("Heart", holder.transform).AddComponent<HeartAll>();
        return holder;
    }

    public static GameObject HourGlassAll(Transform parent = null)
    {
        GameObject hourGlass = Trigger("HourGlass", parent);
        hourGlass.AddComponent<HourGlassAll>();
        return hourGlass;
    }

    /// <summary>
    /// The new high-score notice that the game manager puts on the canvas.
    /// </summary>
    public static GameObject Notice()
    {
        GameObject g = Ui<Image>("NewHighScore", 540, 1200).gameObject;
        g.AddComponent<NewHighScoreNotice>();
        return Prefab(g);
    }

    public static GameObject Prefab(GameObject root)
    {
        return Engine.MakePrefab(root);
    }

    public static Material Mat(string name)
    {
        if (!materials.TryGetValue(name, out Material m))
        {
            materials[name] = m = new Material { name = name };
        }
        return m;
    }

    public static AudioClip Clip(string name)
    {
        if (!clips.TryGetValue(name, out AudioClip c))
        {
            clips[name] = c = new AudioClip { name = name };
        }
        return c;
    }

    public static ParticleSystem Particles(string name)
    {
        ParticleSystem p = Obj<ParticleSystem>(name);
        Prefab(p.gameObject);
        return p;
    }

    public static T Ui<T>(string name, float x = 100, float y = 100, bool active = true) where T : Component
    {
        T c = Obj<T>(name, Canvas, x, y);
        c.gameObject.SetActive(active);
        return c;
    }

    /// <summary>
    /// Main Camera with motion blur, the Canvas, the colour manager with its colours, materials and
    /// skyboxes, the scarf shop's lock manager, the scene loader that the menu's mode buttons and the
    /// modes' home and restart buttons call, and the mode's ads manager and volume slider (the menu
    /// has neither).
    /// </summary>
    public static void Common(Type adsManager, float cameraZ = -10)
    {
        GameObject cam = Obj("Main Camera", null, 0, 5, cameraZ);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<MotionBlur>().enabled = false;
        Canvas = Obj<Canvas>("Canvas").transform;

        ColorManagerAll colors = Obj<ColorManagerAll>("ColorManagerAll");
        colors.gameObject.AddComponent<AudioSource>();
        colors.RandomCol = new[] { new Color(0.2f, 0.4f, 0.6f), new Color(0.6f, 0.2f, 0.3f), new Color(0.3f, 0.6f, 0.2f) };
        colors.randomScrafCol = new[] { Color.white, new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(1, 0, 1) };
        colors.matGround1 = Mat("Ground");
        colors.matGround2 = Mat("Ground2");
        colors.skys = new[] { Sky("Sky1", 0.1f), Sky("Sky2", 0.5f), Sky("Sky3", 0.9f) };
        colors.lerpSkybox = Mat("Skybox");
        colors.scrafMat1 = Mat("Scarf");
        colors.scrafMat2 = Mat("ScarfCloth");
        colors.TapScrafSound = Clip("TapScrafSound");

        ScrafLockManager locks = Obj<ScrafLockManager>("ScrafLockManager");
        locks.totalCoinText = Ui<Text>("totalCoinText");
        locks.unlockButton = Ui<Button>("unlockButton", active: false);
        Obj<MenuScenceUI>("MenuScenceUI");

        if (adsManager != null)
        {
            Obj(adsManager.Name).AddComponent(adsManager);
            Ui<Slider>("volumeSlider").value = 1;
        }
    }

    static Material Sky(string name, float shade)
    {
        Material m = Mat(name);
        m.SetColor("_Color1", new Color(shade, shade, 1f));
        m.SetColor("_Color2", new Color(1f, shade, shade));
        return m;
    }

    /// <summary>
    /// Fills each empty UI, audio, material and particle field of a script with a placeholder named
    /// after the field. Panels, offers, notices and countdowns start hidden, as the screen shows
    /// them only when the game turns them on; the time-slow icon is also its button.
    /// </summary>
    public static void Fill(Component script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value = f.GetValue(script);
            if (value != null && !(value is UnityEngine.Object o && !o))
            {
                continue;
            }
            string n = f.Name;
            bool hidden = new[] { "Panel", "fiveMore", "complete", "CountDown", "collectAll", "Tut", "pivot" }
                .Any(h => n.IndexOf(h, StringComparison.OrdinalIgnoreCase) >= 0);
            Type t = f.FieldType;
            if (t == typeof(Text) || t == typeof(Image) || t == typeof(Button) || t == typeof(Slider))
            {
                // The score panel's texts and the offer's countdown show with their holder.
                string holder = n.StartsWith("cur") || n.StartsWith("best") ? "ScorePanel" : n == "rewardsCountDown" ? "fiveMoreLives" : null;
                Component inside = holder == null ? null : script.GetType().GetField(holder)?.GetValue(script) as Component;
                Component ui = Obj(n, inside != null ? inside.transform : Canvas, 100, 100).AddComponent(t);
                ui.gameObject.SetActive(!hidden || inside != null);
                if (n == "timeWraithIcon")
                {
                    ui.gameObject.AddComponent<Button>();
                }
                f.SetValue(script, ui);
            }
            else if (t == typeof(Canvas))
            {
                f.SetValue(script, Canvas.GetComponent<Canvas>());
            }
            else if (t == typeof(AudioSource))
            {
                f.SetValue(script, Obj<AudioSource>(n, script.transform));
            }
            else if (t == typeof(AudioClip))
            {
                f.SetValue(script, Clip(n));
            }
            else if (t == typeof(AudioClip[]))
            {
                f.SetValue(script, new[] { Clip(n + "0"), Clip(n + "1"), Clip(n + "2") });
            }
            else if (t == typeof(Material))
            {
                f.SetValue(script, Mat(n));
            }
            else if (t == typeof(ParticleSystem))
            {
                f.SetValue(script, Particles(n));
            }
        }
    }
}
