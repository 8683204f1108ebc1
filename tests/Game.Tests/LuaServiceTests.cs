/*
 * Tests luaSvrManager, the singleton that owns the SLua state. It loads scripts over ticks, runs
 * the main script, and answers queries about window, proto message and module tables defined in
 * Lua. Started resets it through StartLua and returns it; Run executes in whatever state it holds
 * now. The FTP test points settings.txt at a local FtpServer so scripts come from there.
 */
using System;
using System.IO;
using SLua;
using sluaAux;
using UI.Controller;
using UnityEngine;
using Xunit;

public class LuaServiceTests : EngineTest
{
	private static string Settings { get { return Path.Combine(Application.streamingAssetsPath, "settings.txt"); } }

	private static luaSvrManager Started()
	{
		luaSvrManager lua = luaSvrManager.getInstance();
		StartLua();
		return lua;
	}

	private static object Run(string script)
	{
		return luaSvrManager.getInstance().GetLuaState().doString(script);
	}

	[Fact]
	public void LoadsScriptsOverTicksThenRunsMainAndServesItsTables()
	{
		Scene.GameSceneManager.getInstance().DestroyInstance();
		luaSvrManager lua = Started();
		// Just after StartLua nothing is loaded. One Update finishes loading, loads the config
		// tables, and has the main script choose Main as the first scene.
		Assert.Equal(0, luaSvrManager._loadLuaPercent);
		Assert.False(lua.IsLoaded);
		Assert.Null(lua.LuaWinsDef);

		lua.Update();
		Assert.Equal(100, luaSvrManager._loadLuaPercent);
		Assert.True(lua.IsLoaded);
		Assert.True(ConfigDataMgr.getInstance().IsAllConfigLoaded());
		Assert.Equal("Main", Scene.GameSceneManager.changeToSence);

		Assert.Equal(WindowLevel.Top, lua.GetLuaWinLevel("TipWin"));
		Assert.Equal("Prefabs/UI/MainWin", lua.GetLuaWinPrefabPath("MainWin"));
		Assert.True(lua.GetLuaAddScene("MainWin"));
		Assert.False(lua.GetLuaAddScene("TipWin"));
		Assert.Equal("CoinPanel", lua.getDynLuaMono("CoinPanel"));
		// Proto message definitions are Lua tables, so their id reads as a double.
		Assert.Equal(1001.0, lua.getLuaProtoMsgDef("Login")["id"]);
		Assert.Equal("", Run("return sluaAux.luaSvrManager:getDynLuaMono('x')"));
		Assert.Equal(100.0, Run("return sluaAux.luaSvrManager._loadLuaPercent"));
		Assert.Equal(true, Run("return sluaAux.luaSvrManager:GetLogState()"));
	}

	[Fact]
	public void ProtoDefsByNameAndByIdFromLua()
	{
		luaSvrManager lua = Started();
		// LoadLuaTick(5) finishes loading in one call, as IsLoaded shows in later tests.
		lua.LoadLuaTick(5);
		// getLuaProtoMsgDef takes either an id or a name. WindowLevel.Top reaches Lua as 2.0.
		Assert.Equal("HeroList", Run("return sluaAux.luaSvrManager:getLuaProtoMsgDef(1002).name"));
		Assert.Equal(1001.0, Run("return sluaAux.luaSvrManager:getLuaProtoMsgDef('Login').id"));
		Assert.Equal(2.0, Run("return sluaAux.luaSvrManager:GetLuaWinLevel('TipWin')"));
	}

