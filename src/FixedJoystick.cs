/*
 * Turns pointer drags into inputVector by measuring the pointer's offset from the background's
 * fixed screen point, scaled by the background's radius.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick
{

    [Header("Fixed Joystick")]
    Vector2 joystickPosition = Vector2.zero;
    Camera cam = null;

    void Start()
    {
        // The background's screen point is read only once, so moving the background later does not
        // change it.
        joystickPosition = RectTransformUtility.WorldToScreenPoint(cam, background.position);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        Vector2 direction = eventData.position - joystickPosition;
        // With a width of 200 the radius is 100: an offset of 50 px gives 0.5, and an offset of
        // 150 px is normalized to 1.
        inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        inputVector = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }

}
