/*
 * Wraps a sound effect component for Lua: Play, PlayLoop and Stop and the Delay and Volume
 * properties act on the component passed in, while CloseAudio_s and CloseAllAudio_s call static
 * methods that need no component. Each wrapper pushes true before any result, so the count it
 * returns includes that flag, and any exception goes through error.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Lua binding for sound.PellaViaGame_SoundEffect. Instance calls need a component as self in slot
/// 1, while the _s members are static.
/// </summary>
public class Lua_sound_PellaViaGame_SoundEffect : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Play(IntPtr l) {
		try {
			var self=(sound.PellaViaGame_SoundEffect)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.Play(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayLoop(IntPtr l) {
		try {
			var self=(sound.PellaViaGame_SoundEffect)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			int a2;
			// Arguments follow self: the string in slot 2, the integer in slot 3 and the float in
			// slot 4, in the order PlayLoop takes them.
			checkType(l,3,out a2);
			float a3;
			checkType(l,4,out a3);
			self.PlayLoop(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Stop(IntPtr l) {
		try {
			var self=(sound.PellaViaGame_SoundEffect)checkSelf(l);
			self.Stop();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CloseAudio_s(IntPtr l) {
		try {
			string a1;
			// Because it is static, this reads its string from slot 1, not slot 2 as the instance
			// wrappers do.
			checkType(l,1,out a1);
			sound.PellaViaGame_SoundEffect.CloseAudio(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CloseAllAudio_s(IntPtr l) {
		try {
			sound.PellaViaGame_SoundEffect.CloseAllAudio();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Delay(IntPtr l) {
		try {
			var self=(sound.PellaViaGame_SoundEffect)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Delay);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Delay(IntPtr l) {
		try {
			var self=(sound.PellaViaGame_SoundEffect)checkSelf(l);
			float v;
			// Setters read the new value from slot 2 and push only the success flag, returning 1.
			checkType(l,2,out v);
			self.Delay=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Volume(IntPtr l) {
		try {
			var self=(sound.PellaViaGame_SoundEffect)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Volume);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Volume(IntPtr l) {
		try {
			var self=(sound.PellaViaGame_SoundEffect)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.Volume=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"sound.PellaViaGame_SoundEffect");
		addMember(l,Play);
		addMember(l,PlayLoop);
		addMember(l,Stop);
		addMember(l,CloseAudio_s);
		addMember(l,CloseAllAudio_s);
		// The true flag registers Delay and Volume as instance properties, reached through a
		// component object.
		addMember(l,"Delay",get_Delay,set_Delay,true);
		addMember(l,"Volume",get_Volume,set_Volume,true);
		// MonoBehaviour is passed as the base type, so members bound for it are looked up after
		// these ones, and null is given where a constructor would go.
		createTypeMetatable(l,null, typeof(sound.PellaViaGame_SoundEffect),typeof(UnityEngine.MonoBehaviour));
	}
}
