/*
 * Where a surface building may stand and what it costs: mines only on 铁矿, 燃煤发电站 only on
 * 煤炭, never on an occupied tile or a building, only with the iron and energy it costs; removing
 * a tile never removes the crust (Base), and removed water becomes 地基.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from a fresh seed-7 surface. Select clicks a tile and Choose picks the
/// building. Each verdict is checked both as the IsBuildable text and as the static
/// ChooseBuildings.BuildAble flag.
/// </summary>
public class BuildabilityTests : GameTest
{
    [Fact]
    public void TheTileDecidesWhatMayBeBuiltOnIt()
    {
        NewSurface();
        // Each row is a tile, a building and the expected text. Only 可建筑 may set BuildAble and
        // create the fakebuilding preview, so 铁矿 with 燃煤发电站 reads 只能建造在煤炭上 and has neither.
        foreach (var (tile, building, verdict) in new[] {
            ("地面", "深邃矿井", "只能建造在矿脉上"), ("铁矿", "燃煤发电站", "只能建造在煤炭上"),
            ("铁矿", "深邃矿井", "可建筑"), ("地面", "地基", "可建筑") })
        {
            Select(Tile(tile));
            Choose(building);
            Assert.Equal((tile, building, verdict), (tile, building, TextOf("IsBuildable")));
            Assert.Equal(verdict == "可建筑", ChooseBuildings.BuildAble);
            Assert.Equal(verdict == "可建筑", GameObject.Find("fakebuilding") != null);
        }

        Select(Tile("地面"));
        Choose("深邃矿井");
        // BuildHere is pressed despite the refusal; it must place nothing and post 建造失败.
        Do("call Control ChooseBuildings.BuildHere");
        Assert.Null(GameObject.Find("深邃矿井"));
        Assert.Contains("建造失败", Messages);

        GameObject coal = Select(Tile("煤炭"));
        Choose("燃煤发电站");
        Do("call Control ChooseBuildings.BuildHere");
        Assert.NotNull(GameObject.Find("燃煤发电站"));
        Assert.Equal("位置被占用", TextOf("IsBuildable"));       // the tile is taken now
        // Choosing another building for the same tile still reads 位置被占用, so occupancy comes from
        // what already stands there, not from the building chosen.
        Select(coal);
        Choose("地基");
        Assert.Equal("位置被占用", TextOf("IsBuildable"));
        Assert.False(ChooseBuildings.BuildAble);
        Do("click 燃煤发电站");                                  // a building is no ground
        Choose("地基");
        Assert.Equal("这是一个建筑", TextOf("IsBuildable"));
        Assert.False(ChooseBuildings.BuildAble);
    }

    [Fact]
    public void ABuildingNeedsTheIronAndEnergyItCosts()
    {
        NewSurface();
        MapList.Eco earth = Data.eco_data[Eco.NowEcoListIndex];
        Select(Tile("铁矿"));
        Choose("深邃矿井");                                      // costs 20 iron and 10 energy
        // Each pair is one short on a single resource, first iron (19 of 20), then energy (9 of
        // 10). Both attempts must place nothing and leave the stocks exactly as set, so a refused
        // build spends nothing.
        foreach (var (iron, energy) in new[] { (19f, 500f), (20f, 9f) })
        {
            (earth.ironnum, earth.energynum) = (iron, energy);
            Do("call Control ChooseBuildings.BuildHere");
            Assert.Null(GameObject.Find("深邃矿井"));
            Assert.Equal((iron, energy), (earth.ironnum, earth.energynum));
        }
        Assert.Contains("建造失败-能源或矿物储量不足", Messages);
        // Exactly 20 iron and 10 energy are enough: the build goes through and both stocks land on
        // 0.
        earth.energynum = 10;
        Do("call Control ChooseBuildings.BuildHere");
        Assert.NotNull(GameObject.Find("深邃矿井"));
        Assert.Equal((0f, 0f), (earth.ironnum, earth.energynum));
    }

    [Fact]
    public void TheCrustStays_WaterBecomes地基()
    {
        NewSurface();
        var chunks = Data.planet_data[Eco.NowMapListIndex].chunk;
        GameObject ground = Select(Tile("地面"));
        Vector3 at = ground.transform.position;
        Do("call Control ChooseBuildings.DestoryCube");
        // Unity's overloaded equality reports a destroyed object as null, which Assert.Null on the
        // bare reference would not see.
        Assert.True(ground == null);
        Assert.DoesNotContain(chunks.SelectMany(c => c.cube_position), p => p.cubename == "地面" && p.transform_x == at.x && p.transform_y == at.y && p.transform_z == at.z);

        // Clicking at height 0 under the removed tile selects the crust beneath it. The invariant
        // format keeps a decimal point whatever the current culture.
        Do(FormattableString.Invariant($"click at {at.x} 0 {at.z}"));
        GameObject crust = ChooseBuildings.Land;
        Assert.True(crust.CompareTag("Base"));
        Do("call Control ChooseBuildings.DestoryCube");
        Assert.True(crust != null);
        Assert.Contains("无法移除地壳", Messages);

        GameObject water = Select(Tile("水"));
        Vector3 w = water.transform.position;
        Do("call Control ChooseBuildings.DestoryCube");
        Assert.True(water == null);
        // Single proves that exactly one CubeAndBuilding object took the water's place. The save
        // must then list it as a 地基 building at the water's height and no longer hold the water
        // cube.
        GameObject floor = GameObject.FindGameObjectsWithTag("CubeAndBuilding").Single(g => g.transform.position == w);
        Assert.Equal("地基", floor.name);
        Assert.Contains(chunks.SelectMany(c => c.building_position), p => p.buildingname == "地基" && p.transform_y == w.y);
        Assert.DoesNotContain(chunks.SelectMany(c => c.cube_position), p => p.cubename == "水" && p.transform_x == w.x && p.transform_z == w.z);
    }
}
