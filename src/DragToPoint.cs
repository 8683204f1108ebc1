/*
 * Moves Target to follow the pointer during a drag, but only while the pointer lies inside the
 * RectTransform area. Outside it, Target keeps its last position. Start shrinks that area once by
 * half this object's size, then adds calibration.
 */
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[CustomLuaClass]
public class DragToPoint : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Vector2  calibration = Vector2.zero;

    public GameObject Target;

    public RectTransform RectTransform;

    public OnDragDelegate onBeginDrag;
    public OnDragDelegate onDrag;
    public OnDragDelegate onEndDrag;

    public delegate void OnDragDelegate(UnityEngine.GameObject startObj);

    void Start()
    {
        var selfRect = gameObject.GetComponent<RectTransform>();
        if (selfRect!=null)
        {
            // Example: a 400x300 area, an own size of 100x100 and zero calibration give 400 - 50 =
            // 350 and 300 - 50 = 250.
            RectTransform.sizeDelta = RectTransform.sizeDelta - selfRect.sizeDelta/2f + calibration;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {

    }
    public void OnDrag(PointerEventData eventData)
    {
        // The containment test uses the shrunk area, so Target is only placed at points inside it.
        if (RectTransformUtility.RectangleContainsScreenPoint(RectTransform, eventData.position, eventData.pressEventCamera))
        {
            Vector3 globalMousePos;
            RectTransformUtility.ScreenPointToWorldPointInRectangle(RectTransform, eventData.position, eventData.pressEventCamera, out globalMousePos);
            Target.transform.position = globalMousePos;
            if (onDrag != null)
                onDrag(this.gameObject);
        }       
    }
    public void OnEndDrag(PointerEventData eventData)
    {         
        if (onEndDrag != null)
            onEndDrag(this.gameObject);
    }
}
