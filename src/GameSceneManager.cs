using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Scene
{
	/// <summary>
	/// Switches scenes: the loading scene shows while the next one is built from its prefab over
	/// frames. The configs come from StreamingAssets/scene_config.txt, one name=prefab per line.
	/// </summary>
	public class GameSceneManager : Utils.Singleton<GameSceneManager>
	{
		public const string LoadingSceneName = "Loading";

		public static string changeToSence = "";
		public static string sCurSenceName = "";
		public static GameObject uiCameraObj;
		public static GameObject sceneCameraObj;

		public BaseScene SceneMono;
		public GameObject CurSceneObject;

		private Dictionary<string, SceneConfig> _configs = new Dictionary<string, SceneConfig>();
		// Scenes built and not current: loaded in back, or just built by a change.
		private Dictionary<string, GameObject> _backScenes = new Dictionary<string, GameObject>();
		private GameObject _loadingScene;
		private bool _isLoading = false;
		private SceneConfig _loadConfig;
		private GameObject _loadPrefab;
		private float _loadProcess = 0;

		public Transform CurSceneTransform { get { return CurSceneObject == null ? null : CurSceneObject.transform; } }
		public float LoadProcess { get { return _loadProcess; } }

		public GameSceneManager()
		{
			foreach (string line in File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "scene_config.txt")))
			{
				string[] pair = line.Split('=');
				if (pair.Length == 2)
				{
					SceneConfig config = new SceneConfig { name = pair[0].Trim(), prefabPath = pair[1].Trim() };
					_configs[config.name] = config;
				}
			}
		}

		public bool HasSceneConfig(string name)
		{
			return _configs.ContainsKey(name);
		}

		public SceneConfig GetSceneConfig(string name)
		{
			SceneConfig config;
			if (!_configs.TryGetValue(name, out config))
				throw new ArgumentException("unknown scene " + name);
			return config;
		}

		public void ChangeToScene(string name)
		{
			GetSceneConfig(name);
			changeToSence = name;
			ActiveLoadingScene();
			ChangeToSceneImpl(name);
		}

		/// <summary>
		/// Drops the current scene and starts building the new one; Update goes on with it.
		/// </summary>
		public void ChangeToSceneImpl(string name)
		{
			_loadConfig = GetSceneConfig(name);
			_loadPrefab = null;
			_loadProcess = 0;
			_isLoading = true;
			DropCurScene();
		}

		/// <summary>
		/// One step a frame: the prefab is loaded, then the scene built from it.
		/// </summary>
		public void Update()
		{
			if (!_isLoading)
				return;
			if (_loadPrefab == null)
			{
				_loadPrefab = LoadPrefab(_loadConfig);
				_loadProcess = 0.5f;
				return;
			}
			// A scene already loaded in back is used, not built a second time.
			if (!IsInBackScene(_loadConfig.name))
				_backScenes[_loadConfig.name] = UnityEngine.Object.Instantiate(_loadPrefab);
			_isLoading = false;
			_loadProcess = 1;
			sceneLoadCompleteAndInit(_loadConfig.name, _loadConfig);
			OnFadeOutLoadingWin();
		}

		/// <summary>
		/// Makes the built scene of that name current.
		/// </summary>
		public void sceneLoadCompleteAndInit(string name, SceneConfig config)
		{
			GameObject scene;
			if (!_backScenes.TryGetValue(name, out scene))
				throw new InvalidOperationException("scene " + name + " is not built");
			_backScenes.Remove(name);
			scene.name = name;
			scene.SetActive(true);
			CurSceneObject = scene;
			SceneMono = scene.GetComponent<BaseScene>();
			if (SceneMono == null)
				SceneMono = scene.AddComponent<BaseScene>();
			SceneMono.Config = config;
			sCurSenceName = name;
		}

		public void OnFadeOutLoadingWin()
		{
			EnActiveLoadingScene();
		}

		public void ActiveLoadingScene()
		{
			if (_loadingScene == null)
				_loadingScene = UnityEngine.Object.Instantiate(LoadPrefab(GetSceneConfig(LoadingSceneName)));
			_loadingScene.SetActive(true);
		}

		public void EnActiveLoadingScene()
		{
			if (_loadingScene != null)
				_loadingScene.SetActive(false);
		}

		/// <summary>
		/// Builds a scene ahead, inactive, for ChageToBackScene.
		/// </summary>
		public void LoadSceneInBack(string name)
		{
			SceneConfig config = GetSceneConfig(name);
			if (IsInBackScene(name))
				return;
			GameObject scene = UnityEngine.Object.Instantiate(LoadPrefab(config));
			scene.SetActive(false);
			_backScenes[name] = scene;
		}

		public bool IsInBackScene(string name)
		{
			return _backScenes.ContainsKey(name);
		}

		public void ChageToBackScene(string name)
		{
			SceneConfig config = GetSceneConfig(name);
			if (!IsInBackScene(name))
				throw new InvalidOperationException("scene " + name + " is not loaded in back");
			DropCurScene();
			changeToSence = name;
			sceneLoadCompleteAndInit(name, config);
		}

		private void DropCurScene()
		{
			if (CurSceneObject != null)
				UnityEngine.Object.Destroy(CurSceneObject);
			CurSceneObject = null;
			SceneMono = null;
		}

		private GameObject LoadPrefab(SceneConfig config)
		{
			GameObject prefab = Resources.Load<GameObject>(config.prefabPath);
			if (prefab == null)
				throw new FileNotFoundException("no prefab " + config.prefabPath);
			return prefab;
		}
	}
}
