// Stand-in for the Unity engine's UI module (UnityEngine.UI) and its event system
// (UnityEngine.EventSystems): the members the scripts set and read, with nothing drawn.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public class EventSystem : UIBehaviour { }

    public class StandaloneInputModule : UIBehaviour
    {
        public bool forceModuleActive;
    }

    public abstract class AbstractEventData { }
    public class BaseEventData : AbstractEventData { }

    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        RectTransform rect;
        /// <summary>
        /// A fresh RectTransform on no object; Unity's is this object's own.
        /// </summary>
        public RectTransform rectTransform => rect ??= new RectTransform();
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite = new Sprite();
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float value;
        public float maxValue = 1f;
    }
}
