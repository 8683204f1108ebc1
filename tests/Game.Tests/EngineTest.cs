using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in and the singletons are process-wide, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Makes objects for a test, runs frames as the engine does, and destroys the objects afterwards.
/// </summary>
public abstract class EngineTest : IDisposable
{
	private readonly List<GameObject> _made = new List<GameObject>();

	protected GameObject Make(string name, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		_made.Add(go);
		return go;
	}

	protected static void Frames(int count, float dt = 0.02f)
	{
		for (int i = 0; i < count; i++)
			Engine.RunFrame(dt);
	}

	// A fresh Lua state from the Lua service, every binding registered, the entry script run.
	protected static SLua.LuaState StartLua()
	{
		sluaAux.luaSvrManager lua = sluaAux.luaSvrManager.getInstance();
		lua.clear();
		lua.initialize();
		return lua.GetLuaState();
	}

	public virtual void Dispose()
	{
		foreach (GameObject go in _made)
			UnityEngine.Object.DestroyImmediate(go);
	}
}
