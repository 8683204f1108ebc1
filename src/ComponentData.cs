/*
 * General-purpose data holder exposed to Lua. It lets scripts attach tags, ids, text, colors, a
 * position and lists of string and integer parameters to a GameObject. Get returns the object's
 * single instance, adding one when absent, and the index accessors read the lists without
 * throwing.
 */
using SLua;
using System;
using System.Collections.Generic;

using UnityEngine;

[DisallowMultipleComponent]
[CustomLuaClass]
public class ComponentData : MonoBehaviour 
{
    public int Tag = 0;
    public int Id = 0;
    public int Value = 0;
    public String Text = "";
    public String Name = "";
    public Color color = Color.white;
    public Color  eColor = Color.white; //颜色值
    public Boolean bGray = false;
    public List<string> sParams = null;
    public List<int>    iParams = null;
    public Vector3 Pos = Vector3.zero;

    public static ComponentData Get(GameObject go)
    {
        ComponentData data = go.GetComponent<ComponentData>();

        if (data == null)
        {
            data = go.AddComponent<ComponentData>();
        }

        return data;
    }

    /// <summary>
    /// A null list or an index outside 0..Count-1 yields an empty string instead of an exception.
    /// GetIntParam yields 0 in the same cases.
    /// </summary>
    public string GetStrParam(int index) { if (sParams == null || index < 0 || index >= sParams.Count) { return ""; } return sParams[index]; }
    public int StrParamCount() { if (sParams == null) { return 0; } return sParams.Count; }

    public int GetIntParam(int index) { if (iParams == null || index < 0 || index >= iParams.Count) { return 0; } return iParams[index]; }
    public int IntParamCount() { if (iParams == null) { return 0; } return iParams.Count; }
}
