using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sorting order of an object's renderers and canvases, set relative to another object.
/// </summary>
public class SortingOrderMono : MonoBehaviour
{
	/// <summary>
	/// How far above its base the object is drawn.
	/// </summary>
	public enum Level
	{
		None = 0,
		Low = 1,
		Middle = 5,
		High = 10,
	}

	public Level offset = Level.None;

	// The orders found before the first SetOffset, for Reset.
	private Dictionary<Renderer, int> _rendererOrders;
	private Dictionary<Canvas, int> _canvasOrders;

	public static SortingOrderMono Get(GameObject go)
	{
		SortingOrderMono mono = go.GetComponent<SortingOrderMono>();
		if (mono == null)
		{
			mono = go.AddComponent<SortingOrderMono>();
		}
		return mono;
	}

	/// <summary>
	/// Draws this object at go's sorting order plus order, plus offset.
	/// </summary>
	public void SetOffset(int order, GameObject go)
	{
		int target = GetSortingOrder(go) + order + (int)offset;
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		Canvas[] canvases = GetComponentsInChildren<Canvas>(true);
		if (_rendererOrders == null)
		{
			_rendererOrders = new Dictionary<Renderer, int>();
			_canvasOrders = new Dictionary<Canvas, int>();
			foreach (Renderer r in renderers) _rendererOrders[r] = r.sortingOrder;
			foreach (Canvas c in canvases) _canvasOrders[c] = c.sortingOrder;
		}
		foreach (Renderer r in renderers) r.sortingOrder = target;
		foreach (Canvas c in canvases)
		{
			c.overrideSorting = true;
			c.sortingOrder = target;
		}
	}

	public void Reset()
	{
		if (_rendererOrders == null)
			return;
		foreach (KeyValuePair<Renderer, int> pair in _rendererOrders) pair.Key.sortingOrder = pair.Value;
		foreach (KeyValuePair<Canvas, int> pair in _canvasOrders) pair.Key.sortingOrder = pair.Value;
		_rendererOrders = null;
		_canvasOrders = null;
	}

	// A canvas's order first, else the first renderer's, else 0.
	private static int GetSortingOrder(GameObject go)
	{
		if (go == null)
			return 0;
		Canvas canvas = go.GetComponentInChildren<Canvas>();
		if (canvas != null)
			return canvas.sortingOrder;
		Renderer renderer = go.GetComponentInChildren<Renderer>();
		return renderer == null ? 0 : renderer.sortingOrder;
	}
}
