/*
 * Exposes a SortingOrderMono component to Lua through SLua: each wrapper reads its arguments from
 * the Lua stack, calls the component, and pushes a success flag followed by any result, while reg
 * builds the type table that Lua scripts see. Instance wrappers take the component as self in slot
 * 1, but Get_s is static and takes a GameObject in slot 1.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_SortingOrderMono : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Reset(IntPtr l) {
		try {
			var self=(SortingOrderMono)checkSelf(l);
			self.Reset();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetOffset(IntPtr l) {
		try {
			var self=(SortingOrderMono)checkSelf(l);
			int a1;
			// The integer comes from slot 2 and the GameObject from slot 3, in the order SetOffset
			// takes them.
			checkType(l,2,out a1);
			UnityEngine.GameObject a2;
			checkType<UnityEngine.GameObject>(l,3,out a2);
			self.SetOffset(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Get_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType<UnityEngine.GameObject>(l,1,out a1);
			var v=SortingOrderMono.Get(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_offset(IntPtr l) {
		try {
			var self=(SortingOrderMono)checkSelf(l);
			pushValue(l,true);
			// The Level enum crosses to Lua as its integer value, and set_offset converts it back
			// with checkEnum from slot 2.
			pushEnum(l,(int)self.offset);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_offset(IntPtr l) {
		try {
			var self=(SortingOrderMono)checkSelf(l);
			SortingOrderMono.Level v;
			checkEnum(l,2,out v);
			self.offset=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"SortingOrderMono");
		addMember(l,Reset);
		addMember(l,SetOffset);
		addMember(l,Get_s);
		// The trailing true marks offset as an instance property, so Lua reads and writes it on a
		// component object.
		addMember(l,"offset",get_offset,set_offset,true);
		createTypeMetatable(l,null, typeof(SortingOrderMono),typeof(UnityEngine.MonoBehaviour));
	}
}
