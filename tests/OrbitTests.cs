/*
 * Orbital and star buildings: one huge building per body and per star, paid from the system's
 * stock, and the orbit of a selected body shows that body's own buildings.
 */
using System.Linq;
using Xunit;

public class OrbitTests : GameTest
{
    /// <summary>
    /// Set by InSystem and kept so the tests can read the building lists of 乙星 and of the star
    /// after the build commands.
    /// </summary>
    MapList.Sun_List system;

    /// <summary>
    /// Starts a game inside 测试星 at level 100 with 轨道船坞 research unlocked. 甲星 already holds a 轨道船坞
    /// and a moon with a 轨道空间站, while 乙星 has no buildings.
    /// </summary>
    void InSystem()
    {
        Menu();
        Data.science_data.GlobalLevel = 100;
        Data.science_data.buildingsciences.Add(new MapList.BuildingScience { BuildingName = "轨道船坞", Unlock = true });
        MapList.Planet_List p = Planet("甲星", "温带陆地星");
        p.building_data.Add(new MapList.Space_Building { BuildingName = "轨道船坞" });
        p.satellite_data.Add(new MapList.Satellite_List { satellite_name = "甲星-卫1", satellite_class = "真空陆地星", satellite_r = 0.3f, satellite_d = 20 });
        p.satellite_data[0].building_data.Add(new MapList.Space_Building { BuildingName = "轨道空间站" });
        system = AddSystem("测试星", p, Planet("乙星", "温带陆地星"));
        system.planet_data[1].planet_d = 120;
        Do($"call {ContinueButton} ChangeScreen.StartGame");
        EnterSystem("测试星");
    }

    [Fact]
    public void OneHugeBuildingPerPlanetAndPerStar_PaidFromTheSystemsStock()
    {
        InSystem();
        // Holds the eco entry at Eco.NowEcoSolarListIndex, which the build commands pay from, so
        // later lines can set and check its iron and energy.
        MapList.Eco stock = Data.eco_data[Eco.NowEcoSolarListIndex];
        Do("click 乙星", "pick BuildingsList 轨道船坞", "call Control ChooseSolarBuilding.ChooseThisBuilding",
           "call Control ChooseSolarBuilding.BuildHere");                // costs 100 iron, 50 energy
        // The first build, right after entering, must fail for lack of stock and leave 乙星 with no
        // buildings.
        Assert.Contains("建造失败-能源或矿物储量不足", Messages);
        Assert.Empty(system.planet_data[1].building_data);

        stock.ironnum = stock.energynum = 1000;
        Do("call Control ChooseSolarBuilding.BuildHere");
        // 1000 − 100 iron gives 900, and 1000 − 50 energy gives 950.
        Assert.Equal((900f, 950f), (stock.ironnum, stock.energynum));
        // The shield is built twice. The first becomes 乙星's only huge building and the second is
        // refused, so the list holds the shipyard plus one shield: two entries.
        for (int i = 0; i < 2; i++)
            Do("pick BuildingsList 巨构-大气护盾", "call Control ChooseSolarBuilding.ChooseThisBuilding", "call Control ChooseSolarBuilding.BuildHere");
        Assert.Single(system.planet_data[1].building_data, b => b.HugeBuilding);
        Assert.Contains("该行星已经包含一个巨构了", Messages);
        Assert.Equal(2, system.planet_data[1].building_data.Count);

        // The same one-per-body rule at star level: a single 戴森球 in the system's building_data, a
        // refusal message, and a count of 1 in BuildingListSolar.
        for (int i = 0; i < 2; i++)
            Do("pick SolarBuildingsList 戴森球", "call Control ChooseSolarBuilding.ChooseThisBuilding_solar", "call Control ChooseSolarBuilding.BuildHere_solar");
        Assert.Single(system.building_data, b => b.BuildingName == "戴森球");
        Assert.Contains("该恒星已经包含一个巨构了", Messages);
        Assert.Equal(1, Get<BuildingListSolar>("Control").all.data.Single(b => b.buildingname == "戴森球").builidingcount);
    }

    [Fact]
    public void APlanetBuildingPaysOnlyItsOwnPoints_AndNeedsThem()
    {
        InSystem();
        MapList.Eco stock = Data.eco_data[Eco.NowEcoSolarListIndex];
        stock.ironnum = stock.energynum = 1000;
        MapList.Point points = Data.point_data;
        // Both balances start at 100, and the costs below are overridden so the expected numbers
        // are known.
        points.byte_point = points.admin_point = 100;
        // ByteGet −40 means building 太阳能阵列 takes 40 bytes: 100 → 60.
        Get<BuildingInformSolar>("Control").building_data_Solar.Single(b => b.name == "太阳能阵列").ByteGet = -40;
        // AdminGet −150 asks for more admin points than the 100 held, so the shipyard must be
        // refused.
        Get<BuildingInform>("Control").building_data.Single(b => b.name == "轨道船坞").AdminGet = -150;
        Do("pick SolarBuildingsList 太阳能阵列", "call Control ChooseSolarBuilding.ChooseThisBuilding_solar",
           "call Control ChooseSolarBuilding.BuildHere_solar");
        Assert.Equal(60f, points.byte_point);

        Do("click 乙星", "pick BuildingsList 轨道船坞", "call Control ChooseSolarBuilding.ChooseThisBuilding",
           "call Control ChooseSolarBuilding.BuildHere");                // 150 admin points needed, 100 held
        Assert.Empty(system.planet_data[1].building_data);
        // 轨道空间站 is built, and the balances stay at 100 admin and 60 bytes. That shows it paid
        // neither of the points changed above.
        Do("pick BuildingsList 轨道空间站", "call Control ChooseSolarBuilding.ChooseThisBuilding",
           "call Control ChooseSolarBuilding.BuildHere");                // no point costs of its own
        Assert.Single(system.planet_data[1].building_data);
        Assert.Equal((100f, 60f), (points.admin_point, points.byte_point));
    }

    /// <summary>
    /// shown is the orbit list text, with each building name followed by '&gt;', and empty for a
    /// body with none.
    /// </summary>
    [Theory]
    [InlineData("甲星", "轨道船坞>")]
    [InlineData("乙星", "")]
    [InlineData("甲星-卫1", "轨道空间站>")]
    public void TheOrbitShowsTheSelectedBodysOwnBuildings(string body, string shown)
    {
        InSystem();
        Do($"click {body}", "call Control SolarBuilding.EnterPlanetCycle");
        Assert.Equal(shown, TextOf("OrbitBuildingsList") ?? "");
        // The count of non-empty names must equal the body's child objects tagged SolarBuildings.
        Assert.Equal(shown.Split('>').Count(n => n != ""), Obj(body).transform.Cast<UnityEngine.Transform>().Count(t => t.CompareTag("SolarBuildings")));
    }
}
