using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen joystick. Dragging from its centre gives deltapos, a direction of at most length 1
/// that PlayerController hands to the controller as its run axis. Lifting the finger sets it back
/// to zero.
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// Pixels from the centre at which deltapos reaches length 1.
    /// </summary>
    public float radius = 100f;
    public Vector2 deltapos;

    public void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 center = transform.position;
        deltapos = Vector2.ClampMagnitude((eventData.position - center) / radius, 1f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        deltapos = Vector2.zero;
    }
}
