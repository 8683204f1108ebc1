/*
 * Turns pointer and submit events on a UI object into callbacks that Lua code sets through Bind.
 * Each callback receives the object plus the listener's shared iParam and sParam. A left click
 * becomes onClick, or onDoubleClick when it comes within 0.3 seconds of real time after the
 * previous click. Press and release drive a shrink-then-bounce scale animation, a highlight, or
 * both, chosen by actionType. While onLongPressed is set, Update times the hold and the release
 * picks onLongPressed or onPress. When scaling is on, a small release also schedules a click if
 * the event system delivered none.
 */
using SLua;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[CustomLuaClass]
public class ButtonEventListener : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerClickHandler, ISubmitHandler
{
    /// <summary>
    /// Seconds the pointer must stay down before a release counts as a long press. The hold is
    /// summed in Update from the frames' scaled deltaTime.
    /// </summary>
    [Tooltip("长按时间")]
    private float longPressTime = 0.5f;

    public VoidDelegate onClick;

    //双击
    public VoidDelegate onDoubleClick;

    public VoidDelegate onPress;

    public VoidDelegate onUp;

    public VoidDelegate onSubmit;

    public VoidDelegate onLongPressed;

    /// <summary>
    /// Real time of the last handled single click. It is set back to 0 after a double click, so a
    /// third quick click starts over as a single click.
    /// </summary>
    private float lastRealTime;

    /// <summary>
    /// Seconds summed by Update while longBegin is true. It is set to 0 when a left press starts
    /// timing.
    /// </summary>
    private float longLastTime;

    private bool longPressState = false;

    private bool longBegin = false;

    private bool bPressed = false;



    public int iParam;

    public string sParam;

    public Vector3 clickPosition;

    public bool bGetPos = false;//是否获取当前点击的位置


    /// <summary>
    /// Cleared on every pointer down and set by OnPointerClick, so needClick can tell whether a
    /// click already ran for this press.
    /// </summary>
    private bool bRunClickFunc = false;     //帧内是否执行点击

    private void Start()
    {
        // Captured once here. Every press animation starts from and returns to this scale, so
        // scale changes made after Start are not picked up.
        originalScale = this.transform.localScale;
    }


    /// <summary>
    /// Get the specified go.
    /// </summary>
    /// <param name="go">Go.</param>
    public static ButtonEventListener Get(GameObject go)
    {
        // Any Button on the object is destroyed here. Destroy is deferred to the end of the frame,
        // so the Button still exists for the rest of the current frame.
        ButtonEventListener listener = go.GetComponent<ButtonEventListener>();

        if (go.GetComponent<Button>() != null)
        {
            Destroy(go.GetComponent<Button>());
        }

        if (null == listener)
        {
            listener = go.AddComponent<ButtonEventListener>();
        }

        return listener;
    }

    public static void Remove(GameObject go)
    {
        ButtonEventListener listener = go.GetComponent<ButtonEventListener>();
        if (listener == null)
            return;

        listener.onClick   = null;
        listener.onPress   = null;
        listener.onLongPressed = null;

        // Removed at once rather than at the end of the frame, so a following Get in the same
        // frame adds a fresh listener.
        DestroyImmediate(listener);

    }

    public enum ButtonTransition
    {
        None,
        HighLightTint,
        ScaleTint,
        Both
    }

    /// <summary>
    /// Signature shared by every callback: the listener's GameObject plus the iParam and sParam
    /// stored on the listener.
    /// </summary>
    public delegate void VoidDelegate(GameObject go, int iParam, string sParam);

    public ButtonTransition actionType = ButtonTransition.ScaleTint;

    /// <summary>
    /// Multiplier applied to originalScale while pressed; 0.85 shrinks a unit-scale button to 0.85.
    /// </summary>
    public float scaleDelta = 0.85f;

    public float scaleDeltaTime = 0.06f;

    public float hightLightValue = 1.3f;

    private Vector3 originalScale;
    private Coroutine scale_coroutine = null;

