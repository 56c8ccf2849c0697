// Stand-in for Unity's engine (UnityEngine.UI and UnityEngine.EventSystems): the UI components that
// the scripts read and write. Nothing is drawn; the host shows their state.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1f;

        /// <summary>
        /// Kept between 0 and 1.
        /// </summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    public class Button : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Slider : UIBehaviour
    {
        public float value;
    }
}