	[Fact]
	public void FailingCallsReachLuaAsCatchableErrors()
	{
		luaSvrManager lua = Started();
		lua.LoadLuaTick(5);
		// A bool matches no overload. Unknown windows, wrong argument types and writes to
		// read-only properties all reach Lua as catchable errors. In C#, getLuaWinDef throws
		// ArgumentException.
		Assert.Equal("No matched override function to call", Run(
			"local ok, e = pcall(function() return sluaAux.luaSvrManager:getLuaProtoMsgDef(true) end) return not ok and e:match('No matched.*')"));
		Assert.Equal("unknown window Nope", Run(
			"local ok, e = pcall(sluaAux.luaSvrManager.GetLuaWinLevel, sluaAux.luaSvrManager, 'Nope') return not ok and e:match('unknown window.*')"));
		Assert.Equal("argument 2: number expected, got string", Run(
			"local ok, e = pcall(function() sluaAux.luaSvrManager:LoadLuaTick('two') end) return e:match('argument.*')"));
		Assert.Equal("property luaSvr is read-only", Run(
			"local ok, e = pcall(function() sluaAux.luaSvrManager.luaSvr = 1 end) return e:match('property.*')"));
		Assert.Throws<ArgumentException>(() => lua.getLuaWinDef("Nope"));
	}

	[Fact]
	public void SkillScriptsAndModuleTables()
	{
		luaSvrManager lua = Started();
		lua.LoadLuaTick(5);
		// loadSkillLuaFile returns the named table from the script; its damage function called
		// with 5 returns 10.
		LuaTable skill = lua.loadSkillLuaFile("skills/skill_1001.lua", "Skill_1001");
		Assert.Equal(1001.0, skill["id"]);
		Assert.Equal(10.0, ((LuaFunction)skill["damage"]).call(5));
		Assert.Equal("Main", Run("return sluaAux.luaSvrManager:getLuaModuleData('Game').FirstScene"));
		Assert.Null(lua.scriptLoaderTool("missing.lua"));
	}

	[Fact]
	public void ClearThenReload()
	{
		luaSvrManager lua = Started();
		lua.LoadLuaTick(5);
		// clear drops the state and resets the percent. reload makes a new state but loads no
		// scripts until LoadLuaTick runs.
		lua.clear();
		Assert.False(lua.IsLoaded);
		Assert.Equal(0, luaSvrManager._loadLuaPercent);
		Assert.Null(lua.GetLuaState());
		lua.reload();
		Assert.NotNull(lua.GetLuaState());
		Assert.False(lua.IsLoaded);
		lua.LoadLuaTick(5);
		Assert.True(lua.IsLoaded);
		Assert.Equal("Main", Run("return Game.FirstScene"));
	}

	[Fact]
	public void ScriptsFromTheFtpServer()
	{
		string settings = File.ReadAllText(Settings);
		using (FtpServer ftp = new FtpServer())
		{
			try
			{
				foreach (string file in new[] { "main.lua", "game.lua" })
					File.Copy(Path.Combine(Application.streamingAssetsPath, "luaScripts", file), Path.Combine(ftp.Root, file));
				File.WriteAllText(Path.Combine(ftp.Root, "hot.lua"), "return Game.FirstScene .. '!'");
				// With an ftp entry in settings.txt the service fetches scripts from that server,
				// and log=false turns GetLogState off.
				File.WriteAllText(Settings, "ftp=" + ftp.Url + "\nlog=false\n");

				luaSvrManager lua = Started();
				Assert.False(lua.GetLogState());
				lua.LoadLuaTick(5);
				Assert.True(lua.IsLoaded);
				Assert.Equal("Main!", lua.doHotScript("hot.lua"));
				Assert.Equal("Main!", Run("return sluaAux.luaSvrManager:doHotScript('hot.lua')"));
				// A missing file surfaces the FTP reply 550 in the exception message.
				// skills/skill_1001.lua fails the same way because only main.lua and game.lua were
				// copied to the server.
				Assert.Contains("550", Assert.ThrowsAny<Exception>(() => lua.doHotScript("missing.lua")).Message);
				Assert.Equal(false, Run("return (pcall(sluaAux.luaSvrManager.loadLuaFile, sluaAux.luaSvrManager, 'skills/skill_1001.lua'))"));
			}
			finally
			{
				// Restores settings.txt and clears the FTP-backed state so later tests start from
				// local scripts.
				File.WriteAllText(Settings, settings);
				luaSvrManager.getInstance().clear();
			}
		}
	}
}
