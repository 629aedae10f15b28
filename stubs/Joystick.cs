// Stand-in for the on-screen joystick base class of a store package that can't be had: a small
// working replacement written from its callers. Screen points are read as anchored positions.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public RectTransform background, handle;
    protected Vector2 input;

    protected virtual void Start() => handle.anchoredPosition = Vector2.zero;

    public virtual void OnPointerDown(PointerEventData eventData) => OnDrag(eventData);

    /// <summary>Reads the drag relative to the base, with half the base's size as the radius.</summary>
    public virtual void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2;
        input = (ScreenPointToAnchoredPosition(eventData.position) - background.anchoredPosition) / radius;
        HandleInput(input.magnitude, input.normalized, radius, null);
        handle.anchoredPosition = input * radius;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }

    /// <summary>Keeps the input within the unit circle.</summary>
    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > 1) input = normalised;
    }

    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition) => screenPosition;
}
