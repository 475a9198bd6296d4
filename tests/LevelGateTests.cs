/*
 * The industry level gates: a planet's class sets the level needed to land on it (a fifth of it
 * for the bodies of 太阳), a star system its LevelNeed, and 开普勒 is home, never entered.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelGateTests : GameTest
{
    /// <summary>
    /// Each row gives the planet's class, the star it orbits, the level set before landing, the
    /// LevelNeed expected and whether landing works. Rows sit at the need or one below it. Around
    /// 太阳 the need is a fifth: 寒带陆地星 needs 40 elsewhere and 8 there, and 温带海洋星 needs 10 and 2.
    /// </summary>
    [Theory]
    [InlineData("温带大洲星", "测试星", 1, 0, true)]
    [InlineData("温带海洋星", "测试星", 9, 10, false)]
    [InlineData("热带雨林星", "测试星", 20, 20, true)]
    [InlineData("热带群岛星", "测试星", 29, 30, false)]
    [InlineData("寒带陆地星", "测试星", 40, 40, true)]
    [InlineData("寒带冰封星", "测试星", 49, 50, false)]
    [InlineData("碳气陆地星", "测试星", 80, 80, true)]
    [InlineData("气态巨星", "测试星", 99, 100, false)]      // any other class
    [InlineData("寒带陆地星", "太阳", 8, 8, true)]          // a fifth around 太阳
    [InlineData("温带海洋星", "太阳", 1, 2, false)]
    public void APlanetsClassSetsTheLevelToLandOnIt(string cls, string sun, int level, int need, bool lands)
    {
        Menu();
        Data.science_data.GlobalLevel = level;
        // Reuses the system in sun_data with that star's name if there is one, and otherwise adds
        // it. This way 太阳 rows and 测试星 rows share one path.
        MapList.Sun_List system = Data.sun_data.FirstOrDefault(s => s.sun_name == sun) ?? AddSystem(sun);
        system.planet_data.Add(Planet("甲星", cls));
        Do($"call {ContinueButton} ChangeScreen.StartGame");
        EnterSystem(sun);
        Do("click 甲星");

        // LevelNeed is a float, so the expected int is cast before comparing.
        Assert.Equal((float)need, Get<SelectPlanet>("甲星").LevelNeed);
        string info = TextOf("PlanetInformation");
        if (lands)
        {
            // Whether the landing happened is read from the target recorded on OpenPlantView's
            // ChangeScreen. It is the planet name plus 地表 only when the gate opened.
            Assert.Equal("甲星地表", Get<ChangeScreen>("OpenPlantView").Where_Actually);
            Assert.StartsWith("当前选中：甲星\n星球类型：" + cls, info);
        }
        else
        {
            Assert.NotEqual("甲星地表", Get<ChangeScreen>("OpenPlantView").Where_Actually);
            // A refused landing shows the needed level in the info text and also posts a refusal
            // message.
            Assert.Contains($"需要产业等级高于或等于 <{need}>", info);
            Assert.Contains("无法进入这个星球，产业等级过低", Messages);
        }
    }

    [Fact]
    public void AStarSystemNeedsItsLevel_开普勒IsHome()
    {
        Space();
        // Takes the first generated system with LevelNeed above 1 other than 开普勒. First throws if
        // there is none.
        SelectSolar gated = Object.FindObjectsOfType<SelectSolar>().First(s => s.LevelNeed > 1 && s.name != "开普勒");
        string chosen = Get<SolarGenerator>("Control").SolarName;
        // One level short, the click must show the need, keep the earlier chosen system and add no
        // sun_data entry for the gated one.
        Data.science_data.GlobalLevel = gated.LevelNeed - 1;
        Do($"click {gated.name}");
        Assert.Contains($"需要产业等级高于或等于 <{gated.LevelNeed}>", TextOf("SolarName"));
        Assert.Equal(chosen, Get<SolarGenerator>("Control").SolarName);
        Assert.DoesNotContain(Data.sun_data, s => s.sun_name == gated.name);

        // At exactly LevelNeed, the click selects the system and creates its data. Its first
        // planet is a 真空陆地星 named after the star plus A1, and the star is a 黄矮星 or 白矮星.
        Data.science_data.GlobalLevel = gated.LevelNeed;
        Do($"click {gated.name}");
        Assert.Equal(gated.name, Get<SolarGenerator>("Control").SolarName);
        MapList.Sun_List made = Data.sun_data.Single(s => s.sun_name == gated.name);
        Assert.Equal(("真空陆地星", gated.name + "A1"), (made.planet_data[0].planet_class, made.planet_data[0].planet_name));
        Assert.Contains(made.sun_class, new[] { "黄矮星", "白矮星" });

        // Even at level 100, 开普勒 only shows 这里是家, leaves the selection on the gated system and
        // never gets a sun_data entry.
        Data.science_data.GlobalLevel = 100;
        Do("click 开普勒");
        Assert.Equal("这里是家", TextOf("SolarName"));
        Assert.Equal(gated.name, Get<SolarGenerator>("Control").SolarName);
        Assert.DoesNotContain(Data.sun_data, s => s.sun_name == "开普勒");
    }
}
