// Stand-in for the Unity engine's UI (UnityEngine.UI Text, Image, Button; CanvasGroup; UnityEvent)
// and its touch events (UnityEngine.EventSystems): nothing is drawn; a tap is onClick.Invoke(), and
// the host calls the pointer handlers as a touch would.
using System.Collections.Generic;

namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        float value = 1f;

        public float alpha
        {
            get => value;
            set => this.value = value < 0f ? 0f : value > 1f ? 1f : value;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        /// <summary>Calls the listeners there were when the call began, as a listener may remove them all.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent
        {
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        /// <summary>Screen position of the touch, in pixels.</summary>
        public Vector2 position;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
