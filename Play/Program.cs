/*
 * Registers scenes and prefabs, then runs 开始菜单 on console input.
 */
using System;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Game.Register();
        Host.Run("开始菜单", Console.In);
    }
}
