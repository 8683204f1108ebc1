using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A clock that runs while playing and shows its time on the object's text.
/// </summary>
public class Timekeeping : MonoBehaviour
{
	public int reservedDecimal = 0;

	private float _time = 0;
	private bool _playing = false;

	void Update()
	{
		if (_playing)
		{
			_time += Time.deltaTime;
			Show();
		}
	}

	public void SetCurrentTime(float time)
	{
		_time = time;
		Show();
	}

	/// <summary>
	/// Rounded to reservedDecimal decimals, as shown.
	/// </summary>
	public float GetCurrentTime()
	{
		return (float)Math.Round(_time, reservedDecimal, MidpointRounding.AwayFromZero);
	}

	public void Play()
	{
		_playing = true;
	}

	public void Pasue()
	{
		_playing = false;
	}

	public void ReStart()
	{
		_time = 0;
		_playing = true;
		Show();
	}

	private void Show()
	{
		Text text = GetComponent<Text>();
		if (text != null)
			text.text = GetCurrentTime().ToString("F" + reservedDecimal);
	}
}
