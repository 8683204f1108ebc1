/*
 * Exercises small scene and UI components one at a time by calling their handlers and Update
 * directly, with Frames run between calls where they act over time. Pointer builds
 * PointerEventData whose current raycast hit is the given object, or null. The drag tests use that
 * hit to say what lies under the pointer on release. The coin test resets the SliverCoinManager
 * singleton and calls its Awake and Update by hand.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ComponentTests : EngineTest
{
	private static PointerEventData Pointer(float x, float y, GameObject hit = null)
	{
		// A null hit stands for a release over no UI element.
		return new PointerEventData { position = new Vector2(x, y), button = PointerEventData.InputButton.Left, pointerCurrentRaycast = new RaycastResult { gameObject = hit } };
	}

	[Fact]
	public void ComponentDataIsOnePerObjectAndReadsDefaults()
	{
		GameObject go = Make("slot");
		ComponentData data = ComponentData.Get(go);
		data.iParams = new List<int> { 4, 5 };
		// Get returns the same component every time. Reads at out-of-range or negative indexes
		// give 0 or "" instead of throwing.
		Assert.Same(data, ComponentData.Get(go));
		Assert.Equal(5, ComponentData.Get(go).GetIntParam(1));
		Assert.Equal(0, data.GetIntParam(2));
		Assert.Equal(0, data.GetIntParam(-1));
		Assert.Equal("", data.GetStrParam(0));
		Assert.Equal(2, data.IntParamCount());
		Assert.Equal(0, data.StrParamCount());
	}

	[Fact]
	public void ChildrenShowAfterTheDelay()
	{
		GameObject parent = Make("panel");
		parent.SetActive(false);
		GameObject child = new GameObject("item");
		child.transform.SetParent(parent.transform);
		parent.AddComponent<DelayToShowChildren>().delayTime = 0.5f;

		// Activating the parent hides the child until delayTime has passed: it is still hidden
		// after 0.4 s and shown after 0.6 s.
		parent.SetActive(true);
		Assert.False(child.activeSelf);
		Frames(4, 0.1f);
		Assert.False(child.activeSelf);
		Frames(2, 0.1f);
		Assert.True(child.activeSelf);

		// No delay: shown at once.
		child.SetActive(false);
		// With no delay set, the child is shown during AddComponent itself, because the parent is
		// already active.
		parent.AddComponent<DelayToShowChildren>();
		Assert.True(child.activeSelf);
	}

	[Fact]
	public void DragEventMovesTheGhostAndReportsTheDropTarget()
	{
		GameObject board = Make("board", typeof(RectTransform));
		GameObject cell = new GameObject("cell", typeof(RectTransform));
		cell.transform.SetParent(board.transform);
		cell.transform.localPosition = new Vector3(100, 100, 0);
		GameObject ghost = new GameObject("ghost", typeof(CanvasGroup));
		ghost.transform.SetParent(board.transform);
		ghost.SetActive(false);
		DragEvent drag = cell.AddComponent<DragEvent>();
		drag.cellShow = ghost;
		GameObject ended = null;
		drag.onEndDrag = (start, end) => ended = end;
		Frames(1);

		// Drag begins at x 80 over a cell at x 100, so the ghost keeps that 20-unit offset: a
		// pointer at (200, 150) puts it at (220, 150). While dragging the ghost is shown at half
		// alpha.
		drag.OnBeginDrag(Pointer(80, 100));
		Assert.True(ghost.activeSelf);
		Assert.Equal(0.5f, ghost.GetComponent<CanvasGroup>().alpha);
		drag.OnDrag(Pointer(200, 150));
		Assert.Equal(new Vector3(220, 150, 0), ghost.transform.position);

		GameObject slot = new GameObject("slot");
		GameObject icon = new GameObject("icon");
		slot.transform.SetParent(board.transform);
		icon.transform.SetParent(slot.transform);
		// With bFindParent left at its default, the reported drop target is the parent of the hit
		// object, so the hit icon reports slot.
		drag.OnEndDrag(Pointer(200, 150, icon));
		Assert.False(ghost.activeSelf);
		Assert.Same(slot, ended);

		// Released over no UI element.
		drag.OnBeginDrag(Pointer(80, 100));
		// Released over nothing, the ghost still hides and onEndDrag gets null.
		drag.OnEndDrag(Pointer(0, 0));
		Assert.False(ghost.activeSelf);
		Assert.Null(ended);

		// With bFindParent off, the hit object itself is reported. With no cellShow, the drag runs
		// without any ghost.
		drag.bFindParent = false;
		drag.cellShow = null;
		drag.OnBeginDrag(Pointer(80, 100));
		drag.OnDrag(Pointer(200, 150));
		drag.OnEndDrag(Pointer(200, 150, icon));
		Assert.Same(icon, ended);
	}

	[Fact]
	public void UpwardDragPastTheOffsetEndsInsteadOfUp()
	{
		DragMon mon = Make("card").AddComponent<DragMon>();
		mon.offSet_Y = 50;
		List<string> calls = new List<string>();
		mon.onPress = go => calls.Add("press");
		mon.onUp = go => calls.Add("up");
		mon.onEndDrag = go => calls.Add("end");

		// offSet_Y is 50. A drag ending 60 units above its start fires onEndDrag and suppresses
		// onUp. The next case returns to 40 above the start and gives onUp instead.
		mon.OnPointerDown(Pointer(0, 100));
		mon.OnBeginDrag(Pointer(0, 100));
		mon.OnDrag(Pointer(0, 160));
		mon.OnEndDrag(Pointer(0, 160));
		mon.OnPointerUp(Pointer(0, 160));
		Assert.Equal(new[] { "press", "end" }, calls);

		calls.Clear();
		mon.OnPointerDown(Pointer(0, 100));
		mon.OnBeginDrag(Pointer(0, 100));
		mon.OnDrag(Pointer(0, 160));
		mon.OnDrag(Pointer(0, 140));
		mon.OnEndDrag(Pointer(0, 140));
		mon.OnPointerUp(Pointer(0, 140));
		Assert.Equal(new[] { "press", "up" }, calls);

		// Without onPress, a tap after a valid drag is still an up.
		calls.Clear();
		mon.onPress = null;
		mon.OnBeginDrag(Pointer(0, 100));
		mon.OnDrag(Pointer(0, 160));
		mon.OnPointerUp(Pointer(0, 160));
		// Here the up arrives before the drag ends, yet the drag still reports end.
		mon.OnEndDrag(Pointer(0, 160));
		mon.OnPointerDown(Pointer(0, 100));
		mon.OnPointerUp(Pointer(0, 100));
		Assert.Equal(new[] { "end", "up" }, calls);
	}

	[Fact]
	public void DragToPointKeepsTheTargetInsideTheBounds()
	{
		GameObject area = Make("area", typeof(RectTransform));
		RectTransform bounds = (RectTransform)area.transform;
		bounds.sizeDelta = new Vector2(400, 300);
		GameObject handle = new GameObject("handle", typeof(RectTransform));
		handle.transform.SetParent(area.transform);
		((RectTransform)handle.transform).sizeDelta = new Vector2(100, 50);
		DragToPoint drag = handle.AddComponent<DragToPoint>();
		drag.RectTransform = bounds;
		drag.Target = handle;
		int drags = 0;
		drag.onDrag = go => drags++;
		Frames(1);
		// One frame shrinks the bounds by half the handle's size on each axis, from 400x300 to
		// 350x275. This limits where the handle's centre may go.
		Assert.Equal(new Vector2(350, 275), bounds.sizeDelta);

		// (100, -100) lies within the ±175 by ±137.5 area, so the handle moves. x 200 lies
		// outside, so the move is refused and onDrag is not called.
		drag.OnDrag(Pointer(100, -100));
		Assert.Equal(new Vector3(100, -100, 0), handle.transform.position);
		drag.OnDrag(Pointer(200, 0));
		Assert.Equal(new Vector3(100, -100, 0), handle.transform.position);
		Assert.Equal(1, drags);
	}

	[Fact]
	public void FollowersCopyTheirTargetEachFrame()
	{
		GameObject target = Make("target");
		target.transform.localPosition = new Vector3(5, 6, 7);
		GameObject holder = Make("holder");
		holder.transform.localPosition = new Vector3(100, 0, 0);
		GameObject follower = new GameObject("follower");
		follower.transform.SetParent(holder.transform);
		FollowMono follow = follower.AddComponent<FollowMono>();
		follow.tfTarget = target.transform;
		FollowToSceneCamera cameraFollow = Make("sky").AddComponent<FollowToSceneCamera>();
		cameraFollow.camera_tf = target.transform;

		// FollowMono copies the target's position even under a parent at x 100.
		// FollowToSceneCamera copies camera_tf's position.
		Frames(1);
		Assert.Equal(new Vector3(5, 6, 7), follower.transform.position);
		Assert.Equal(new Vector3(5, 6, 7), cameraFollow.transform.position);
		follow.bLocal = true;
		Frames(1);
		// With bLocal on, the target's position is copied to localPosition instead.
		Assert.Equal(new Vector3(5, 6, 7), follower.transform.localPosition);
	}

	[Fact]
	public void CoinFliesToItsSpotThenTheEndAndBackToThePool()
	{
		SliverCoinManager.getInstance().DestroyInstance();
		SliverCoinManager coins = SliverCoinManager.getInstance();
		coins.Awake();
		GameObject prefab = Make("coin");
		GameObject icon = new GameObject("Icon", typeof(SpriteRenderer));
		icon.transform.SetParent(prefab.transform);
		GameObject layer = Make("layer");
		List<Vector3> arrived = new List<Vector3>();
		Transform coin = null;
		// The callback adds its int to the coin's x, so one assertion checks both the arrival
		// point and that the value 5 given to CoinBorn reached it.
		coins.InitSliverCoin(prefab.transform, layer.transform, 1, (i, s) => arrived.Add(coin.position + new Vector3(i, 0, 0)));
		coins.InitSpeed(0.36f, 30, 300);
		coins.ResetEndPos(new Vector3(0, 300, 0));
		coin = layer.transform.GetChild(0);
		// A coin waiting in the pool is parked at (1000, 1000, 0). InitSliverCoin with a count of
		// 1 made one coin under the layer.
		Assert.Equal(new Vector3(1000, 1000, 0), coin.position);

		coins.CoinBorn(Vector3.zero, new Vector3(0, 20, 0), 0, 5, "gold");
		Assert.Equal(Vector3.zero, coin.position);
		// State 1: slows on the way to its stage spot.
		for (int i = 0; i < 30 && Vector3.Distance(coin.position, new Vector3(0, 20, 0)) > 1; i++)
		{
			Frames(1);
			// Update is called by hand after each frame. The loop caps keep a coin that never
			// arrives from hanging the test.
			coins.Update();
		}
		Assert.True(coin.position.y > 19 && coin.position.y < 21);
		// State 2 to the end point, 3 on arrival: the callback, then back to the pool.
		for (int i = 0; i < 100 && arrived.Count == 0; i++)
		{
			Frames(1);
			coins.Update();
		}
		Assert.Single(arrived);
		Assert.True(Vector3.Distance(arrived[0], new Vector3(5, 300, 0)) <= 5);
		Assert.Equal(new Vector3(1000, 1000, 0), coin.position);
		Assert.Equal(1, layer.transform.childCount);

		// The pooled coin is reused, not a new one made.
		coins.CoinBorn(Vector3.zero, new Vector3(0, 20, 0), 0, 6, "");
		Assert.Equal(1, layer.transform.childCount);
		Assert.Equal(Vector3.zero, coin.position);
		// ClearData leaves the shared singleton empty for later tests.
		coins.ClearData();
	}
}
