namespace UI.Controller
{
	/// <summary>
	/// The level a window is shown at, as the window table's level numbers give it.
	/// </summary>
	public enum WindowLevel
	{
		Normal = 0,
		Popup = 1,
		Top = 2,
	}
}
