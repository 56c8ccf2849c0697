using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The engine's part: the scenes as their scene files would hold them, and the events that the
/// physics engine, the UI and the pointer would hand in, one line each.
/// </summary>
public static class Host
{
    static Host()
    {
        Engine.RegisterScene("Menu", MenuScene.Build);
        Engine.RegisterScene("Classic", ClassicScene.Build);
        Engine.RegisterScene("Runner", RunnerScene.Build);
        Engine.RegisterScene("Jump", JumpScene.Build);
        Engine.RegisterScene("Speed", SpeedScene.Build);
        Engine.RegisterScene("Zigzag", ZigzagScene.Build);
        Engine.RegisterScene("Flipper", FlipperScene.Build);
        Engine.RegisterScene("Twist", TwistScene.Build);
    }

    /// <summary>
    /// Loads a scene and runs its first frame.
    /// </summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(Engine.FrameTime);
    }

    /// <summary>
    /// The newest live object whose name starts with the given text.
    /// </summary>
    public static GameObject Find(string name)
    {
        return Engine.LiveObjects().LastOrDefault(g => g.name.StartsWith(name, StringComparison.Ordinal) && g.activeInHierarchy);
    }

    /// <summary>
    /// Hands in one event; each but show, mouse and axis is followed by a frame.
    /// </summary>
    public static void Execute(string line)
    {
        string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#"))
        {
            return;
        }
        try
        {
            switch (w[0])
            {
                case "touch":
                case "leave":
                    if (w.Length < 2) goto default;
                    Contact(w[1], w.Length > 2 ? w[2] : null, w[0] == "touch");
                    break;
                case "click":
                    if (w.Length < 3) goto default;
                    Click(w[1], w[2], w.Length > 3 ? w[3] : null);
                    break;
                case "slide":
                    if (w.Length < 3) goto default;
                    Slider slider = Find(w[1])?.GetComponent<Slider>();
                    if (slider == null)
                    {
                        Console.WriteLine("no live slider " + w[1]);
                        return;
                    }
                    slider.value = Number(w[2]);
                    break;
                case "mouse":
                    if (w.Length < 3) goto default;
                    Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
                    return;
                case "axis":
                    if (w.Length < 3) goto default;
                    Input.SetAxis(string.Join(" ", w, 1, w.Length - 2), Number(w[w.Length - 1]));
                    return;
                case "wait":
                    if (w.Length < 2) goto default;
                    Engine.Run(Number(w[1]));
                    return;
                case "show":
                    Show();
                    return;
                default:
                    Console.WriteLine("unknown event: " + line);
                    return;
            }
        }
        catch (FormatException)
        {
            Console.WriteLine("not a number in: " + line);
            return;
        }
        Engine.ProcessDestroys();
        Engine.Frame(Engine.FrameTime);
    }

    /// <summary>
    /// BY's collider (the player by default) meets the target, unless the two layers ignore each
    /// other or the target's collider is off.
    /// </summary>
    static void Contact(string name, string byName, bool enter)
    {
        GameObject by = byName == null ? GameObject.FindGameObjectWithTag("Player") : Find(byName);
        GameObject target = Find(name);
        if (by == null || target == null)
        {
            Console.WriteLine("nothing live is named " + (target == null ? name : byName ?? "Player"));
            return;
        }
        Collider own = target.GetComponent<Collider>();
        if ((own != null && !own.enabled) || Physics.GetIgnoreLayerCollision(by.layer, target.layer))
        {
            Console.WriteLine(target.name + " does not meet " + by.name);
            return;
        }
        Collider other = by.GetComponent<Collider>();
        if (enter)
        {
            target.SendMessage("OnTriggerEnter", other);
            target.SendMessage("OnTriggerStay", other);
            target.SendMessage("OnCollisionEnter", new Collision(by));
        }
        else
        {
            target.SendMessage("OnTriggerExit", other);
        }
    }

    /// <summary>
    /// A UI event calls a public method on a component of the object; the argument is a number,
    /// the name of an object whose component the method takes, or a text.
    /// </summary>
    static void Click(string name, string method, string arg)
    {
        GameObject target = Find(name);
        foreach (Component c in target == null ? new Component[0] : target.GetComponentsInChildren<Component>().Where(x => x.gameObject == target))
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                            .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null)
            {
                continue;
            }
            object[] args = arg == null ? null : new[] { Argument(arg, m.GetParameters()[0].ParameterType) };
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return;
        }
        Console.WriteLine("nothing live named " + name + " has " + method);
    }

    static object Argument(string arg, Type type)
    {
        if (typeof(Component).IsAssignableFrom(type))
        {
            return Find(arg)?.GetComponent(type);
        }
        if (type == typeof(string))
        {
            return arg;
        }
        return Convert.ChangeType(Number(arg), type, CultureInfo.InvariantCulture);
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prints what the screen would show: texts, partly filled images, active panels and buttons,
    /// the time scale, the player, the ground, scarf and sky colours, the camera, each turned object
    /// and the clip each audio source last played.
    /// </summary>
    public static void Show()
    {
        GameObject[] live = Engine.LiveObjects().Where(g => g.activeInHierarchy).ToArray();
        foreach (Text t in live.Select(g => g.GetComponent<Text>()).Where(t => t != null))
        {
            Console.WriteLine(t.name + ": " + t.text);
        }
        foreach (Image i in live.Select(g => g.GetComponent<Image>()).Where(i => i != null && i.fillAmount > 0 && i.fillAmount < 1))
        {
            Console.WriteLine(i.name + " fill: " + i.fillAmount.ToString("0.###", CultureInfo.InvariantCulture));
        }
        Console.WriteLine("shown: " + string.Join(", ", live.Where(g => g.GetComponent<Button>() != null || g.GetComponent<Image>() != null).Select(g => g.name)));
        Console.WriteLine("timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            Rigidbody body = player.GetComponent<Rigidbody>();
            Console.WriteLine("player: " + player.transform.position + " rotation " + player.transform.rotation +
                              " velocity " + (body != null ? body.velocity : Vector3.zero));
        }
        else
        {
            Console.WriteLine("player: none");
        }
        ColorManagerAll colors = ColorManagerAll.instance;
        if (colors)
        {
            Console.WriteLine("colours: ground " + colors.matGround1.color + ", scarf " + colors.scrafMat1.color + ", sky " +
                              colors.lerpSkybox.GetColor("_Color1") + " / " + colors.lerpSkybox.GetColor("_Color2"));
        }
        Camera cam = Camera.main;
        MotionBlur blur = cam != null ? cam.GetComponent<MotionBlur>() : null;
        Console.WriteLine("camera: " + (cam != null ? cam.name : "none") + ", motion blur " + (blur != null && blur.enabled ? "on" : "off"));
        // A unit quaternion is the identity exactly when |w| is 1.
        foreach (GameObject g in live.Where(g => g.tag != "Player" && g.GetComponentInParent<Canvas>() == null &&
                                                 Mathf.Abs(g.transform.localRotation.w) < 0.99999f))
        {
            Console.WriteLine("turned: " + g.name + " " + g.transform.localRotation.eulerAngles);
        }
        foreach (AudioSource a in live.SelectMany(g => g.GetComponentsInChildren<AudioSource>().Where(s => s.gameObject == g)))
        {
            if (a.lastPlayed != null)
            {
                Console.WriteLine("sound " + a.name + ": " + a.lastPlayed.name);
            }
        }
    }
}
