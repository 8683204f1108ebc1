/*
 * Binds the sluaAux.luaSvrManager singleton to Lua so scripts can drive script loading, look up
 * window and protocol definitions and read the manager's state. Every wrapper except constructor
 * gets the shared instance from Utils.Singleton<sluaAux.luaSvrManager>.getInstance() instead of
 * reading self, so they all act on the same object however they are called. Each one pushes true
 * first, then any result, and returns how many values it pushed; exceptions are handed to error.
 * reg must run before Lua can see these names, and it registers every method and property here as
 * static.
 */
using System;
using UI.Controller;
using SLua;
using LuaInterface;
public class Lua_sluaAux_luaSvrManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			sluaAux.luaSvrManager o;
			o=new sluaAux.luaSvrManager();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadLuaTick_s(IntPtr l) {
		try {
			// Slot 1 is not read here, and the integer is taken from slot 2; every wrapper below
			// that takes arguments also starts at slot 2, so a Lua call must fill slot 1, for
			// example by calling with a colon on the type table.
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			int a1;
			checkType(l,2,out a1);
			self.LoadLuaTick(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int initialize_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			self.initialize();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitLuaData_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			self.InitLuaData();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLuaState_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			var v=self.GetLuaState();
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int svrInitComplete_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			self.svrInitComplete();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetLuaLoaded_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			self.SetLuaLoaded();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getDynLuaMono_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var v=self.getDynLuaMono(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getLuaProtoMsgDef_s(IntPtr l) {
		try {
			// Picks an overload by the type of the value in slot 2, where count is the number of
			// values on the stack; the string version is tried first, then the int version, so a
			// call with a string key runs the first branch and returns 2.
			int count = LuaDLL.lua_gettop(l);
			if(matchType(l,count,2,typeof(string))){
				var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
				string a1;
				checkType(l,2,out a1);
				// ret holds whatever the string overload returns, and the int branch below repeats
				// the same steps with an int key.
				var ret=self.getLuaProtoMsgDef(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,count,2,typeof(int))){
				var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
				int a1;
				checkType(l,2,out a1);
				var ret=self.getLuaProtoMsgDef(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// No branch matched, so instead of throwing it returns false and a message as two
			// values, giving the caller a failure result rather than an exception.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getLuaWinDef_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var v=self.getLuaWinDef(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLuaWinLevel_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var v=self.GetLuaWinLevel(a1);
			pushValue(l,true);
			// The level is an enum and is pushed as its integer value, so Lua compares it against
			// numbers.
			pushEnum(l,(int)v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLuaWinPrefabPath_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var v=self.GetLuaWinPrefabPath(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLuaAddScene_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var v=self.GetLuaAddScene(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int loadLuaFile_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			self.loadLuaFile(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int loadSkillLuaFile_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			string a2;
			checkType(l,3,out a2);
			// Both strings are read, from slots 2 and 3, in the order the manager's method takes
			// them, and its result is pushed as the second value.
			var v=self.loadSkillLuaFile(a1,a2);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getLuaModuleData_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var v=self.getLuaModuleData(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getEncryptBytes_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			byte[] a1;
			// checkArray turns the Lua value in slot 2 into a byte array before the call, and the
			// returned value is pushed back as the second result.
			checkArray(l,2,out a1);
			var v=self.getEncryptBytes(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int scriptLoaderFromFTP_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var v=self.scriptLoaderFromFTP(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int scriptLoaderTool_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var v=self.scriptLoaderTool(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int doHotScript_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			string a1;
			checkType(l,2,out a1);
			var v=self.doHotScript(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLogState_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			var v=self.GetLogState();
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int reload_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			// Void wrappers like this one push only true and return 1, so a Lua caller gets the
			// success flag and no result.
			self.reload();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int clear_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			self.clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Awake_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			self.Awake();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Update_s(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			// Awake_s and Update_s only forward to the manager's methods of those names, and
			// through this binding they run only when Lua calls them.
			self.Update();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get__loadLuaPercent(IntPtr l) {
		try {
			pushValue(l,true);
			// _loadLuaPercent is a static field on the manager class itself, read and written
			// without the singleton, unlike IsLoaded and the other properties.
			pushValue(l,sluaAux.luaSvrManager._loadLuaPercent);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set__loadLuaPercent(IntPtr l) {
		try {
			int v;
			// The new value comes from slot 2 and goes straight into the static field, and only
			// the success flag is returned.
			checkType(l,2,out v);
			sluaAux.luaSvrManager._loadLuaPercent=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsLoaded(IntPtr l) {
		try {
			// Although it is registered as a static property, IsLoaded is read from and written to
			// the singleton instance.
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			pushValue(l,true);
			pushValue(l,self.IsLoaded);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsLoaded(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			bool v;
			checkType(l,2,out v);
			// The value from slot 2 overwrites the singleton's flag directly.
			self.IsLoaded=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_luaSvr(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			pushValue(l,true);
			pushValue(l,self.luaSvr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LuaProtoDefTbl(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			pushValue(l,true);
			pushValue(l,self.LuaProtoDefTbl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LuaWinsDef(IntPtr l) {
		try {
			var self=Utils.Singleton<sluaAux.luaSvrManager>.getInstance();
			pushValue(l,true);
			pushValue(l,self.LuaWinsDef);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"sluaAux.luaSvrManager");
		addMember(l,LoadLuaTick_s);
		addMember(l,initialize_s);
		addMember(l,InitLuaData_s);
		addMember(l,GetLuaState_s);
		addMember(l,svrInitComplete_s);
		addMember(l,SetLuaLoaded_s);
		addMember(l,getDynLuaMono_s);
		addMember(l,getLuaProtoMsgDef_s);
		addMember(l,getLuaWinDef_s);
		addMember(l,GetLuaWinLevel_s);
		addMember(l,GetLuaWinPrefabPath_s);
		addMember(l,GetLuaAddScene_s);
		addMember(l,loadLuaFile_s);
		addMember(l,loadSkillLuaFile_s);
		addMember(l,getLuaModuleData_s);
		addMember(l,getEncryptBytes_s);
		addMember(l,scriptLoaderFromFTP_s);
		addMember(l,scriptLoaderTool_s);
		addMember(l,doHotScript_s);
		addMember(l,GetLogState_s);
		addMember(l,reload_s);
		addMember(l,clear_s);
		addMember(l,Awake_s);
		addMember(l,Update_s);
		// The false flag registers each property as static, so it is reached on the type table and
		// not on an instance.
		addMember(l,"_loadLuaPercent",get__loadLuaPercent,set__loadLuaPercent,false);
		addMember(l,"IsLoaded",get_IsLoaded,set_IsLoaded,false);
		// luaSvr, LuaProtoDefTbl and LuaWinsDef get null setters, so Lua can read them but has no
		// way to assign them through this binding.
		addMember(l,"luaSvr",get_luaSvr,null,false);
		addMember(l,"LuaProtoDefTbl",get_LuaProtoDefTbl,null,false);
		addMember(l,"LuaWinsDef",get_LuaWinsDef,null,false);
		// Registers constructor as the type's constructor and
		// Utils.Singleton<sluaAux.luaSvrManager> as the base type, so members bound for that base
		// are looked up after these.
		createTypeMetatable(l,constructor, typeof(sluaAux.luaSvrManager),typeof(Utils.Singleton<sluaAux.luaSvrManager>));
	}
}
