using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Digit and unit tables for the big numbers, and small helpers shared by the UI code.
/// </summary>
public class UtilTools
{
	public static Dictionary<char, int> charNumber = new Dictionary<char, int>();
	public static Dictionary<int, char> numberChar = new Dictionary<int, char>();
	public static Dictionary<char, string> numberStr = new Dictionary<char, string>();
	// The unit is a count of digits in groups of three, up to the 128 cells of BigNumber's buffers.
	public static Dictionary<int, string> num2Unit = new Dictionary<int, string>();
	public static Dictionary<string, int> unit2Num = new Dictionary<string, int>();

	// One letter each, so that BigNumber.SetValue reads back every suffix PrintString writes.
	private const string UnitWords = "KMBTabcdefghijklmnopqrstuvwxyzACDEFGHIJLNO";

	// Effects of one channel share one sound object.
	private static Dictionary<int, sound.PellaViaGame_SoundEffect> _soundChannels = new Dictionary<int, sound.PellaViaGame_SoundEffect>();

	static UtilTools()
	{
		for (int i = 0; i < 10; i++)
		{
			char c = (char)('0' + i);
			charNumber[c] = i;
			numberChar[i] = c;
			numberStr[c] = c.ToString();
		}
		num2Unit[0] = "";
		unit2Num[""] = 0;
		for (int i = 0; i < UnitWords.Length; i++)
		{
			num2Unit[(i + 1) * 3] = UnitWords[i].ToString();
			unit2Num[UnitWords[i].ToString()] = (i + 1) * 3;
		}
	}

	public static void PlaySoundEffect(string path, int channel)
	{
		sound.PellaViaGame_SoundEffect effect;
		if (!_soundChannels.TryGetValue(channel, out effect) || effect == null)
		{
			GameObject go = new GameObject("SoundEffect" + channel);
			effect = go.AddComponent<sound.PellaViaGame_SoundEffect>();
			_soundChannels[channel] = effect;
		}
		effect.Play(path);
	}

	/// <summary>
	/// Prefabs from bundles lose their shaders; each SpriteRenderer gets its shader found again by name.
	/// </summary>
	public static void ResetSpriteRenderShader(Transform tf)
	{
		foreach (SpriteRenderer sr in tf.GetComponentsInChildren<SpriteRenderer>(true))
		{
			sr.material.shader = Shader.Find(sr.material.shader.name);
		}
	}
}
