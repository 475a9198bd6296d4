/*
 * SaveAndLoad: a slot keeps the whole game state through JSON, and loading a slot that was never
 * saved leaves the game as it is.
 */
using System.IO;
using Newtonsoft.Json;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void ASlotKeepsTheWholeGame()
    {
        // Fills several parts of Data before saving: level, points, a culture, a system with a
        // planet, moon and star building, an eco stock and a surface map with one chunk and cube.
        Space();
        Data.science_data.GlobalLevel = 5;
        Data.point_data.science_point = 12.5f;
        Data.culture_data.Add(new MapList.OtherCultureAttitude { CultureName = "周", CultureStage = 2, CultureLike = -1, CulturePlace = "甲星" });
        MapList.Planet_List p = Planet("甲星", "温带大洲星", "奔流大河");
        p.satellite_data.Add(new MapList.Satellite_List { satellite_name = "甲星-卫1", satellite_class = "真空陆地星" });
        AddSystem("测试星", p).building_data.Add(new MapList.Space_Building { BuildingName = "戴森球", HugeBuilding = true });
        Data.eco_data.Add(new MapList.Eco { planetname = "甲星地表", ironnum = 7.25f, belong = "测试星" });
        var map = new MapList.Planet { planetname = "甲星地表" };
        map.chunk.Add(new MapList.Chunk { chunkindex = "0,0" });
        map.chunk[0].cube_position.Add(new MapList.Cube_Position { cubename = "铁矿", transform_y = 1 });
        Data.planet_data.Add(map);
        Do("call Control SolarGenerator.Save 3");
        // The JSON of Data right after saving is the reference the load must match exactly.
        string saved = JsonConvert.SerializeObject(Data);
        Assert.True(File.Exists(Path.Combine(DataDir, "Save", "Save.json")));   // and the default copy

        // These changes come after the save, so matching JSON afterwards shows the values came
        // back from slot 3.
        Data.science_data.GlobalLevel = 9;
        Data.sun_data.Clear();
        Do("call SaveAndLoad SaveAndLoad.SetIndex 3", "call SaveAndLoad SaveAndLoad.CallLoad");
        Assert.Equal(saved, JsonConvert.SerializeObject(Data));
    }

    [Fact]
    public void LoadingAnEmptySlotLeavesTheGameAsItIs()
    {
        Space();
        // Keeps the object itself. Assert.Same then shows the failed load did not replace Data,
        // and the level set through it remains 4.
        MapList.Alldata before = Data;
        before.science_data.GlobalLevel = 4;
        Do("call SaveAndLoad SaveAndLoad.SetIndex 2", "call SaveAndLoad SaveAndLoad.CallLoad");
        // The missing-file message is read from Out, not from Messages.
        Assert.Contains("读取的文件不存在！", Out.ToString());
        Assert.Same(before, Data);
        Assert.Equal(4, Data.science_data.GlobalLevel);
    }
}
