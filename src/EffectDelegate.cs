/*
 * Declares a static event whose handlers receive an effect.EffectObject.
 */
using UnityEngine;

public class EffectDelegate
{
	public delegate void OnEffectEvent(effect.EffectObject pEffectObject);
	public static event OnEffectEvent OnModelCreateEvent = null;
}
