using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The screen area that turns the view. TouchDist is how far the finger moved since the last
/// frame. It is zero while the finger is still and once it is lifted.
/// </summary>
public class FixedTouchField : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public Vector2 TouchDist;
    Vector2 pointerOld, pointerNow;
    bool isPressed;

    void Update()
    {
        TouchDist = isPressed ? pointerNow - pointerOld : Vector2.zero;
        pointerOld = pointerNow;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPressed = true;
        pointerOld = pointerNow = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        pointerNow = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPressed = false;
    }
}
