/*
 * The month's economy on a planet surface: UpdateResource sums the buildings by their counts,
 * EcoRun moves the stocks by the work efficiency and transport, caps them and resets a bankrupt
 * stock. A month is run as the clock runs it: TimeChange on the last day.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class EconomyTests : GameTest
{
    MapList.Eco planet, solar;
    List<BuildingList.Building> buildings;

    /// <summary>Earth's surface scene with its two eco records (the planet's and its system's).</summary>
    void OnSurface()
    {
        NewGame();
        Data.eco_data.Add(planet = new MapList.Eco { planetname = "地球地表" });
        Data.eco_data.Add(solar = new MapList.Eco { planetname = CreateMap.SolarName });
        Eco.NowEcoListIndex = 0;
        Eco.NowEcoSolarListIndex = 1;
        buildings = Get<BuildingList>("Control").all.data;
        buildings.Clear();                                    // two records of the test's own
        buildings.Add(new BuildingList.Building { buildingname = "甲" });
        buildings.Add(new BuildingList.Building { buildingname = "乙" });
    }

    void Month()
    {
        Eco.time_day = 30;
        Eco.TimeChange();
        Assert.Equal(1, Eco.time_day);
    }

    [Fact]
    public void UpdateResource_SumsOutputsCapsAndJobsByBuildingCount()
    {
        OnSurface();
        Data.point_data.admin_point = 20;
        BuildingList.Building a = buildings[0], b = buildings[1];
        (a.oneironoutput, a.oneirontran, a.oneironmax, a.onepopneed, a.onepropopneed, a.onescienceoutput, a.builidingcount) = (4, -1, 100, 2, 1, 3, 3);
        (b.oneironoutput, b.onepopmax, b.onefoodoutput, b.onepopneed, b.onescienceoutput, b.builidingcount) = (-1, 2, 5, 0, 0, 2);
        Eco.UpdateResource();
        Assert.Equal(3 * 4 - 2 * 1, planet.ironever);
        Assert.Equal(-3, planet.irontranever);
        Assert.Equal(500 + 20 + 300, planet.ironmax);
        Assert.Equal(500 + 20, planet.energymax);
        Assert.Equal(5 + 2 * 2, planet.popmax);
        Assert.Equal(6, planet.buildingneedpop);
        Assert.Equal(9, planet.sciencepointever);
        Assert.Equal(1, planet.popnum);                       // never fewer than one person
        Assert.Equal(2 * 5 - 0.2f, planet.foodever, 4);       // who eats 0.2
        Assert.Equal(2f / 7, planet.workeffict, 5);           // (people + 1) / (jobs + 1)
        Assert.Equal(2f / 4, planet.proworkeffict, 5);
        Assert.Equal(3, solar.irontranever);                  // the system receives what the planet sends
        Assert.Equal(CreateMap.SolarName, planet.belong);

        b.builidingcount = 0;                                 // enough people: efficiency stops at 1
        a.builidingcount = 0;
        Eco.UpdateResource();
        Assert.Equal(1, planet.workeffict);
        Assert.Equal(0, planet.ironever);
    }

    [Fact]
    public void EcoRun_AddsOutputTimesEfficiency_CapsAtTheMaximum_ResetsABankruptStock()
    {
        OnSurface();
        BuildingList.Building a = buildings[0];
        (a.oneironoutput, a.oneenergyoutput, a.onepopneed, a.onepropopneed, a.onescienceoutput, a.builidingcount) = (7, -10, 3, 3, 2, 2);
        // jobs 6 for 1 person: efficiency 2/7; iron +14·2/7 = +4; energy -20·2/7
        planet.ironnum = 100;
        planet.energynum = -495;
        planet.foodnum = 10;
        Month();
        Assert.Equal(104, planet.ironnum, 3);
        Assert.Equal(0, planet.energynum);                    // -500.7 is past -max: bankrupt
        Assert.Contains("你有一处星球或星系破产了。", Messages);
        Assert.Equal(10 - 0.2f * 2 / 7, planet.foodnum, 4);
        Assert.Equal(1 + 10 * 0.003f, planet.popnum, 4);      // grows by food·0.003
        Assert.Equal(4 * 2f / 7, Data.point_data.science_point, 4);

        planet.ironnum = 499;
        planet.popnum = 9;
        Month();
        Assert.Equal(500, planet.ironnum);                    // capped at 500 + admin
        Assert.Equal(5, planet.popnum);                       // and the people at popmax
    }

    [Fact]
    public void EcoRun_DoesNotReportABankruptcyWhenNoStockFell()
    {
        OnSurface();
        planet.foodnum = 100;
        Month();                                              // the system's record is all zeros
        Assert.Equal(0, solar.foodnum);
        Assert.DoesNotContain("破产", Messages);
    }
}
