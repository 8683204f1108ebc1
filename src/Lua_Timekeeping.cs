/*
 * Exposes a Timekeeping component's methods and its reservedDecimal field to Lua through
 * SLua-style callbacks. Each callback reads the target object from stack slot 1 with checkSelf and
 * any argument from slot 2. It then calls into the object, pushes true followed by any result, and
 * returns how many values it pushed. Exceptions are caught and passed to error, whose return value
 * becomes the callback's result. reg installs these callbacks and builds the type's metatable.
 */
using System;
using LuaInterface;
using UnityEngine;

public class Lua_Timekeeping : SLua.LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetCurrentTime(IntPtr l)
    {
        try
        {
            Timekeeping _this = (Timekeeping) checkSelf(l);
            float arg0;
            // Slot 2 holds the time argument, since slot 1 is the object itself.
            checkType(l, 2, out arg0);
            _this.SetCurrentTime(arg0);
            // Only the success flag is pushed, so the returned count is 1 and must match the
            // pushes.
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetCurrentTime(IntPtr l)
    {
        try
        {
            Timekeeping _this = (Timekeeping) checkSelf(l);
            float o = _this.GetCurrentTime();
            // The true flag goes first and the time second, which is why this callback returns 2.
            pushValue(l, true);
            pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Play(IntPtr l)
    {
        try
        {
            Timekeeping _this = (Timekeeping) checkSelf(l);
            _this.Play();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Pasue(IntPtr l)
    {
        try
        {
            Timekeeping _this = (Timekeeping) checkSelf(l);
            _this.Pasue();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int ReStart(IntPtr l)
    {
        try
        {
            Timekeeping _this = (Timekeeping) checkSelf(l);
            _this.ReStart();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_reservedDecimal(IntPtr l)
    {
        try
        {
            Timekeeping _this = (Timekeeping) checkSelf(l);
            pushValue(l, true);
            // The field value follows the success flag, giving two results to Lua.
            pushValue(l, _this.reservedDecimal);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_reservedDecimal(IntPtr l)
    {
        try
        {
            Timekeeping _this = (Timekeeping) checkSelf(l);
            int v;
            // The new field value is read from slot 2 as an int before assignment.
            checkType(l, 2, out v);
            _this.reservedDecimal = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static public void reg(IntPtr l)
    {
        // Opens the type table that the following addMember calls fill, so it must come first.
        getTypeTable(l,"Timekeeping");
        addMember(l, SetCurrentTime);
        addMember(l, GetCurrentTime);
        addMember(l, Play);
        addMember(l, Pasue);
        addMember(l, ReStart);
        // Registers reservedDecimal as a property backed by the getter and setter callbacks above.
        addMember(l,"reservedDecimal",get_reservedDecimal,set_reservedDecimal,true);
        // Finishes registration by building the Timekeeping metatable with MonoBehaviour as its
        // parent type.
        createTypeMetatable(l,null, typeof(Timekeeping),typeof(MonoBehaviour));
    }
}
