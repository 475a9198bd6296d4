/*
 * The plain game data the scenes hold, as the Inspector would: the building catalogues (surface,
 * orbital, star), the research costs and the cultures. Each call makes fresh records, because
 * IndefinBuildingList.CallAwake scales the monthly yields of the records it is given in place.
 * Costs are negative gains (IronGet -20 costs 20 iron); only the values the scripts read are set.
 */
using System.Collections.Generic;

public static partial class Game
{
    static T B<T>(string name, string intro, bool first, float iron, float energy,
        float ironMonth = 0, float energyMonth = 0, float science = 0, float bytes = 0,
        float pop = 0, float popNeed = 0, bool huge = false) where T : List_Solar, new()
    {
        return new T
        {
            name = name, introuduce = intro, FirstUnlock = first, Huge = huge,
            IronGet = iron, EnergyGet = energy, PeopleGetMax = pop, PopNeed = popNeed,
            everyMonth = new EveryMonth_Solar
            {
                IronGetEver = ironMonth, EnergyGetEver = energyMonth,
                SciencePointGetEver = science, BytePointGetEver = bytes
            }
        };
    }

    // 地表建筑: 深邃矿井 only on 铁矿, 燃煤发电站 only on 煤炭 (ChooseBuildings checks the names).
    static List[] SurfaceBuildings()
    {
        return new[]
        {
            B<List>("地基", "平整的地基，可在其上继续建造", true, -5, 0),
            B<List>("深邃矿井", "深入铁矿的矿井", true, -20, -10, ironMonth: 20, popNeed: 1),
            B<List>("燃煤发电站", "燃烧煤炭发电", true, -20, 0, energyMonth: 20, popNeed: 1),
            B<List>("研究所", "产出科研点与比特", true, -50, -20, science: 2000, bytes: 300),
            B<List>("住宅", "容纳更多人口", false, -10, 0, pop: 5),
        };
    }

    // 轨道建筑 (Control and BackControl in 太空); 巨构-大气护盾 is huge and lifts a surface's air.
    static List[] OrbitalBuildings()
    {
        return new[]
        {
            B<List>("轨道空间站", "环绕行星的空间站", true, 0, 0, science: 10),
            B<List>("轨道船坞", "建造舰船的船坞", false, -100, -50),
            B<List>("巨构-大气护盾", "为行星罩上大气护盾", true, 0, 0, huge: true),
        };
    }

    // 恒星建筑 (BuildingInformSolar in 太空); 戴森球 is huge.
    static List_Solar[] StarBuildings()
    {
        return new[]
        {
            B<List_Solar>("太阳能阵列", "环绕恒星的太阳能阵列", true, 0, 0, energyMonth: 20),
            B<List_Solar>("恒星观测站", "观测恒星活动", false, -100, 0, science: 50),
            B<List_Solar>("戴森球", "包裹恒星的巨构", true, 0, 0, energyMonth: 500, huge: true),
        };
    }

    // Research costs: each building button (DevelopBuildingLevel) and the industry level (DevelopGlobalLevel).
    const int ResearchScience = 100, ResearchBytes = 10, LevelScience = 1, LevelBytes = 0;

    static List<CultureList> Cultures()
    {
        return new List<CultureList>
        {
            new CultureList { name = "周", engname = "Zhou", introuduce = "礼乐之邦", place = "太阳A1", att = new Attitude { like = 1, power = 10 } },
            new CultureList { name = "商", engname = "Shang", introuduce = "善于贸易的文明", place = "太阳B1", att = new Attitude { like = 0, power = 20 } },
        };
    }
}
