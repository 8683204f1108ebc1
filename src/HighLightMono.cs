using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Brightens an object's UI graphics and remembers their colours until Reverse.
/// </summary>
public class HighLightMono : MonoBehaviour
{
	private Dictionary<Graphic, Color> _colors = new Dictionary<Graphic, Color>();

	public static void Set(GameObject go, float value)
	{
		HighLightMono mono = go.GetComponent<HighLightMono>();
		if (mono == null)
		{
			mono = go.AddComponent<HighLightMono>();
		}
		// Back to the remembered colours first, so presses do not compound.
		mono.Restore();
		foreach (Graphic g in go.GetComponentsInChildren<Graphic>())
		{
			mono._colors[g] = g.color;
			g.color = new Color(g.color.r * value, g.color.g * value, g.color.b * value, g.color.a);
		}
	}

	public static void Reverse(GameObject go)
	{
		HighLightMono mono = go.GetComponent<HighLightMono>();
		if (mono != null)
		{
			mono.Restore();
		}
	}

	private void Restore()
	{
		foreach (KeyValuePair<Graphic, Color> pair in _colors)
		{
			pair.Key.color = pair.Value;
		}
		_colors.Clear();
	}
}
