/// <summary>
/// Exposes ConfigDataMgr to Lua scripts through SLua. reg builds a type table named
/// "ConfigDataMgr", attaches the static _s wrappers to it, and finishes with a metatable that uses
/// constructor and lists Utils.Singleton&lt;ConfigDataMgr&gt; as the base type. Each wrapper
/// forwards to the shared singleton instance, pushes true and then any result, and returns how many
/// values it pushed, so Lua receives them as multiple return values. Exceptions are caught in each
/// call and handed to error(l, e), so they do not escape through the native callback.
/// </summary>
public class Lua_ConfigDataMgr : SLua.LuaObject
{
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int constructor(System.IntPtr l)
    {
        try
        {
            ConfigDataMgr o;
            // This makes a new ConfigDataMgr that is separate from the singleton instance used by
            // every _s wrapper below, so state loaded through one is not seen through the other.
            o = new ConfigDataMgr();
            // The leading true is the success flag and the new object follows it, which is why the
            // count returned is 2.
            pushValue(l, true);
            pushValue(l, o);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int ClearAll_s(System.IntPtr l)
    {
        try
        {
            // Only the success flag is pushed here, so Lua gets a single value and no result.
            Utils.Singleton<ConfigDataMgr>.getInstance().ClearAll();
            pushValue(l, true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int initialize_s(System.IntPtr l)
    {
        try
        {
            Utils.Singleton<ConfigDataMgr>.getInstance().initialize();
            pushValue(l, true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int DestroyInstance_s(System.IntPtr l)
    {
        try
        {
            Utils.Singleton<ConfigDataMgr>.getInstance().DestroyInstance();
            pushValue(l, true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int ReloadConfigData_s(System.IntPtr l)
    {
        try
        {
            Utils.Singleton<ConfigDataMgr>.getInstance().ReloadConfigData();
            pushValue(l, true);
            return 1;
        }
        catch(System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int IsAllConfigLoaded_s(System.IntPtr l)
    {
        try
        {
            System.Boolean ret = Utils.Singleton<ConfigDataMgr>.getInstance().IsAllConfigLoaded();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int GetConfigLoadProcess_s(System.IntPtr l)
    {
        try
        {
            // The float load progress is passed through unchanged after the success flag.
            System.Single ret = Utils.Singleton<ConfigDataMgr>.getInstance().GetConfigLoadProcess();
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static public int GetData_s(System.IntPtr l)
    {
        try
        {
            ConfigDataMgr self = Utils.Singleton<ConfigDataMgr>.getInstance();
            ConfigDataType a1;
            // checkEnum reads the ConfigDataType argument from stack slot 2 into a1, and any
            // exception from it or from GetData goes to the catch below.
            checkEnum(l, 2, out a1);
            var ret = self.GetData(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch(System.Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(System.IntPtr l)
    {
        // getTypeTable must run first because addMember attaches to the table it leaves open, and
        // createTypeMetatable ends registration, so any new members belong between the two.
        getTypeTable(l,"ConfigDataMgr");
        addMember(l, ClearAll_s);
        addMember(l, initialize_s);
        addMember(l, DestroyInstance_s);
        addMember(l, ReloadConfigData_s);
        addMember(l, IsAllConfigLoaded_s);
        addMember(l, GetConfigLoadProcess_s);
        addMember(l, GetData_s);
        createTypeMetatable(l, constructor, typeof(ConfigDataMgr),typeof(Utils.Singleton<ConfigDataMgr>));
    }
}
