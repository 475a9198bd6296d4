/*
 * IndefinBuildingList.CallAwake: a surface's rates come from its planet's class, then its active
 * buffs and an 大气护盾 above it; the buildings' monthly yields scale by rate / need and by their
 * research levels. In space it runs on every entry into a system.
 */
using System.Linq;
using Xunit;

public class RatesTests : GameTest
{
    /// <summary>Lands on 甲星 of 测试星, made of the class and buffs given, at industry level 100.</summary>
    IndefinBuildingList LandOn(MapList.Planet_List planet)
    {
        Menu();
        Data.science_data.GlobalLevel = 100;
        AddSystem("测试星", planet);
        Do($"call {ContinueButton} ChangeScreen.StartGame");
        Land("测试星", planet.planet_name);
        return Get<IndefinBuildingList>("Control");
    }

    [Theory]
    //                                water oxygen soil wind  sun  mine
    [InlineData("温带陆地星", 0.1f, 1f, 0.8f, 0.5f, 0.5f, 0.5f)]
    [InlineData("温带群岛星", 0.8f, 1f, 0.2f, 0.6f, 0.5f, 0.2f)]
    [InlineData("热带森林星", 0.4f, 1f, 0.4f, 0.5f, 0.8f, 0.8f)]
    [InlineData("寒带湖泊星", 0.8f, 0.4f, 0.2f, 0.6f, 0.1f, 0.1f)]
    [InlineData("寒带冰封星", 1f, 0.2f, 0.1f, 0.8f, 0.1f, 0.1f)]
    [InlineData("真空陆地星", 0f, 0f, 0.2f, 0f, 2f, 2f)]
    [InlineData("碳气陆地星", 0f, 0f, 0.8f, 2f, 0.2f, 2f)]
    public void ThePlanetsClassSetsTheSurfaceRates(string cls, float water, float oxygen, float soil, float wind, float sun, float mine)
    {
        IndefinBuildingList rates = LandOn(Planet("甲星", cls));
        Assert.Equal(cls, rates.PlanetClass);
        Assert.Equal("测试星", rates.SolarName);
        Assert.Equal(new[] { water, oxygen, soil, wind, sun, mine, 0f },
            new[] { rates.WaterRate, rates.OxygenRate, rates.SoilRate, rates.WindRate, rates.SunRate, rates.MineRate, rates.SpeicalRate });
    }

    [Fact]
    public void ActiveBuffsAndAnAirShieldChangeTheRates()
    {
        MapList.Planet_List p = Planet("甲星", "真空陆地星", "陨石撞击", "生命痕迹", "氦-3", "大江东去");
        p.buff_data.Add(new MapList.Planet_Buff { BuffName = "晶矿洞穴", BuffDiscribe = "不算", BuffActive = false });
        p.building_data.Add(new MapList.Space_Building { BuildingName = "巨构-大气护盾", HugeBuilding = true });
        IndefinBuildingList r = LandOn(p);
        Assert.Equal(0.1f, r.WaterRate, 5);                  // 生命痕迹 +0.1
        Assert.Equal(1.1f, r.OxygenRate, 5);                 // the shield makes it 1, 生命痕迹 +0.1
        Assert.Equal(1f, r.WindRate, 5);                     // the shield
        Assert.Equal(2.3f, r.MineRate, 5);                   // 2 +0.2 陨石 +0.1 氦-3; 晶矿洞穴 is inactive
        Assert.Equal(-0.3f, r.SpeicalRate, 5);               // -0.5 +0.1 +0.1
        Assert.True(r.H3 && r.DaQiHuDun && !r.Gas);
        Assert.True(Get<CreateMap>("MapGenerator").H3);
        Assert.Contains("陨石撞击:陨石撞击\n矿脉提升了: 20%\n奇异降低了: 50%\n", r.Discribe);
        Assert.DoesNotContain("晶矿洞穴", r.Discribe);
    }

    [Fact]
    public void YieldsScaleByRateOverNeed_AndByResearchLevel()
    {
        IndefinBuildingList rates = LandOn(Planet("甲星", "热带森林星", "大江东去"));   // mine 0.8, sun 0.8, special 0.1
        List mine = Get<BuildingInform>("Control").building_data.First();
        mine.MineNeedRate = 0.4f; mine.SunNeedRate = 1.6f;
        mine.everyMonth = new EveryMonth_Solar { IronGetEver = 10, FoodGetEver = -4, SciencePointGetEver = 5, EnergyGetEver = 0 };
        MapList.BuildingScience level = Data.science_data.buildingsciences.Single(s => s.BuildingName == mine.name);
        (level.OutputLevel, level.ConsumeLevel) = (3, 5);
        rates.SpeicalRate = 0;                                // CallAwake adds the buffs again
        rates.CallAwake();
        BuildingList.Building y = Get<BuildingList>("Control").all.data.Single(b => b.buildingname == mine.name);
        Assert.Equal(10 * (0.8f / 0.4f) * (0.8f / 1.6f) * 1.1f, y.oneironoutput, 4);   // level 3: ×1.1
        Assert.Equal(-4 * 0.98f * 0.98f, y.onefoodoutput, 4);                          // a cost: ×0.98^(5-3)
        Assert.Equal(5 * 1.1f * 1.1f, y.onescienceoutput, 4);                          // special 0.1, level 3
        Assert.Equal(0, y.builidingcount);
    }

    [Fact]
    public void EnteringASystemAgainDoesNotRaiseTheYieldsAgain()
    {
        Space();
        Data.science_data.buildingsciences.Single(s => s.BuildingName == "轨道空间站").OutputLevel = 3;
        EnterSystem("太阳");
        float once = Get<BuildingList>("Control").all.data.Single(b => b.buildingname == "轨道空间站").onescienceoutput;
        Assert.Equal(10 * 1.1f, once, 4);
        Do("call Control SolarGenerator.ToGalaxy");
        EnterSystem("太阳");
        Assert.Equal(once, Get<BuildingList>("Control").all.data.Single(b => b.buildingname == "轨道空间站").onescienceoutput, 4);
    }
}
