/*
 * Research costs: a building's step costs its button's base values times the current level, the
 * industry level's step costs them times the level squared, both balances must cover a step, and
 * with 科研瓶颈 on no level passes 100.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResearchTests : GameTest
{
    /// <summary>
    /// Set by AtButton and shared by the tests: the button, its cost component, the science entry
    /// of the building on its label, and the point balances.
    /// </summary>
    GameObject btn;
    DevelopBuildingLevel cost;
    MapList.BuildingScience science;
    MapList.Point points;

    /// <summary>The surface scene's first research button, its building unlocked at that level.</summary>
    void AtButton(int outputLevel)
    {
        NewGame();
        points = Data.point_data;
        btn = GameObject.FindGameObjectsWithTag("ScienceBtn").First();
        cost = btn.GetComponent<DevelopBuildingLevel>();
        // The cost checks multiply these bases, so both must be positive for a balance one short
        // to matter.
        Assert.True(cost.SciencePointCost > 0 && cost.BytePointCost > 0);
        // The first child's text names the building. Single throws unless exactly one science
        // entry has that name.
        string name = btn.transform.GetChild(0).GetComponent<Text>().text;
        science = Data.science_data.buildingsciences.Single(s => s.BuildingName == name);
        science.Unlock = true;
        science.OutputLevel = outputLevel;
        // After ShowLevel the second child's label must read 已解锁.
        Do($"call {btn.name} DevelopBuildingLevel.ShowLevel");
        Assert.Equal("已解锁", btn.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void ABuildingStepCostsBaseTimesLevel_AndNeedsBothBalances()
    {
        // At output level 3, one step costs 3 × base from each balance.
        AtButton(3);
        points.science_point = 3 * cost.SciencePointCost;
        // Bytes are one short, so the step must fail and leave the science balance untouched.
        points.byte_point = 3 * cost.BytePointCost - 1;
        Do($"call {btn.name} DevelopBuildingLevel.DevOutPut");
        Assert.Equal(3, science.OutputLevel);
        Assert.Equal(3 * cost.SciencePointCost, points.science_point);

        points.byte_point += 1;
        // With both balances at exactly 3 × base, the level rises to 4, both balances reach 0 and
        // the third child's label shows the new level.
        Do($"call {btn.name} DevelopBuildingLevel.DevOutPut");
        Assert.Equal(4, science.OutputLevel);
        Assert.Equal((0f, 0f), (points.science_point, points.byte_point));
        Assert.Equal("产能LV:4", btn.transform.GetChild(2).GetChild(0).GetComponent<Text>().text);

        // unlocking costs the flat base, and also needs both
        science.Unlock = false;
        // Both the flag and the label are set back to locked before unlocking is tried.
        btn.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "未解锁";
        // Science is one below the flat base while bytes suffice, so unlock must fail. A locked
        // building then can't be levelled either.
        points.science_point = cost.SciencePointCost - 1;
        points.byte_point = cost.BytePointCost;
        Do($"call {btn.name} DevelopBuildingLevel.unlock");
        Assert.False(science.Unlock);
        Do($"call {btn.name} DevelopBuildingLevel.DevOutPut");       // a locked building can't be levelled
        Assert.Equal(4, science.OutputLevel);
    }

    /// <summary>
    /// cap is the 科研瓶颈 setting. On, output and industry both stay at 100. Off, both step to 101.
    /// </summary>
    [Theory]
    [InlineData(1f, 100, 100)]     // 科研瓶颈 on: 100 is the cap
    [InlineData(0f, 101, 101)]     // off: no cap
    public void LevelsStopAt100OnlyWithTheResearchCap(float cap, int outputAfter, int industryAfter)
    {
        PlayerPrefs.SetFloat("科研瓶颈", cap);
        AtButton(100);
        // Consume at 99 steps to 100 under either setting, since the cap only stops steps past
        // 100.
        science.ConsumeLevel = 99;
        Data.science_data.GlobalLevel = 100;
        // Balances this large keep cost from blocking any step.
        points.science_point = points.byte_point = 1e9f;
        Do($"call {btn.name} DevelopBuildingLevel.DevOutPut", $"call {btn.name} DevelopBuildingLevel.DevConsume",
           "call GlobalLevel DevelopGlobalLevel.Develop");
        Assert.Equal(outputAfter, science.OutputLevel);
        Assert.Equal(100, science.ConsumeLevel);                     // 99 → 100 is allowed either way
        Assert.Equal(industryAfter, Data.science_data.GlobalLevel);
    }

    [Fact]
    public void TheIndustryLevelCostsBaseTimesLevelSquared()
    {
        NewGame();
        var global = Get<DevelopGlobalLevel>("GlobalLevel");
        Data.science_data.GlobalLevel = 3;
        points = Data.point_data;
        // At level 3 the step costs 3² = 9 × base. Science is one short, so the level must stay at
        // 3.
        points.science_point = 9 * global.SciencePointCost - 1;
        points.byte_point = 9 * global.BytePointCost;
        Do("call GlobalLevel DevelopGlobalLevel.Develop");
        Assert.Equal(3, Data.science_data.GlobalLevel);

        points.science_point += 1;
        Do("call GlobalLevel DevelopGlobalLevel.Develop");
        Assert.Equal(4, Data.science_data.GlobalLevel);
        Assert.Equal((0f, 0f), (points.science_point, points.byte_point));
        // After the step the label lists the cost at level 4, which is 4² = 16 × base for each
        // balance.
        Assert.Equal("产业等级: < 4 >\n升级到下一级需要科研点：" + 16 * global.SciencePointCost
                     + "\n升级到下一级需要比特：" + 16 * global.BytePointCost, TextOf("GlobalLevel"));
    }
}
