/*
 * Base joystick whose pointer handlers do nothing. Subclasses write inputVector, and Horizontal
 * and Vertical read its axes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{

    [Header("Components")]
    public RectTransform background;
    public RectTransform handle;

    /// <summary>
    /// handleLimit scales only how far the handle graphic moves, not the input value.
    /// </summary>
    [Header("Options")]
    [Range(0, 2)]
    public float handleLimit = 1;

    [HideInInspector]
    public Vector2 inputVector = Vector2.zero;

    public float Horizontal { get { return (inputVector.x); } }
    public float Vertical { get { return (inputVector.y); } }

    public virtual void OnDrag(PointerEventData eventData)
    {
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
    }
}
