// Stand-in for SLua (namespaces SLua and LuaInterface): the binding helpers the Lua_* classes call
// and the LuaSvr/LuaState/LuaTable/LuaFunction members luaSvrManager calls, handing on to the real
// Lua 5.4 of KeraLua. Errors reach scripts as Lua errors raised from Lua code, never lua_error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;
using CFunction = KeraLua.LuaFunction;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr luaState);

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}

	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr l) { return Lua.FromIntPtr(l).GetTop(); }
		public static void lua_pushstring(IntPtr l, string s) { Lua.FromIntPtr(l).PushString(s); }
	}
}

namespace SLua
{
	using LuaInterface;

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum)]
	public class CustomLuaClassAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class CustomExLuaClassAttribute : Attribute { }

	public class LuaObject
	{
		static readonly Dictionary<int, object> objects = new Dictionary<int, object>();
		static readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
		static int nextId;
		// Delegates handed to native Lua stay alive here.
		static readonly List<CFunction> keep = new List<CFunction>();
		internal static readonly CFunction gcFunction = Keep(new CFunction(Collect));

		class ClassSpec
		{
			public string name;
			public Dictionary<string, LuaCSFunction> statics = new Dictionary<string, LuaCSFunction>();
			public Dictionary<string, LuaCSFunction> methods = new Dictionary<string, LuaCSFunction>();
			public List<(string name, LuaCSFunction get, LuaCSFunction set, bool inst)> props = new List<(string, LuaCSFunction, LuaCSFunction, bool)>();
		}
		static ClassSpec current;

		internal static CFunction Keep(CFunction f) { keep.Add(f); return f; }
		static CFunction Keep(LuaCSFunction f) { return Keep(new CFunction(f.Invoke)); }

		static int Collect(IntPtr l)
		{
			var L = Lua.FromIntPtr(l);
			int id = Marshal.ReadInt32(L.ToUserData(1));
			if (objects.TryGetValue(id, out var o))
			{
				objects.Remove(id);
				if (ids.TryGetValue(o, out var cur) && cur == id) ids.Remove(o);
			}
			return 0;
		}

		/// <summary>
		/// This stub only records the class name and pushes nothing on the Lua stack, unlike SLua's
		/// own getTypeTable, which pushes the new static and instance tables that the later
		/// addMember and createTypeMetatable calls fill.
		/// </summary>
		public static void getTypeTable(IntPtr l, string name) { current = new ClassSpec { name = name }; }

		// A name ending in _s is a member of the type table, any other an instance method.
		public static void addMember(IntPtr l, LuaCSFunction func)
		{
			string name = func.Method.Name;
			if (name.EndsWith("_s")) current.statics[name.Substring(0, name.Length - 2)] = func;
			else current.methods[name] = func;
		}

		public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool isInstance)
		{
			current.props.Add((name, get, set, isInstance));
		}

		public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
		{
			var L = Lua.FromIntPtr(l);
			L.GetField(LuaRegistry.Index, "slua_class");
			L.NewTable();
			L.PushString(current.name); L.SetField(-2, "name");
			L.PushString(self.FullName); L.SetField(-2, "self");
			if (parent != null) { L.PushString(parent.FullName); L.SetField(-2, "parent"); }
			if (con != null) { L.PushCFunction(Keep(con)); L.SetField(-2, "ctor"); }
			PushFunctions(L, current.statics, "statics");
			PushFunctions(L, current.methods, "methods");
			L.NewTable();
			foreach (var p in current.props)
			{
				L.NewTable();
				L.PushCFunction(Keep(p.get)); L.SetField(-2, "get");
				if (p.set != null) { L.PushCFunction(Keep(p.set)); L.SetField(-2, "set"); }
				L.PushBoolean(p.inst); L.SetField(-2, "inst");
				L.SetField(-2, p.name);
			}
			L.SetField(-2, "props");
			if (L.PCall(1, 1, 0) != LuaStatus.OK) throw new Exception(L.ToString(-1, false));
			L.SetField((int)LuaRegistry.Index, "slua_mt:" + self.FullName);
			current = null;
		}

		static void PushFunctions(Lua L, Dictionary<string, LuaCSFunction> funcs, string field)
		{
			L.NewTable();
			foreach (var f in funcs) { L.PushCFunction(Keep(f.Value)); L.SetField(-2, f.Key); }
			L.SetField(-2, field);
		}

		public static int error(IntPtr l, Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			var L = Lua.FromIntPtr(l);
			L.PushBoolean(false);
			L.PushString(e.Message);
			return 2;
		}

		public static void pushValue(IntPtr l, bool b) { Lua.FromIntPtr(l).PushBoolean(b); }
		public static void pushValue(IntPtr l, int i) { Lua.FromIntPtr(l).PushInteger(i); }
		public static void pushValue(IntPtr l, float f) { Lua.FromIntPtr(l).PushNumber(f); }
		public static void pushValue(IntPtr l, double d) { Lua.FromIntPtr(l).PushNumber(d); }
		public static void pushValue(IntPtr l, string s) { var L = Lua.FromIntPtr(l); if (s == null) L.PushNil(); else L.PushString(s); }
		public static void pushValue(IntPtr l, object o) { PushObject(Lua.FromIntPtr(l), o); }
		// Unity objects convert to bool: this keeps them objects.
		public static void pushValue(IntPtr l, UnityEngine.Object o) { PushObject(Lua.FromIntPtr(l), (object)o); }
		public static void pushEnum(IntPtr l, int e) { Lua.FromIntPtr(l).PushInteger(e); }

		internal static void PushObject(Lua L, object o)
		{
			switch (o)
			{
				case null: L.PushNil(); return;
				case bool b: L.PushBoolean(b); return;
				case string s: L.PushString(s); return;
				case byte[] bytes: L.PushBuffer(bytes); return;
				case Enum e: L.PushInteger(Convert.ToInt64(e)); return;
				case int or long or short or byte: L.PushInteger(Convert.ToInt64(o)); return;
				case float or double: L.PushNumber(Convert.ToDouble(o)); return;
				case LuaVar v: L.RawGetInteger(LuaRegistry.Index, v.valueref); return;
			}
			L.GetField(LuaRegistry.Index, "slua_cache");
			if (ids.TryGetValue(o, out int id))
			{
				if (L.RawGetInteger(-1, id) == LuaType.UserData) { L.Remove(-2); return; }
				L.Pop(1);
			}
			id = ++nextId;
			objects[id] = o;
			ids[o] = id;
			Marshal.WriteInt32(L.NewUserData(4), id);
			bool found = false;
			for (var t = o.GetType(); t != null && !found; t = t.BaseType)
			{
				found = L.GetField(LuaRegistry.Index, "slua_mt:" + t.FullName) == LuaType.Table;
				if (!found) L.Pop(1);
			}
			if (!found) L.GetField(LuaRegistry.Index, "slua_mt:object");
			L.SetMetaTable(-2);
			L.PushCopy(-1);
			L.RawSetInteger(-3, id);
			L.Remove(-2);
		}

		// The C# object behind a userdata of ours, else null.
		static bool TryObject(Lua L, int p, out object o)
		{
			o = null;
			if (L.Type(p) != LuaType.UserData || !L.GetMetaTable(p)) return false;
			bool ours = L.GetField(-1, "__cs") == LuaType.Boolean;
			L.Pop(2);
			return ours && objects.TryGetValue(Marshal.ReadInt32(L.ToUserData(p)), out o);
		}

		internal static object ToObject(Lua L, LuaState state, int p)
		{
			switch (L.Type(p))
			{
				case LuaType.Boolean: return L.ToBoolean(p);
				case LuaType.Number: return L.ToNumber(p);
				case LuaType.String: return L.ToString(p, false);
				case LuaType.Table: L.PushCopy(p); return new LuaTable(state, L.Ref(LuaRegistry.Index));
				case LuaType.Function: L.PushCopy(p); return new LuaFunction(state, L.Ref(LuaRegistry.Index));
				case LuaType.UserData: TryObject(L, p, out var o); return o;
			}
			return null;
		}

		static Exception Expected(Lua L, int p, string what)
		{
			return new ArgumentException(string.Format("argument {0}: {1} expected, got {2}", p, what, L.TypeName(L.Type(p))));
		}

		public static object checkSelf(IntPtr l)
		{
			var L = Lua.FromIntPtr(l);
			if (!TryObject(L, 1, out var o) || o == null) throw Expected(L, 1, "object");
			return o;
		}

		public static bool checkType(IntPtr l, int p, out int v)
		{
			var L = Lua.FromIntPtr(l);
			if (L.Type(p) != LuaType.Number) throw Expected(L, p, "number");
			v = (int)L.ToNumber(p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out float v)
		{
			var L = Lua.FromIntPtr(l);
			if (L.Type(p) != LuaType.Number) throw Expected(L, p, "number");
			v = (float)L.ToNumber(p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out bool v)
		{
			var L = Lua.FromIntPtr(l);
			if (L.Type(p) != LuaType.Boolean) throw Expected(L, p, "boolean");
			v = L.ToBoolean(p);
			return true;
		}

		public static bool checkType(IntPtr l, int p, out string v)
		{
			var L = Lua.FromIntPtr(l);
			var t = L.Type(p);
			if (t != LuaType.String && t != LuaType.Number && t != LuaType.Nil) throw Expected(L, p, "string");
			v = t == LuaType.Nil ? null : L.ToString(p, false);
			return true;
		}

		public static bool checkType<T>(IntPtr l, int p, out T v) where T : class
		{
			var L = Lua.FromIntPtr(l);
			v = null;
			if (L.Type(p) == LuaType.Nil) return true;
			if (!TryObject(L, p, out var o) || !(o is T)) throw Expected(L, p, typeof(T).Name);
			v = (T)o;
			return true;
		}

		public static bool checkValueType<T>(IntPtr l, int p, out T v) where T : struct
		{
			var L = Lua.FromIntPtr(l);
			if (!TryObject(L, p, out var o) || !(o is T)) throw Expected(L, p, typeof(T).Name);
			v = (T)o;
			return true;
		}

		public static bool checkEnum<T>(IntPtr l, int p, out T v) where T : struct
		{
			var L = Lua.FromIntPtr(l);
			if (L.Type(p) != LuaType.Number) throw Expected(L, p, typeof(T).Name);
			v = (T)Enum.ToObject(typeof(T), (int)L.ToNumber(p));
			return true;
		}

		public static bool checkArray(IntPtr l, int p, out byte[] v)
		{
			var L = Lua.FromIntPtr(l);
			if (L.Type(p) == LuaType.String) { v = L.ToBuffer(p, false); return true; }
			if (L.Type(p) != LuaType.Table) throw Expected(L, p, "string or table");
			int n = L.RawLen(p);
			v = new byte[n];
			for (int i = 1; i <= n; i++)
			{
				L.RawGetInteger(p, i);
				v[i - 1] = (byte)L.ToNumber(-1);
				L.Pop(1);
			}
			return true;
		}

		// True when the arguments from `from` to `total` are exactly of these types.
		public static bool matchType(IntPtr l, int total, int from, params Type[] types)
		{
			var L = Lua.FromIntPtr(l);
			if (total - from + 1 != types.Length) return false;
			for (int i = 0; i < types.Length; i++)
			{
				var lt = L.Type(from + i);
				Type t = types[i];
				bool ok = t == typeof(string) ? lt == LuaType.String
					: t == typeof(bool) ? lt == LuaType.Boolean
					: t.IsPrimitive || t.IsEnum ? lt == LuaType.Number
					: lt == LuaType.Nil || (TryObject(L, from + i, out var o) && t.IsInstanceOfType(o));
				if (!ok) return false;
			}
			return true;
		}
	}

	public class LuaState : IDisposable
	{
		public delegate byte[] LoaderDelegate(string fn);
		public static LoaderDelegate loaderDelegate;

		internal Lua lua;
		public IntPtr L { get { return lua.Handle; } }

		const string Bootstrap = @"
local reg, classes = ...
local function chk(ok, ...)
	if ok then return ... end
	error((...), 2)
end
local function wrap(f) return function(...) return chk(f(...)) end end
local function find(cls, kind, k)
	while cls do
		local v = cls[kind][k]
		if v ~= nil then return v end
		cls = classes[cls.parent]
	end
end
reg.slua_cache = setmetatable({}, { __mode = 'v' })
reg['slua_mt:object'] = { __cs = true, __gc = reg.slua_gc, __name = 'object' }
reg.slua_class = function(spec)
	local T = _G
	for part in string.gmatch(spec.name, '[^%.]+') do
		local n = rawget(T, part)
		if n == nil then n = {}; rawset(T, part, n) end
		T = n
	end
	local cls, sprops = { methods = {}, props = {}, parent = spec.parent }, {}
	classes[spec.self] = cls
	for k, f in pairs(spec.statics) do rawset(T, k, wrap(f)) end
	for k, f in pairs(spec.methods) do cls.methods[k] = wrap(f) end
	for k, p in pairs(spec.props) do
		local e = { get = wrap(p.get), set = p.set and wrap(p.set) }
		if p.inst then cls.props[k] = e else sprops[k] = e end
	end
	local function set(p, k, o, v)
		if not p then error('no property ' .. tostring(k), 3) end
		if not p.set then error('property ' .. k .. ' is read-only', 3) end
		p.set(o, v)
	end
	setmetatable(T, {
		__index = function(t, k) local p = sprops[k]; if p then return p.get(t) end end,
		__newindex = function(t, k, v) if sprops[k] then set(sprops[k], k, t, v) else rawset(t, k, v) end end,
		__call = spec.ctor and function(t, ...) return chk(spec.ctor(t, ...)) end,
	})
	return {
		__cs = true, __gc = reg.slua_gc, __name = spec.self,
		__index = function(u, k)
			local m = find(cls, 'methods', k)
			if m ~= nil then return m end
			local p = find(cls, 'props', k)
			if p then return p.get(u) end
		end,
		__newindex = function(u, k, v) set(find(cls, 'props', k), k, u, v) end,
	}
end
";

		public LuaState()
		{
			lua = new Lua();
			lua.PushCFunction(LuaObject.gcFunction);
			lua.SetField((int)LuaRegistry.Index, "slua_gc");
			lua.LoadString(Bootstrap, "slua");
			lua.PushCopy((int)LuaRegistry.Index);
			lua.NewTable();
			Call(2, 0);
		}

		void Call(int args, int results)
		{
			if (lua.PCall(args, results, 0) != LuaStatus.OK)
			{
				string msg = lua.ToString(-1, false);
				lua.Pop(1);
				throw new Exception(msg);
			}
		}

		// Runs a chunk and returns its first result.
		public bool doBuffer(byte[] bytes, string fn, out object ret)
		{
			int top = lua.GetTop();
			if (lua.LoadBuffer(bytes, fn) != LuaStatus.OK)
			{
				string msg = lua.ToString(-1, false);
				lua.SetTop(top);
				throw new Exception(msg);
			}
			Call(0, 1);
			ret = LuaObject.ToObject(lua, this, -1);
			lua.SetTop(top);
			return true;
		}

		public object doString(string str, string chunkname = "chunk")
		{
			doBuffer(System.Text.Encoding.UTF8.GetBytes(str), chunkname, out var ret);
			return ret;
		}

		public object doFile(string fn)
		{
			// With no loader delegate set, this stub finds no bytes and throws, unlike SLua's own
			// LuaState, which then falls back to loading the script through Resources.
			byte[] bytes = loaderDelegate != null ? loaderDelegate(fn) : null;
			if (bytes == null) throw new Exception("cannot load " + fn);
			doBuffer(bytes, "@" + fn, out var ret);
			return ret;
		}

		// A global by dotted path.
		public object this[string path]
		{
			get
			{
				int top = lua.GetTop();
				lua.PushGlobalTable();
				foreach (var part in path.Split('.'))
				{
					if (lua.Type(-1) != LuaType.Table) { lua.SetTop(top); return null; }
					lua.GetField(-1, part);
					lua.Remove(-2);
				}
				object o = LuaObject.ToObject(lua, this, -1);
				lua.SetTop(top);
				return o;
			}
			set
			{
				int top = lua.GetTop();
				string[] parts = path.Split('.');
				lua.PushGlobalTable();
				for (int i = 0; i < parts.Length - 1; i++)
				{
					if (lua.GetField(-1, parts[i]) != LuaType.Table) { lua.SetTop(top); throw new Exception("no table " + parts[i]); }
					lua.Remove(-2);
				}
				LuaObject.PushObject(lua, value);
				lua.SetField(-2, parts[parts.Length - 1]);
				lua.SetTop(top);
			}
		}

		public LuaFunction getFunction(string key) { return this[key] as LuaFunction; }

		internal object CallRef(int fref, object[] args)
		{
			int top = lua.GetTop();
			lua.RawGetInteger(LuaRegistry.Index, fref);
			foreach (var a in args) LuaObject.PushObject(lua, a);
			Call(args.Length, 1);
			object ret = LuaObject.ToObject(lua, this, -1);
			lua.SetTop(top);
			return ret;
		}

		public void Dispose()
		{
			if (lua == null) return;
			lua.Close();
			lua = null;
		}
	}

	public class LuaVar : IDisposable
	{
		internal LuaState state;
		internal int valueref;
		internal LuaVar(LuaState state, int r) { this.state = state; valueref = r; }
		public void Dispose()
		{
			if (state.lua != null && valueref != 0) state.lua.Unref(LuaRegistry.Index, valueref);
			valueref = 0;
		}
	}

	public class LuaFunction : LuaVar
	{
		internal LuaFunction(LuaState state, int r) : base(state, r) { }
		public object call(params object[] args) { return state.CallRef(valueref, args); }
	}

	public class LuaTable : LuaVar, IEnumerable<KeyValuePair<object, object>>
	{
		internal LuaTable(LuaState state, int r) : base(state, r) { }

		object Get(object key)
		{
			var L = state.lua;
			int top = L.GetTop();
			L.RawGetInteger(LuaRegistry.Index, valueref);
			LuaObject.PushObject(L, key);
			L.RawGet(-2);
			object o = LuaObject.ToObject(L, state, -1);
			L.SetTop(top);
			return o;
		}

		void Set(object key, object value)
		{
			var L = state.lua;
			int top = L.GetTop();
			L.RawGetInteger(LuaRegistry.Index, valueref);
			LuaObject.PushObject(L, key);
			LuaObject.PushObject(L, value);
			L.RawSet(-3);
			L.SetTop(top);
		}

		public object this[string key] { get { return Get(key); } set { Set(key, value); } }
		public object this[int index] { get { return Get(index); } set { Set(index, value); } }

		public int length()
		{
			state.lua.RawGetInteger(LuaRegistry.Index, valueref);
			int n = state.lua.RawLen(-1);
			state.lua.Pop(1);
			return n;
		}

		public IEnumerator<KeyValuePair<object, object>> GetEnumerator()
		{
			var L = state.lua;
			var pairs = new List<KeyValuePair<object, object>>();
			int top = L.GetTop();
			L.RawGetInteger(LuaRegistry.Index, valueref);
			L.PushNil();
			while (L.Next(-2))
			{
				pairs.Add(new KeyValuePair<object, object>(LuaObject.ToObject(L, state, -2), LuaObject.ToObject(L, state, -1)));
				L.Pop(1);
			}
			L.SetTop(top);
			return pairs.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class LuaSvr
	{
		public LuaState luaState;

		public LuaSvr()
		{
			luaState = new LuaState();
		}

		// Registers every Lua_* binding that is loaded, as SLua does, reporting progress 0 to 100.
		public void init(Action<int> tick, Action complete)
		{
			var binds = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
				.Where(t => t.Name.StartsWith("Lua_") && typeof(LuaObject).IsAssignableFrom(t))
				.OrderBy(t => t.Name).ToList();
			for (int i = 0; i < binds.Count; i++)
			{
				var reg = binds[i].GetMethod("reg", BindingFlags.Public | BindingFlags.Static);
				reg?.Invoke(null, new object[] { luaState.L });
				tick?.Invoke((i + 1) * 100 / binds.Count);
			}
			complete?.Invoke();
		}
	}
}
