/*
 * Declares shared types: joystick axis and mode options, a terrain band with a name, height and
 * colour, and constant resource folder names.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public enum  AxisOptions  { 
    Both,Horizontal, Vertical
};

#region 几种模式
public enum JoystickType
{
    Fixed,
    Floating,
    Dynamic
}
#endregion



#region 地图编辑
[System.Serializable]
public struct TerrainType
{
    public string name;
    public float height;
    public Color colour;
}
#endregion


public static class MyConst {
    public const string RESOURCES_SoulMine_PATH = "深邃矿井";
    public const string RESOURCES_地球树木_PATH = "地球树木";

}
