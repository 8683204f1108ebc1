using UnityEngine;

namespace Scene
{
	/// <summary>
	/// The component of a scene's root object.
	/// </summary>
	public class BaseScene : MonoBehaviour
	{
		public SceneConfig Config;
	}
}