    /// <summary>
    /// Finds or creates the listener and assigns func to the slot named by sType; an unknown name
    /// assigns nothing. iParam and sParam are overwritten even then. Because all callbacks share
    /// them, the last Bind decides the parameters for every event.
    /// </summary>
    public static void Bind(GameObject go, String sType, VoidDelegate func, int iParam, string sParam)
    {
        ButtonEventListener listener = Get(go);
        if (listener == null)
        {
            Debug.LogError(go.name + " 上还有Button");
            return;
        }

        switch (sType)
        {
            case "onClick"      : listener.onClick  = func; break;
            case "onDoubleClick": listener.onDoubleClick = func; break;
            case "onPress"      : listener.onPress  = func; break;
            case "onUp"         : listener.onUp = func; break;
            case "longPress"    : listener.onLongPressed = func; break;
            default: break;
        }

        listener.iParam     = iParam;
        listener.sParam     = sParam;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Marks that a click ran for this press, which stops a pending needClick from clicking a
        // second time.
        bRunClickFunc = true;
        
        if (bGetPos)
        {
            // Screen position converted through the UI camera at depth 0 and stored for callbacks
            // to read.
            clickPosition = Scene.StartUpScene._uiCamera.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 0f));
        }
        // Example: a click at 10.0 s followed by one at 10.2 s gives a gap of 0.2, so the second
        // click fires onDoubleClick instead of onClick.
        if (onDoubleClick != null && eventData.button == PointerEventData.InputButton.Left &&     
            Time.realtimeSinceStartup - lastRealTime <= 0.3f)
        {
            lastRealTime = 0;
            onDoubleClick(gameObject, this.iParam, this.sParam);//双击
            return;
        }
        if (onClick != null && eventData.button == PointerEventData.InputButton.Left)
        {
            // Objects tagged noClickSound stay silent; all others play the click sound before the
            // callback.
            if (gameObject.tag != "noClickSound")
                UtilTools.PlaySoundEffect("Sounds/audio/ClickSound",3);
            onClick(gameObject, this.iParam, this.sParam);
        }

        // Recorded even when onClick is null, so the next click can still be judged as a double
        // click.
        lastRealTime = Time.realtimeSinceStartup;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        bRunClickFunc = false;

        bPressed = true;

        DoPressAction();

        // With no long-press callback, onPress fires at once on a left press. Otherwise onPress
        // waits for the release and fires only for a hold shorter than longPressTime.
        if (onLongPressed == null)
        {
            if (onPress != null && eventData.button == PointerEventData.InputButton.Left)
                onPress(gameObject, this.iParam, this.sParam);
        }
        else
        {
            //判断长按
            if (onLongPressed != null && eventData.button == PointerEventData.InputButton.Left)
            {
                // Repeated presses while timing is already running do not restart the count.
                if (longBegin == false)
                {
                    longBegin = true;
                    longLastTime = 0;
                }
            }
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // The release animation or highlight reversal runs before any callback, whichever button
        // was used.
        DoUpAction();

        if (onUp != null && eventData.button == PointerEventData.InputButton.Left)
            onUp(gameObject, this.iParam, this.sParam);

        if (onLongPressed != null && eventData.button == PointerEventData.InputButton.Left )
        {
            if (longBegin == true)
            {
                longBegin = false;
                // Example: a 0.6 s hold with longPressTime 0.5 gives onLongPressed; a 0.3 s hold
                // gives onPress, if it is set.
                if (longLastTime >= longPressTime)
                {
                    onLongPressed(gameObject, this.iParam, this.sParam);
                }
                else if (onPress != null)
                {
                    //断续触发，则判定为 点击
                    onPress(gameObject, this.iParam, this.sParam);
                }
            }
        }


        // Fallback click. It needs onClick to be set, a scaling transition, and a pointer that
        // moved at most 10 screen pixels between press and release.
        if (this.onClick != null)
        {
            if (actionType == ButtonTransition.Both || actionType == ButtonTransition.ScaleTint)
            {
                if (Vector2.Distance(eventData.pressPosition, eventData.position) <= 10.0f)
                {                    
                    StartCoroutine(needClick(eventData));
                }
            }
        }

    }

    /// <summary>
    /// Waits until the end of the frame, after the event system's own click could have run.
    /// OnPointerClick runs here only if no click happened since the press.
    /// </summary>
    IEnumerator needClick(PointerEventData eventData)
    {
        yield return new WaitForEndOfFrame();

        if (this.gameObject != null && bRunClickFunc == false)
        {
            OnPointerClick(eventData);
        }
    }

    public void OnSubmit(BaseEventData eventData)
    {
        if (onSubmit != null)
            onSubmit(gameObject, this.iParam, this.sParam);
    }


    /// <summary>
    /// Invokes onClick directly with the stored parameters, with no sound, no double-click check
    /// and no animation.
    /// </summary>
    public void TriggerButton()
    {
        if (onClick != null)
            onClick(gameObject, this.iParam, this.sParam);
    }

    public void TriggerButton(int ip,string sp)
    {
        // A null or empty sp falls back to the stored sParam; ip is always used as given.
        string str1 = string.IsNullOrEmpty(sp) ? this.sParam : sp;

        if (onClick != null)
            onClick(gameObject, ip, str1);
    }

    private void DoPressAction()
    {
        switch (this.actionType)
        {
            case ButtonTransition.HighLightTint:
                HighLightMono.Set(this.gameObject, hightLightValue);
                break;
            case ButtonTransition.ScaleTint:
                // 缩放控件缩放比例
                Scale(originalScale, originalScale * scaleDelta, scaleDeltaTime);
                break;
            case ButtonTransition.Both:
                HighLightMono.Set(this.gameObject, hightLightValue);
                // 缩放控件缩放比例
                Scale(originalScale, originalScale * scaleDelta, scaleDeltaTime);
                break;
        }
    }

    private void DoUpAction()
    {
        switch (this.actionType)
        {
            case ButtonTransition.HighLightTint:
                HighLightMono.Reverse(this.gameObject);
                break;
            case ButtonTransition.ScaleTint:
                // Stored so that the next press's Scale can stop this bounce before shrinking.
                scale_coroutine = StartCoroutine(ScaleAnimation(scaleDeltaTime, scaleDeltaTime));
                break;
            case ButtonTransition.Both:
                scale_coroutine = StartCoroutine(ScaleAnimation(scaleDeltaTime, scaleDeltaTime));
                HighLightMono.Reverse(this.gameObject);
                break;
        }
    }

    void Update()
    {
        // Time only builds up while a long-press callback is set and a left press is being timed.
        if (onLongPressed != null)
        {
            if (longBegin == true)
            {
                longLastTime += Time.deltaTime;
            }
        }
       
    }

    //缩放
    private void Scale(Vector3 start_scale, Vector3 to_scale, float time)
    {
        // Snaps back to originalScale first, so each press shrinks from the same size whatever a
        // previous animation left behind.
        this.transform.localScale = start_scale;
        // A release animation still running is stopped, so it does not undo the shrink.
        if (scale_coroutine != null)
            StopCoroutine(scale_coroutine);
        scale_coroutine = StartCoroutine(ScaleTo(to_scale, time));
    }

    /// <summary>
    /// Each frame lerps from the current scale toward to_scale by timer/time. On the last pass
    /// timer is past time, so Vector3.Lerp clamps the factor at 1 and the scale lands exactly on
    /// to_scale.
    /// </summary>
    private IEnumerator ScaleTo(Vector3 to_scale, float time)
    {
        float timer = 0;
        while (timer <= time)
        {
            timer += Time.deltaTime;
            float lerp = timer / time;
            Vector3 now_scale = Vector3.Lerp(this.transform.localScale, to_scale, lerp);
            this.transform.localScale = now_scale;
            yield return null;
        }
    }

    
    /// <summary>
    /// Release bounce in three steps, each lasting about its given time: overshoot, settle below,
    /// then return to originalScale. Example with a unit originalScale and scaleDelta 0.85: 1.15,
    /// then 0.925, then 1.
    /// </summary>
    private IEnumerator ScaleAnimation(float scaleDeltaTimeAB, float scaleDeltaTimeBC)
    {
        

        // 数据准备
        Vector3 to_scale = originalScale + new Vector3(0.15f, 0.15f, 0.15f);
        float timer = 0;


        // 第一阶段
        while (timer <= scaleDeltaTimeAB)
        {
            timer += Time.deltaTime;
            float lerp = timer / scaleDeltaTimeAB;
            Vector3 now_scale = Vector3.Lerp(this.transform.localScale, to_scale, lerp);
            this.transform.localScale = now_scale;
            yield return null;
        }

        // 第二阶段
        to_scale = new Vector3((scaleDelta + originalScale.x) / 2.0f, (scaleDelta + originalScale.y) / 2.0f, (scaleDelta + originalScale.z) / 2.0f);
        timer = 0;
        while (timer <= scaleDeltaTimeBC)
        {
            timer += Time.deltaTime;
            float lerp = timer / scaleDeltaTimeBC;
            Vector3 now_scale = Vector3.Lerp(this.transform.localScale, to_scale, lerp);
            this.transform.localScale = now_scale;
            yield return null;
        }

        // 第三阶段
        to_scale = originalScale;
        timer = 0;
        while (timer <= scaleDeltaTimeBC )
        {
            timer += Time.deltaTime;
            float lerp = timer / scaleDeltaTimeBC;
            Vector3 now_scale = Vector3.Lerp(this.transform.localScale, to_scale, lerp);
            this.transform.localScale = now_scale;
            yield return null;
        }
    }
}
