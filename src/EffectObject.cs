namespace effect
{
	/// <summary>
	/// An effect that was created; EffectDelegate's event hands it on.
	/// </summary>
	public class EffectObject
	{
	}
}
