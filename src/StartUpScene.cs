using sluaAux;
using UnityEngine;

namespace Scene
{
	/// <summary>
	/// The start: makes the cameras, starts Lua and the coin manager, and ticks the singletons each
	/// frame. Once Lua has loaded, the scripts' main loads the data and changes to the first scene.
	/// </summary>
	public class StartUpScene : MonoBehaviour
	{
		public static Camera _uiCamera;

		void Awake()
		{
			GameSceneManager.uiCameraObj = new GameObject("UICamera");
			_uiCamera = GameSceneManager.uiCameraObj.AddComponent<Camera>();
			GameSceneManager.sceneCameraObj = new GameObject("SceneCamera");
			GameSceneManager.sceneCameraObj.AddComponent<Camera>();

			luaSvrManager.getInstance().Awake();
			SliverCoinManager.getInstance().Awake();
		}

		void Update()
		{
			luaSvrManager.getInstance().Update();
			SliverCoinManager.getInstance().Update();
			GameSceneManager.getInstance().Update();
		}
	}
}
