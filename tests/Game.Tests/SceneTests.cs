/*
 * These tests cover GameSceneManager as it runs after StartUpScene boots. Each test first calls
 * Boot, which resets the singleton, the static scene name, the Lua server and any leftover loading
 * objects, then adds StartUpScene and steps frames until a scene name is set. The tests check the
 * first scene, a change that builds over frames behind a loading screen, the same change made from
 * Lua, errors for unknown names, and switching to a scene loaded in back. Dispose clears what Boot
 * created so the next test starts clean.
 */
using System;
using Scene;
using UnityEngine;
using Xunit;

public class SceneTests : EngineTest
{
	/// <summary>
	/// Kept so Dispose can destroy the scene object the last Boot left.
	/// </summary>
	private GameSceneManager _scenes;

	// As Unity loads the start scene: one object with StartUpScene, then frames.
	private GameSceneManager Boot()
	{
		GameSceneManager.getInstance().DestroyInstance();
		// The loop below waits for this name to become non-empty, so a name left by an earlier
		// test would end it at once.
		GameSceneManager.sCurSenceName = "";
		sluaAux.luaSvrManager.getInstance().clear();
		DropLoadingScenes();
		Make("StartUp").AddComponent<StartUpScene>();
		_scenes = GameSceneManager.getInstance();
		// Waits at most ten frames and returns anyway, so a failed boot shows up in the asserts.
		for (int i = 0; i < 10 && GameSceneManager.sCurSenceName == ""; i++)
			Frames(1);
		return _scenes;
	}

	public override void Dispose()
	{
		base.Dispose();
		sluaAux.luaSvrManager.getInstance().clear();
		if (_scenes != null && _scenes.CurSceneObject != null)
			UnityEngine.Object.DestroyImmediate(_scenes.CurSceneObject);
		DropLoadingScenes();
	}

	// Loading scenes left by other tests' managers.
	private static void DropLoadingScenes()
	{
		// Find returns one object, so the search repeats after each destroy until none is left.
		for (GameObject go = GameObject.Find("Loading(Clone)"); go != null; go = GameObject.Find("Loading(Clone)"))
			UnityEngine.Object.DestroyImmediate(go);
	}

	[Fact]
	public void StartBootsLuaDataAndTheFirstScene()
	{
		GameSceneManager scenes = Boot();
		Assert.Equal("Main", GameSceneManager.sCurSenceName);
		Assert.Equal("Main", scenes.CurSceneObject.name);
		Assert.Same(scenes.CurSceneObject.transform, scenes.CurSceneTransform);
		Assert.Equal("Prefabs/Scenes/Main", scenes.SceneMono.Config.prefabPath);
		Assert.Equal(1f, scenes.LoadProcess);
		Assert.Null(GameObject.Find("Loading(Clone)"));
		Assert.True(sluaAux.luaSvrManager.getInstance().IsLoaded);
		Assert.True(ConfigDataMgr.getInstance().IsAllConfigLoaded());
		Assert.Same(StartUpScene._uiCamera.gameObject, GameSceneManager.uiCameraObj);
		Assert.NotNull(GameSceneManager.sceneCameraObj.GetComponent<Camera>());
	}

	[Fact]
	public void ChangeShowsLoadingBuildsOverFramesThenHidesIt()
	{
		GameSceneManager scenes = Boot();
		GameObject main = scenes.CurSceneObject;
		scenes.ChangeToScene("Battle");
		Assert.Equal("Battle", GameSceneManager.changeToSence);
		// The change resets progress to 0 and drops the current scene before any frame runs.
		Assert.Equal(0f, scenes.LoadProcess);
		Assert.NotNull(GameObject.Find("Loading(Clone)"));
		Assert.Null(scenes.CurSceneObject);

		Frames(1);
		// Unity overloads == so a destroyed object compares equal to null, while Assert.Null would
		// still see the C# reference.
		Assert.True(main == null);
		// After one frame the build is half done and the name is still Main.
		Assert.Equal(0.5f, scenes.LoadProcess);
		Assert.Equal("Main", GameSceneManager.sCurSenceName);
		Frames(1);
		Assert.Equal(1f, scenes.LoadProcess);
		Assert.Equal("Battle", GameSceneManager.sCurSenceName);
		Assert.Equal("Battle", scenes.SceneMono.Config.name);
		Assert.Null(GameObject.Find("Loading(Clone)"));
	}

	[Fact]
	public void LuaChangesSceneAndReadsItsProperties()
	{
		GameSceneManager scenes = Boot();
		SLua.LuaState lua = sluaAux.luaSvrManager.getInstance().GetLuaState();
		lua.doString("Scene.GameSceneManager:ChangeToScene('Battle')");
		// Two frames, as the change takes in the test above.
		Frames(2);
		Assert.Equal("Battle", lua.doString("return Scene.GameSceneManager.sCurSenceName"));
		Assert.Same(scenes.CurSceneObject, lua.doString("return Scene.GameSceneManager.CurSceneObject"));
		Assert.Same(scenes.SceneMono, lua.doString("return Scene.GameSceneManager.SceneMono"));
		Assert.Equal(1.0, lua.doString("return Scene.GameSceneManager.LoadProcess"));
		// pcall catches the error, and match keeps only the text from "property" on, dropping
		// anything before it.
		Assert.Equal("property LoadProcess is read-only", lua.doString(
			"local ok, e = pcall(function() Scene.GameSceneManager.LoadProcess = 0 end) return e:match('property.*')"));
		Assert.Equal("unknown scene Nope", lua.doString(
			"local ok, e = pcall(function() Scene.GameSceneManager:ChangeToScene('Nope') end) return e:match('unknown.*')"));
		Assert.Equal(false, lua.doString("return Scene.GameSceneManager:HasSceneConfig('Nope')"));
		Assert.Equal("Battle", scenes.CurSceneObject.name);
	}

	[Fact]
	public void UnknownSceneIsAnError()
	{
		GameSceneManager scenes = Boot();
		Assert.Throws<ArgumentException>(() => scenes.ChangeToScene("Nope"));
		Assert.Throws<ArgumentException>(() => scenes.LoadSceneInBack("Nope"));
		// The failed calls leave the current scene as it was.
		Assert.Equal("Main", GameSceneManager.sCurSenceName);
		Assert.True(scenes.HasSceneConfig("Battle"));
	}

	[Fact]
	public void SceneLoadedInBackIsSwitchedToAtOnce()
	{
		GameSceneManager scenes = Boot();
		// Switching to a scene that was never loaded in back throws.
		Assert.Throws<InvalidOperationException>(() => scenes.ChageToBackScene("Battle"));
		scenes.LoadSceneInBack("Battle");
		Assert.True(scenes.IsInBackScene("Battle"));
		// GameObject.Find only sees active objects, so this shows the back scene is not active
		// under its clone name.
		Assert.Null(GameObject.Find("Battle(Clone)"));
		Assert.Equal("Main", GameSceneManager.sCurSenceName);

		scenes.ChageToBackScene("Battle");
		Assert.False(scenes.IsInBackScene("Battle"));
		Assert.Equal("Battle", GameSceneManager.sCurSenceName);
		Assert.True(scenes.CurSceneObject.activeSelf);
		Assert.Same(scenes.CurSceneObject, GameObject.Find("Battle"));
	}
}
