/*
 * Shared set-up for the tests: the engine stand-in's state is static, so the tests run one at a
 * time, and each starts from a reset host, a fresh data folder (saves and PlayerPrefs) and the
 * scenes that Play registers. The paths below are the ones a player takes, as typed commands.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Out = new StringWriter();
    protected readonly string DataDir;

    protected GameTest()
    {
        DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(DataDir);
        Restart();
    }

    /// <summary>As if the program started again: nothing kept but the data folder.</summary>
    protected void Restart()
    {
        Host.Reset();
        Host.DataPath = DataDir;
        Host.Out = Out;
        // The scripts' own statics outlive a scene: start each test from a clean selection.
        ChooseBuildings.LandName = null;
        ChooseBuildings.Land = null;
        ChooseBuildings.Building = null;
        ChooseBuildings.BuildAble = false;
        ChooseBuildings.IsAUsed = ChooseBuildings.IsABuilding = ChooseBuildings.IsAMine = false;
        ChooseBuildings.IsACoal = ChooseBuildings.IsAH3 = ChooseBuildings.IsAGas = false;
        ((IList)typeof(MessageBoxV2).GetField("messages", BindingFlags.NonPublic | BindingFlags.Static)
            .GetValue(null)).Clear();
        Game.Register();
    }

    public void Dispose()
    {
        Host.Out = Console.Out;
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }

    // ---- commands ----
    /// <summary>Runs typed commands; a command the host refuses, or an exception, fails the test.</summary>
    protected static void Do(params string[] lines)
    {
        var log = (StringWriter)Host.Out;
        foreach (string line in lines)
        {
            int at = log.GetStringBuilder().Length;
            Host.Execute(line);
            string said = log.ToString().Substring(at);
            foreach (string bad in new[] { "Exception: ", "unknown command", "bad command", "call: ", "click: ", "pick: ", "type: ", "toggle: ", "slide: " })
                Assert.False(said.Contains(bad), $"'{line}' gave:\n{said}");
        }
    }

    // ---- finding things ----
    protected static GameObject Obj(string name)
    {
        GameObject go = GameObject.Find(name);
        Assert.True(go != null, "no active object " + name);
        return go;
    }
    protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static MapList.Alldata Data => Get<MapList>("GlobalEco").all.data;
    protected static GlobalEco Eco => Get<GlobalEco>("GlobalEco");
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static string Messages => string.Join("\n", ((IList)typeof(MessageBoxV2)
        .GetField("messages", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
        .Cast<object>().Select(m => (string)m.GetType().GetField("text").GetValue(m)));

    // ---- the player's paths ----
    protected const string NewGameButton = "NewGame";      // ChangeScreen on the menu
    protected const string ContinueButton = "Continue";    // ChangeScreen on the menu

    /// <summary>The program's start: 开始菜单.</summary>
    protected static void Menu()
    {
        Host.Run("开始菜单", new StringReader(""));
        Assert.Equal("开始菜单", Scene);
    }

    /// <summary>New game: Earth's surface (星球地表, 地球地表), not yet generated.</summary>
    protected static void NewGame()
    {
        Menu();
        Do($"call {NewGameButton} ChangeScreen.FirstStartGame");
        Assert.Equal("星球地表", Scene);
    }

    /// <summary>New game, then the surface generated from a seed.</summary>
    protected static void NewSurface(int seed = 7)
    {
        NewGame();
        Do($"type InputSeed {seed}",
           "call InputSeed TranslateSeed.translate_seed",
           "call MapGenerator MapGenerator.GenerateMap",
           "call MapGenerator CreateMap.CreatenewMap");
        Assert.Equal(100, Data.planet_data[Eco.NowMapListIndex].chunk.Count);
    }

    /// <summary>Continue from the menu into space (the galaxy).</summary>
    protected static void Space()
    {
        Menu();
        Do($"call {ContinueButton} ChangeScreen.StartGame");
        Assert.Equal("太空", Scene);
    }

    /// <summary>In the galaxy: select the star system NAME and enter it.</summary>
    protected static void EnterSystem(string name)
    {
        GameObject star = GameObject.Find(name);
        if (star != null && star.GetComponent<SelectSolar>()) Do($"click {name}");
        else Get<SolarGenerator>("Control").SolarName = name;  // a system of the test's own
        Do("call Control SolarGenerator.ToSolar");
        Assert.Equal(name, Eco.NowWhereAreAcutally);
    }

    /// <summary>A star system of the test's own, saved in the game data before the galaxy opens.</summary>
    protected static MapList.Sun_List AddSystem(string sun, params MapList.Planet_List[] planets)
    {
        var s = new MapList.Sun_List { sun_name = sun, sun_class = "黄矮星", sun_r = 1 };
        s.planet_data.AddRange(planets);
        Data.sun_data.Add(s);
        return s;
    }
    protected static MapList.Planet_List Planet(string name, string cls, params string[] buffs)
    {
        var p = new MapList.Planet_List { planet_name = name, planet_class = cls, planet_r = 1, planet_d = 50 };
        foreach (string b in buffs) p.buff_data.Add(new MapList.Planet_Buff { BuffName = b, BuffDiscribe = b, BuffActive = true });
        return p;
    }

    /// <summary>Ground on a body: select it in its system, then the surface view (OpenPlantView).</summary>
    protected static void Land(string system, string body)
    {
        EnterSystem(system);
        Do($"click {body}", "call OpenPlantView ChangeScreen.GototheScreen");
        Assert.Equal("星球地表", Scene);
        Assert.Equal(body + "地表", Eco.NowWhereAreAcutally);
    }

    /// <summary>Selects the surface tile (a click on it, as Build passes it on).</summary>
    protected static GameObject Select(GameObject tile)
    {
        Vector3 p = tile.transform.position - new Vector3(0, 0.25f, 0);   // inside it, off the faces
        Do(FormattableString.Invariant($"click at {p.x} {p.y} {p.z}"));
        Assert.Same(tile, ChooseBuildings.Land);
        return tile;
    }

    /// <summary>The first active surface object with that name whose top is free.</summary>
    protected static GameObject Tile(string name)
    {
        foreach (GameObject g in GameObject.FindGameObjectsWithTag(name == "水" ? "Water" : "Cube"))
            if (g.name == name && !Physics.Raycast(new Ray(g.transform.position, Vector3.up), out RaycastHit _, 0.55f, 256 | 128, QueryTriggerInteraction.Collide))
                return g;
        throw new Xunit.Sdk.XunitException("no free " + name + " on this surface");
    }

    /// <summary>Chooses a building from the surface list: the dropdown, then ChooseThisBuilding.</summary>
    protected static void Choose(string building)
    {
        Do($"pick BuildingsList {building}", "call Control ChooseBuildings.ChooseThisBuilding");
    }
}
