/*
 * Reports press, drag and release to delegates. A drag counts as valid only while the pointer is
 * higher on screen than where the drag began, by more than offSet_Y pixels. A valid drag ends with
 * onEndDrag; otherwise a left release reports onUp.
 */
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;

[CustomLuaClass]
public class DragMon : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler ,IPointerUpHandler ,IPointerDownHandler
{
    public OnDragDelegate onBeginDrag;
    public OnDragDelegate onDrag;
    public OnDragDelegate onEndDrag;
    public OnDragDelegate onUp;

    public OnDragDelegate onPress;

    private bool valid = false;

    private Vector2 mBeginDrag_Position = Vector2.zero;
    private Vector2 mEndDrag_Position = Vector2.zero;

    public float offSet_Y = 0f;

    public delegate void OnDragDelegate(UnityEngine.GameObject startObj);

    public void OnBeginDrag(PointerEventData eventData)
    {
        mBeginDrag_Position = eventData.position;
        if (onBeginDrag != null)
            onBeginDrag(this.gameObject);
    }

    public void OnDrag(PointerEventData eventData)
    {      
        // Example: the drag begins at y = 100 with offSet_Y 50. At y = 170 the gap of 70 exceeds
        // 50, so onDrag fires and valid is true; at y = 140 valid is false.
        if (eventData.position.y - mBeginDrag_Position.y > offSet_Y)
        {
            if (onDrag != null)
                onDrag(this.gameObject);

            valid = true;
        }
        else
        {
            valid = false;
        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        mEndDrag_Position = eventData.position;

        // onEndDrag fires only when onUp is set as well.
        if (onEndDrag != null && onUp != null && valid)
        {  
            onEndDrag(this.gameObject);
        }       
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null && eventData.button == PointerEventData.InputButton.Left && valid == false)
            onUp(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Each press starts invalid, so a plain left tap with no drag always reaches onUp.
        valid = false;
        if (onPress != null && eventData.button == PointerEventData.InputButton.Left)
        {
            onPress(gameObject);
        }
    }
}
