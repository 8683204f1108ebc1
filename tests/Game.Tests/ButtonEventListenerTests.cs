/*
 * Drives ButtonEventListener by calling its pointer handlers directly, in the order an EventSystem
 * sends them. Frames advances the engine so the listener's per-frame work can run: deferred
 * clicks, long-press timing and the scale animation. Callbacks are bound by event name through
 * Bind and recorded in _calls as "event:object:int:string". Each assertion therefore checks both
 * which events fired and which bound parameters they carried. Click sound is detected as any
 * playing AudioSource whose clip is named ClickSound.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ButtonEventListenerTests : EngineTest
{
	private readonly List<string> _calls = new List<string>();

	private ButtonEventListener.VoidDelegate Record(string name)
	{
		// An empty string parameter shows as a trailing colon, as in "click:b:1:".
		return (go, i, s) => _calls.Add(name + ":" + go.name + ":" + i + ":" + s);
	}

	private static PointerEventData At(float x, float y)
	{
		// pressPosition equals position, so the listener sees no movement unless a test later
		// changes position.
		return new PointerEventData { position = new Vector2(x, y), pressPosition = new Vector2(x, y), button = PointerEventData.InputButton.Left };
	}

	// As the EventSystem sends a tap: down, up and click in one frame.
	private static void Tap(ButtonEventListener listener)
	{
		PointerEventData data = At(10, 10);
		listener.OnPointerDown(data);
		listener.OnPointerUp(data);
		listener.OnPointerClick(data);
	}

	private ButtonEventListener NewButton(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<Button>();
		ButtonEventListener listener = ButtonEventListener.Get(go);
		// One long frame lets the listener's per-frame setup run before the test drives it.
		Frames(1, 1f);
		return listener;
	}

	private static bool ClickSoundPlaying()
	{
		return Object.FindObjectsOfType<AudioSource>().Any(a => a.isPlaying && a.clip.name == "ClickSound");
	}

	[Fact]
	public void ClickCallsBackWithParamsAndPlaysClickSound()
	{
		ButtonEventListener listener = NewButton("ok");
		// The listener is expected to have removed the Button that NewButton added, so only its
		// own handlers react.
		Assert.Null(listener.GetComponent<Button>());
		ButtonEventListener.Bind(listener.gameObject, "onClick", Record("click"), 7, "buy");

		Tap(listener);
		// The sound is already playing once OnPointerClick returns, but the click callback is
		// asserted only after a frame has run.
		Assert.True(ClickSoundPlaying());
		Frames(1);
		Assert.Equal(new[] { "click:ok:7:buy" }, _calls);

		sound.PellaViaGame_SoundEffect.CloseAllAudio();
		// The noClickSound tag silences the sound but not the callback.
		listener.gameObject.tag = "noClickSound";
		Tap(listener);
		Assert.False(ClickSoundPlaying());
		Assert.Equal(2, _calls.Count);
	}

	[Fact]
	public void UpWithoutClickFiresOnceAtEndOfFrame()
	{
		ButtonEventListener listener = NewButton("b");
		ButtonEventListener.Bind(listener.gameObject, "onClick", Record("click"), 0, "");
		PointerEventData data = At(10, 10);
		listener.OnPointerDown(data);
		data.position = new Vector2(18, 10);
		// A down and up 8 units apart with no click event still counts as a click, delivered only
		// when the frame ends. The second case, 30 units apart, gives none, so the movement limit
		// lies between 8 and 30.
		listener.OnPointerUp(data);
		Assert.Empty(_calls);
		Frames(1);
		Assert.Single(_calls);

		// Moved too far: no click.
		listener.OnPointerDown(At(10, 10));
		data.position = new Vector2(40, 10);
		listener.OnPointerUp(data);
		Frames(1);
		Assert.Single(_calls);
	}

	[Fact]
	public void DoubleClickAgainstTwoSlowClicks()
	{
		ButtonEventListener listener = NewButton("b");
		ButtonEventListener.Bind(listener.gameObject, "onClick", Record("click"), 1, "");
		ButtonEventListener.Bind(listener.gameObject, "onDoubleClick", Record("double"), 1, "");

		// Two clicks 0.1 s apart give a click and then a double-click in place of a second click.
		// Two clicks 0.5 s apart give two plain clicks, so the double-click window lies between
		// 0.1 and 0.5 s.
		listener.OnPointerClick(At(0, 0));
		Frames(1, 0.1f);
		listener.OnPointerClick(At(0, 0));
		Assert.Equal(new[] { "click:b:1:", "double:b:1:" }, _calls);

		_calls.Clear();
		// This half-second frame first lets the window of the earlier pair lapse, so the next
		// click cannot pair with it.
		Frames(1, 0.5f);
		listener.OnPointerClick(At(0, 0));
		Frames(1, 0.5f);
		listener.OnPointerClick(At(0, 0));
		Assert.Equal(new[] { "click:b:1:", "click:b:1:" }, _calls);
	}

	[Fact]
	public void LongPressAgainstShortPress()
	{
		ButtonEventListener listener = NewButton("b");
		ButtonEventListener.Bind(listener.gameObject, "onPress", Record("press"), 2, "");
		ButtonEventListener.Bind(listener.gameObject, "longPress", Record("long"), 2, "");

		// With longPress bound, onPress is held back on down. A hold of 0.6 s (six 0.1 s frames)
		// fires only longPress on release, and a 0.3 s hold fires only onPress, so the limit lies
		// between 0.3 and 0.6 s.
		listener.OnPointerDown(At(0, 0));
		Assert.Empty(_calls);
		Frames(6, 0.1f);
		listener.OnPointerUp(At(0, 0));
		Assert.Equal(new[] { "long:b:2:" }, _calls);

		_calls.Clear();
		listener.OnPointerDown(At(0, 0));
		Frames(3, 0.1f);
		listener.OnPointerUp(At(0, 0));
		Assert.Equal(new[] { "press:b:2:" }, _calls);
	}

	[Fact]
	public void PressWithoutLongPressFiresOnDown()
	{
		ButtonEventListener listener = NewButton("b");
		ButtonEventListener.Bind(listener.gameObject, "onPress", Record("press"), 0, "");
		ButtonEventListener.Bind(listener.gameObject, "onUp", Record("up"), 0, "");
		// Without a longPress binding, onPress fires on down at once, and onUp follows on release.
		listener.OnPointerDown(At(0, 0));
		Assert.Equal(new[] { "press:b:0:" }, _calls);
		listener.OnPointerUp(At(0, 0));
		Assert.Equal(new[] { "press:b:0:", "up:b:0:" }, _calls);
	}

	[Fact]
	public void PressShrinksAndReleaseOvershootsSettlesAndReturns()
	{
		ButtonEventListener listener = NewButton("b");
		listener.OnPointerDown(At(0, 0));
		Frames(10, 0.01f);
		// While held, the scale settles at 0.85.
		Assert.Equal(0.85f, listener.transform.localScale.x, 3);

		listener.OnPointerUp(At(0, 0));
		List<float> scales = new List<float>();
		for (int i = 0; i < 30; i++)
		{
			Frames(1, 0.01f);
			scales.Add(listener.transform.localScale.x);
		}
		// After release the scale peaks at 1.15, then dips to about 0.925, and rests at 1 within
		// the 0.3 s sampled.
		int peak = scales.IndexOf(scales.Max());
		Assert.Equal(1.15f, scales[peak], 2);
		Assert.Equal(0.925f, scales.Skip(peak).Min(), 2);
		Assert.Equal(1f, scales.Last(), 3);
	}

	[Fact]
	public void HighlightBrightensAndReverts()
	{
		ButtonEventListener listener = NewButton("b");
		listener.actionType = ButtonEventListener.ButtonTransition.HighLightTint;
		Image image = listener.gameObject.AddComponent<Image>();
		image.color = new Color(0.5f, 0.5f, 0.5f, 1f);

		listener.OnPointerDown(At(0, 0));
		// HighLightTint raises red by 0.15, from 0.5 to 0.65, and keeps alpha. Release restores
		// the colour stored on down.
		Assert.Equal(0.65f, image.color.r, 3);
		Assert.Equal(1f, image.color.a);
		listener.OnPointerUp(At(0, 0));
		Assert.Equal(0.5f, image.color.r, 3);
	}

	[Fact]
	public void TriggerSubmitAndClickPosition()
	{
		ButtonEventListener listener = NewButton("b");
		ButtonEventListener.Bind(listener.gameObject, "onClick", Record("click"), 3, "keep");
		listener.onSubmit = Record("submit");
		listener.gameObject.tag = "noClickSound";

		// TriggerButton with no arguments uses the bound 3 and "keep". Passing 9 with "" replaces
		// only the int, and a non-empty string replaces the string too. OnSubmit afterwards still
		// calls onSubmit with 3 and "keep".
		listener.TriggerButton();
		listener.TriggerButton(9, "");
		listener.TriggerButton(9, "new");
		listener.OnSubmit(new BaseEventData());
		Assert.Equal(new[] { "click:b:3:keep", "click:b:9:keep", "click:b:9:new", "submit:b:3:keep" }, _calls);

		// With bGetPos on, OnPointerClick stores a position through the UI camera set here. The
		// test expects it to equal the pointer's screen point with z 0.
		Scene.StartUpScene._uiCamera = Make("UICamera").AddComponent<Camera>();
		listener.bGetPos = true;
		listener.OnPointerClick(At(120, 45));
		Assert.Equal(new Vector3(120, 45, 0), listener.clickPosition);
	}

	[Fact]
	public void RemoveDropsTheListenerAtOnce()
	{
		ButtonEventListener listener = NewButton("b");
		// Remove destroys the component at once, which Unity's == null reports. Get then adds a
		// fresh listener with no bindings.
		ButtonEventListener.Remove(listener.gameObject);
		Assert.True(listener == null);
		ButtonEventListener fresh = ButtonEventListener.Get(listener.gameObject);
		Assert.NotSame(listener, fresh);
		Assert.Null(fresh.onClick);
	}
}
