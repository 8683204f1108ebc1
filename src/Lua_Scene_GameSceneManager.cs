/*
 * Exposes the scene manager to Lua scripts through SLua. Each wrapper reads its arguments from the
 * Lua stack, forwards the call to the shared instance from
 * Utils.Singleton<Scene.GameSceneManager>.getInstance(), and pushes a success flag followed by any
 * result. Static fields such as the current scene name and the camera objects are read and written
 * directly on the class. SceneMono, CurSceneObject and the read-only properties go through the
 * singleton instead. reg builds the type table, attaches every wrapper and accessor, and closes it
 * into a metatable; Lua can reach none of these members until reg has run.
 */
using System;
using SLua;
using UnityEngine;
public class Lua_Scene_GameSceneManager : LuaObject {
	/// <summary>
	/// The attribute lets native Lua call this static method under ahead-of-time compilation, so
	/// every wrapper must keep the int (IntPtr) signature.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Scene.GameSceneManager o;
			// Builds a fresh instance rather than fetching the singleton, so the _s wrappers and
			// instance accessors below never operate on an object made here.
			o=new Scene.GameSceneManager();
			pushValue(l,true);
			pushValue(l,o);
			// The return value is the count of values pushed for Lua: true plus the new object
			// gives 2.
			return 2;
		}
		catch(Exception e) {
			// error(l,e) turns the exception into a Lua-side error result, so no managed exception
			// unwinds back through the native caller.
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int ChageToBackScene_s(IntPtr l) {
		try {
			// Like every _s wrapper, this ignores stack slot 1 and always acts on the singleton;
			// the scene name is read from slot 2.
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			string a1;
			// A slot-2 value that does not convert to string makes checkType throw, which lands in
			// the catch below.
			checkType(l,2,out a1);
			self.ChageToBackScene(a1);
			pushValue(l,true);
			// Only the success flag is pushed, so Lua receives one value and nothing from the void
			// call.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int IsInBackScene_s(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var ret=self.IsInBackScene(a1);
			pushValue(l,true);
			// For a name that is in the back scene, Lua receives true, true; returning 2 covers
			// the flag plus the bool.
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int EnActiveLoadingScene_s(IntPtr l) {
		try {
			// Takes no Lua arguments; the stack is only written to, with the success flag.
			Utils.Singleton<Scene.GameSceneManager>.getInstance().EnActiveLoadingScene();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int ActiveLoadingScene_s(IntPtr l) {
		try {
			Utils.Singleton<Scene.GameSceneManager>.getInstance().ActiveLoadingScene();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int LoadSceneInBack_s(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			// Same shape as ChageToBackScene_s: one string from slot 2, then a single success
			// flag.
			self.LoadSceneInBack(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int HasSceneConfig_s(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var ret=self.HasSceneConfig(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int GetSceneConfig_s(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			// The config object is pushed back as the second return value, after the flag.
			var ret=self.GetSceneConfig(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int ChangeToScene_s(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			self.ChangeToScene(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int ChangeToSceneImpl_s(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			// Takes the same single string argument as ChangeToScene_s and likewise returns only
			// the flag.
			self.ChangeToSceneImpl(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int OnFadeOutLoadingWin_s(IntPtr l) {
		try {
			Utils.Singleton<Scene.GameSceneManager>.getInstance().OnFadeOutLoadingWin();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int sceneLoadCompleteAndInit_s(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			Scene.SceneConfig a2;
			// The config is read with checkValueType from slot 3, after the name in slot 2; a
			// mismatched value throws into the catch.
			checkValueType(l,3,out a2);
			self.sceneLoadCompleteAndInit(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_changeToSence(IntPtr l) {
		try {
			pushValue(l,true);
			// Read straight from the static field, not through the singleton, so it is the one
			// value every caller in C# also sees.
			pushValue(l,Scene.GameSceneManager.changeToSence);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_changeToSence(IntPtr l) {
		try {
			string v;
			checkType(l,2,out v);
			// Assigning from Lua overwrites the static field for all C# code that reads it
			// afterwards.
			Scene.GameSceneManager.changeToSence=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_sCurSenceName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Scene.GameSceneManager.sCurSenceName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_sCurSenceName(IntPtr l) {
		try {
			string v;
			checkType(l,2,out v);
			Scene.GameSceneManager.sCurSenceName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_uiCameraObj(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Scene.GameSceneManager.uiCameraObj);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_uiCameraObj(IntPtr l) {
		try {
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			// Replaces the static UI camera reference with whatever GameObject Lua passed in slot
			// 2.
			Scene.GameSceneManager.uiCameraObj=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_sceneCameraObj(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Scene.GameSceneManager.sceneCameraObj);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_sceneCameraObj(IntPtr l) {
		try {
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			Scene.GameSceneManager.sceneCameraObj=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_SceneMono(IntPtr l) {
		try {
			// Unlike the static fields above, SceneMono is an instance property, so it is fetched
			// from the singleton.
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			pushValue(l,true);
			pushValue(l,self.SceneMono);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_SceneMono(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			Scene.BaseScene v;
			// The Lua value must convert to Scene.BaseScene; anything else throws and is reported
			// through error.
			checkType(l,2,out v);
			self.SceneMono=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CurSceneObject(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			pushValue(l,true);
			pushValue(l,self.CurSceneObject);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_CurSceneObject(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.CurSceneObject=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CurSceneTransform(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			pushValue(l,true);
			// CurSceneTransform has only a getter here, and reg registers no setter for it.
			pushValue(l,self.CurSceneTransform);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_LoadProcess(IntPtr l) {
		try {
			Scene.GameSceneManager self=Utils.Singleton<Scene.GameSceneManager>.getInstance();
			pushValue(l,true);
			// LoadProcess is likewise exposed read-only; Lua gets the flag plus the singleton's
			// current value.
			pushValue(l,self.LoadProcess);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// Opens the Lua table named Scene.GameSceneManager that the following addMember calls
		// fill.
		getTypeTable(l,"Scene.GameSceneManager");
		// Each wrapper becomes a callable member of the type table; a wrapper left out here cannot
		// be reached from Lua.
		addMember(l,ChageToBackScene_s);
		addMember(l,IsInBackScene_s);
		addMember(l,EnActiveLoadingScene_s);
		addMember(l,ActiveLoadingScene_s);
		addMember(l,LoadSceneInBack_s);
		addMember(l,HasSceneConfig_s);
		addMember(l,GetSceneConfig_s);
		addMember(l,ChangeToScene_s);
		addMember(l,ChangeToSceneImpl_s);
		addMember(l,OnFadeOutLoadingWin_s);
		addMember(l,sceneLoadCompleteAndInit_s);
		// The trailing false registers these as static properties, so Lua reads them on the type
		// itself, as the shared instance's state.
		addMember(l,"changeToSence",get_changeToSence,set_changeToSence,false);
		addMember(l,"sCurSenceName",get_sCurSenceName,set_sCurSenceName,false);
		addMember(l,"uiCameraObj",get_uiCameraObj,set_uiCameraObj,false);
		addMember(l,"sceneCameraObj",get_sceneCameraObj,set_sceneCameraObj,false);
		addMember(l,"SceneMono",get_SceneMono,set_SceneMono,false);
		addMember(l,"CurSceneObject",get_CurSceneObject,set_CurSceneObject,false);
		// Passing null as the setter leaves this property read-only from Lua.
		addMember(l,"CurSceneTransform",get_CurSceneTransform,null,false);
		addMember(l,"LoadProcess",get_LoadProcess,null,false);
		// Hooks constructor up as the Lua-side constructor and names
		// Utils.Singleton<Scene.GameSceneManager> as the base type for the metatable.
		createTypeMetatable(l,constructor, typeof(Scene.GameSceneManager),typeof(Utils.Singleton<Scene.GameSceneManager>));
	}
}
