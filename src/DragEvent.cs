/*
 * Drags a UI object by moving an optional ghost copy, cellShow, under the pointer, and reports
 * begin, drag and end to delegates. Screen points are mapped into world space on the parent's
 * RectTransform plane. The offset taken at drag start keeps the ghost at the same position
 * relative to the pointer throughout. At the end the ghost is hidden and the object under the
 * pointer, or its parent, is passed on as the drop target.
 */
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[CustomLuaClass]
public class DragEvent : MonoBehaviour,IBeginDragHandler,IDragHandler, IEndDragHandler
{
    private RectTransform rt;

    public float setAlpha = 0.5f;

    private Vector3 offSet;

    //鼠标光标放在物体A(前景显示物体)上点击的时候该物体复制一个显示物体B(背景显示物体)
    //拖动过程就是物体B接接随鼠标光标移动的过程
    //结束拖动的时候物体B会隐藏
    public GameObject cellShow;


    public bool bFindParent = true;

    public OnDragDelegate   onBeginDrag;
    public OnDragDelegate   onDrag;
    public OnDragEndDelegate onEndDrag;

    public delegate void OnDragDelegate(UnityEngine.GameObject startObj);
    public delegate void OnDragEndDelegate(UnityEngine.GameObject startObj, UnityEngine.GameObject endObj);

    void Start()
    {
        // Parent's rectangle, used as the plane for converting screen points. The as cast leaves
        // it null when the parent is not a RectTransform.
        rt = transform.parent as RectTransform;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        Vector3 globalMousePos;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalMousePos);
        // Example: object at (5, 0, 0) and pointer at (3, 1, 0) give an offset of (2, -1, 0), so
        // the ghost stays 2 to the right of and 1 below the pointer.
        offSet = transform.position - globalMousePos;
        //创建拖动的时候该物体的显示
        if (cellShow != null)
        {
            cellShow.SetActive(true);
            // cellShow needs a CanvasGroup; its alpha makes the ghost see-through, 0.5 by default.
            cellShow.GetComponent<CanvasGroup>().alpha = setAlpha;
        }

        if (onBeginDrag != null)
            onBeginDrag(this.gameObject);


    }
    public void OnDrag(PointerEventData eventData)
    {
        Vector3 globalMousePos;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalMousePos);
        //A拖动时改变B物体的位置
        if (cellShow != null)
            cellShow.transform.position = globalMousePos + offSet;
        if (onDrag != null)
            onDrag(this.gameObject);
    }

    public void OnEndDrag(PointerEventData eventData)
    {     
        GameObject endObj = null;

        // With bFindParent, the raycast hit's parent is reported, for example the cell that owns a
        // hit child image. With no hit, endObj stays null.
        if (bFindParent)
        {
            if (eventData.pointerCurrentRaycast.gameObject != null)
                endObj = eventData.pointerCurrentRaycast.gameObject.transform.parent.gameObject;
        }
        else
        {
            endObj = eventData.pointerCurrentRaycast.gameObject;
        }

        if (cellShow != null)
            cellShow.SetActive(false);
        
        if (onEndDrag != null)
            onEndDrag(this.gameObject, endObj);
    }
}
