// Stand-in (not the real asset) for the touch-joystick base class that FixedJoystick, FloatingJoystick
// and DynamicJoystick in src/ derive from, written from those callers. Screen points and the
// background's anchored position are in the joystick's own rect, whose origin is its anchored position.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    [SerializeField] private float deadZone = 0f;
    [SerializeField] protected RectTransform background = null;
    [SerializeField] protected RectTransform handle = null;
    private Vector2 input = Vector2.zero;

    public float Horizontal => input.x;
    public float Vertical => input.y;

    protected virtual void Start()
    {
        handle.anchoredPosition = Vector2.zero;
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    /// <summary>The pointer's offset from the background's centre, over the background's radius, is the input.</summary>
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2f;
        Vector2 offset = ScreenPointToAnchoredPosition(eventData.position) - background.anchoredPosition;
        input = new Vector2(offset.x / radius.x, offset.y / radius.y);
        HandleInput(input.magnitude, input.normalized, radius, null);
        handle.anchoredPosition = input * radius;
    }

    /// <summary>Zero inside the dead zone; the magnitude is capped at 1.</summary>
    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude <= deadZone) input = Vector2.zero;
        else if (magnitude > 1f) input = normalised;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }

    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        Vector2 origin = transform is RectTransform rect ? rect.anchoredPosition : Vector2.zero;
        return screenPosition - origin;
    }
}
