/*
 * Works out per-building monthly figures for the current location and keeps a count of each
 * building there. CallAwake must run first, because it sets the globaleco, control and gge fields
 * that every other method reads. It finds the current star and planet or satellite by matching
 * names against GlobalEco's location, then sets surface rates from the body's class and active
 * buffs. It scales each building template in BuildingInform by those rates and by research levels,
 * and rebuilds BuildingList with zero counts. GetIndex and GetSolarIndex then fill the counts, and
 * PutInData, PutInData_Solar and RemoveData adjust one count at a time.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

using static MapList;
using static BuildingList;

public class IndefinBuildingList : MonoBehaviour
{
    //初始配比
    public float WaterRate=0; public float OxygenRate=0; public float SoilRate=0; public float WindRate=0; public float SunRate=0;public float MineRate=0;public float SpeicalRate=0;//配比仅为地表参数
    //初始信息
    public string PlanetName; public string PlanetClass; public string SolarName; public string SolarClass; public string Discribe;
    /// <summary>
    /// CallAwake sets DaQiHuDun when the matched body holds a building named 巨构-大气护盾; on planet
    /// surfaces it then forces OxygenRate and WindRate to 1. H3 and Gas are set only by the 氦-3 and
    /// 液化天然气 buffs.
    /// </summary>
    public bool DaQiHuDun=false;public bool H3=false;public bool Gas=false;//特殊参数
    /// <summary>
    /// These are assigned only in CallAwake, so calling any other method first leaves them null.
    /// </summary>
    GameObject globaleco; GameObject control; GlobalEco gge;
    /// <summary>
    /// Holds the buff list of the body matched in CallAwake; it stays null when no planet or
    /// satellite name matches the current location.
    /// </summary>
    public List<Planet_Buff> buffdata;
    int NowChunkListIndex;
    /// <summary>
    /// Runs in four stages, and later stages read what earlier ones set: locate the star, read the
    /// body's class and buffs, derive rates, then rebuild the building tables from them.
    /// </summary>
    public void CallAwake()
    {
        globaleco=GameObject.Find("GlobalEco");
        control=GameObject.Find("Control");
        gge=GameObject.Find("GlobalEco").GetComponent<GlobalEco>();
        // A body counts as the current location when its name plus the suffix 地表 equals this
        // string, for planets and satellites alike.
        string where=gge.NowWhereAreAcutally;//获取当前地点
        // The break at a planet match leaves only the planet loop, and the satellite break leaves
        // only the satellite loop. The star loop always runs to the end, so when several stars
        // hold a matching body, the last one sets SolarName. With no match, SolarName and
        // SolarClass keep their previous values.
        foreach(Sun_List a in globaleco.GetComponent<MapList>().all.data.sun_data)//遍历确认当前恒星
        {
            foreach(Planet_List b in a.planet_data)
            {
                if(b.planet_name+"地表"==where)
                {
                    SolarName=a.sun_name;SolarClass=a.sun_class;Debug.Log(SolarName); break;
                }
                foreach(Satellite_List c in b.satellite_data)
                {
                    if(c.satellite_name+"地表" == where)
                    {
                        SolarName=a.sun_name; SolarClass=a.sun_class;Debug.Log(SolarName); break;
                    }
                }
            }
        }
        // Searches again, but only inside the star named SolarName, to copy the body's class and
        // buff list. A planet match breaks out of the planet loop, so satellites of later planets
        // in that star are not checked.
        foreach(Sun_List a in globaleco.GetComponent<MapList>().all.data.sun_data)
        {   
            if(a.sun_name==SolarName)
            {
                foreach(Planet_List b in a.planet_data)
                {
                    if(b.planet_name+"地表"==where)
                    {
                        PlanetClass = b.planet_class; buffdata=b.buff_data;
                        // Scans the body's building records for the shield megastructure; the flag
                        // is only ever set to true here, never cleared.
                        foreach(Space_Building sb in b.building_data)//巨构遍历，确认巨构的存在
                        {
                            if(sb.BuildingName == "巨构-大气护盾"){ DaQiHuDun=true;break;}
                        }
                        break;
                    }
                    foreach(Satellite_List c in b.satellite_data)
                    {
                        if(c.satellite_name+"地表"==where)
                        {
                            PlanetClass=c.satellite_class; buffdata=c.buff_data;
                            foreach(Space_Building sb in c.building_data)
                            {
                                if(sb.BuildingName == "巨构-大气护盾"){ DaQiHuDun=true;break;}
                            }
                            break;
                        }
                    }
                }
            }
        }

        // Base rates come from the class table only on a planet surface; elsewhere, and for a
        // class missing from the table, the rates keep their current values. SpeicalRate is never
        // set by the table. For example, 温带陆地星 gives Water 0.1, Oxygen 1, Soil 0.8, Wind 0.5, Sun
        // 0.5, Mine 0.5.
        if(gge.NowWhereAre == "星球地表")//配比
        {
            if(PlanetClass=="温带陆地星"){ WaterRate = 0.1f;OxygenRate=1f;SoilRate=0.8f;WindRate=0.5f;SunRate=0.5f;MineRate=0.5f;}
            else if(PlanetClass=="温带大洲星"){ WaterRate=0.6f;OxygenRate=1f;SoilRate=0.4f;WindRate=0.5f;SunRate=0.5f;MineRate=0.4f;}
            else if(PlanetClass=="温带群岛星"){ WaterRate=0.8f;OxygenRate=1f;SoilRate=0.2f;WindRate=0.6f;SunRate=0.5f;MineRate=0.2f;}
            else if(PlanetClass=="温带海洋星"){ WaterRate=1.0f;OxygenRate=1f;SoilRate=0.1f;WindRate=0.8f;SunRate=0.5f;MineRate=0.1f;}
            else if(PlanetClass=="热带森林星"){ WaterRate=0.4f;OxygenRate=1f;SoilRate=0.4f;WindRate=0.5f;SunRate=0.8f;MineRate=0.8f;}
            else if(PlanetClass=="热带雨林星"){ WaterRate=0.6f;OxygenRate=1f;SoilRate=0.4f;WindRate=0.5f;SunRate=0.8f;MineRate=0.4f;}
            else if(PlanetClass=="热带群岛星"){ WaterRate=0.8f;OxygenRate=1f;SoilRate=0.6f;WindRate=0.6f;SunRate=0.8f;MineRate=0.2f;}
            else if(PlanetClass=="热带海洋星"){ WaterRate=1.0f;OxygenRate=1f;SoilRate=0.2f;WindRate=0.8f;SunRate=0.8f;MineRate=0.1f;}
            else if(PlanetClass=="寒带陆地星"){ WaterRate=0.4f;OxygenRate=0.6f;SoilRate=0.4f;WindRate=0.5f;SunRate=0.5f;MineRate=0.4f;}
            else if(PlanetClass=="寒带大洲星"){ WaterRate=0.6f;OxygenRate=0.6f;SoilRate=0.4f;WindRate=0.5f;SunRate=0.5f;MineRate=0.4f;}
            else if(PlanetClass=="寒带湖泊星"){ WaterRate=0.8f;OxygenRate=0.4f;SoilRate=0.2f;WindRate=0.6f;SunRate=0.1f;MineRate=0.1f;}
            else if(PlanetClass=="寒带冰封星"){ WaterRate=1.0f;OxygenRate=0.2f;SoilRate=0.1f;WindRate=0.8f;SunRate=0.1f;MineRate=0.1f;}
            else if(PlanetClass=="真空陆地星"){ WaterRate=0f;OxygenRate=0f;SoilRate=0.2f;WindRate=0f;SunRate=2.0f;MineRate=2f;}
            else if(PlanetClass=="碳气陆地星"){ WaterRate=0f;OxygenRate=0f;SoilRate=0.8f;WindRate=2.0f;SunRate=0.2f;MineRate=2f;}
            // Applied after the class table and before the buffs, so buff adjustments still add to
            // or subtract from the forced 1.
            if(DaQiHuDun){ OxygenRate=1; WindRate=1;}
        }
        // Buffs apply whatever the location, but only when BuffActive is true, in list order. Each
        // one appends its name and description and then its effect lines to Discribe, which is
        // added to rather than cleared. For example, 温带陆地星 with 活跃的黄石火山 ends with Mine 0.6, Oxygen
        // 0.9 and Special 0.1.
        if(buffdata!=null)//特殊参数（与中途buff无关）
        {
            foreach(Planet_Buff pb in buffdata)
            {
                if(pb.BuffActive == true)
                {
                    Discribe = Discribe + pb.BuffName + ":" + pb.BuffDiscribe + "\n";
                    // Effects are additive offsets to the rates, not percentages of them, even
                    // though the text shows them as percent.
                    if(pb.BuffName =="与我们相似的邻居")
                   { SpeicalRate += 0.2f; Discribe += "奇异提升了: 20%\n";}
                    else if(pb.BuffName == "远古战争的痕迹")
                   { MineRate += 0.1f; Discribe += "矿脉提升了: 10%\n";}
                    else if(pb.BuffName == "活跃的黄石火山")
                   {  MineRate += 0.1f; OxygenRate -= 0.1f; SpeicalRate += 0.1f;
                      Discribe += "矿脉提升了: 10%\n";Discribe += "大气降低了: 10%\n";Discribe += "奇异提升了: 10%\n"; }
                    else if(pb.BuffName == "氦-3")
                   {  MineRate += 0.1f; H3 = true;
                      Discribe += "矿脉提升了: 10%\n";
                      Discribe += "氦-3：存在\n";}
                    else if(pb.BuffName == "陨石撞击")
                   {  MineRate += 0.2f; SpeicalRate -= 0.5f;
                      Discribe += "矿脉提升了: 20%\n";
                      Discribe += "奇异降低了: 50%\n"; }
                    else if(pb.BuffName == "生命痕迹")
                   {  WaterRate += 0.1f; OxygenRate += 0.1f; SpeicalRate += 0.1f;
                      Discribe += "水分提升了: 10%\n";Discribe += "大气提升了: 10%\n";Discribe += "奇异提升了: 10%\n"; }
                    else if(pb.BuffName == "中空地壳")
                   {  WaterRate += 0.1f; OxygenRate += 0.1f; SpeicalRate += 0.5f; MineRate-=0.5f;
                       Discribe += "水分提升了: 10%\n";Discribe += "大气提升了: 10%\n";Discribe += "奇异提升了: 50%\n";Discribe += "矿脉降低了: 50%\n"; }
                    else if(pb.BuffName == "决战兵器")
                   {  SpeicalRate += 0.5f;
                       Discribe += "奇异提升了: 50%\n"; }
                    else if(pb.BuffName == "碳素大气")
                   {  SoilRate += 0.1f;
                       Discribe += "肥力提升了: 10%\n"; }
                    else if(pb.BuffName == "液化天然气")
                   { Gas = true;
                     Discribe += "液化天然气: 存在\n";}
                    else if(pb.BuffName == "平平无奇")
                   { SpeicalRate = 0;
                        Discribe += "奇异重设为了: 0%\n"; }
                    else if(pb.BuffName == "晶矿洞穴")
                   { MineRate += 0.2f;
                        Discribe += "矿脉提升了: 20%\n"; }
                    else if(pb.BuffName == "奔流大河")
                   { WaterRate += 0.2f; MineRate -= 0.1f;
                        Discribe += "水分提升了: 20%\n"; 
                        Discribe += "矿脉降低了: 10%\n"; }
                    else if(pb.BuffName == "大江东去")
                   { SpeicalRate += 0.1f;
                        Discribe += "奇异提升了: 10%\n";  }
                    else if(pb.BuffName == "迷雾之岛")
                   { SpeicalRate -= 0.2f;
                        Discribe += "奇异降低了: 20%\n"; }
                    else if(pb.BuffName == "宝藏之岛")
                   { MineRate += 0.2f; SpeicalRate += 0.2f;
                        Discribe += "矿脉提升了: 20%\n";
                        Discribe += "奇异提升了: 20%\n"; }
                    else if(pb.BuffName == "无处落脚")
                   { MineRate -= 0.1f;
                        Discribe += "矿脉降低了: 10%\n"; }
                    else if(pb.BuffName == "淡水海洋")
                   { WaterRate += 0.5f;
                        Discribe += "水分提升了: 50%\n"; }
                    else if(pb.BuffName == "吸水根系")
                   { WaterRate -= 0.2f;
                        Discribe += "水分降低了: 20%\n"; }
                    else if(pb.BuffName == "此处有熊")
                   { SpeicalRate += 0.1f;
                        Discribe += "奇异提升了: 10%\n"; }
                    else if(pb.BuffName == "绿色沙漠")
                   { WaterRate -= 0.3f;
                        Discribe += "水分降低了: 30%\n"; }
                    else if(pb.BuffName == "昆虫天堂")
                   { OxygenRate += 0.5f; SpeicalRate += 0.1f;
                        Discribe += "大气提升了: 50%\n";
                        Discribe += "奇异提升了: 10%\n"; }
                    else if(pb.BuffName == "孤立的海岛")
                   { MineRate -= 0.1f;
                        Discribe += "矿脉降低了: 10%\n"; }
                    else if(pb.BuffName == "可口的水果")
                   { SoilRate += 0.2f;
                        Discribe += "肥力提升了: 20%\n";  }
                    else if(pb.BuffName == "风暴")
                   { WindRate += 0.2f; MineRate -= 0.5f;
                        Discribe += "风力提升了: 20%\n";
                        Discribe += "矿脉降低了: 50%\n"; }
                    else if(pb.BuffName == "二维海洋文明")
                   { SpeicalRate += 0.1f;
                        Discribe += "奇异提升了: 10%\n"; }
                    else if(pb.BuffName == "冻结的地下水")
                   { WaterRate -= 0.1f;
                        Discribe += "水分降低了: 10%\n"; }
                    else if(pb.BuffName == "化石遗骸")
                   { SpeicalRate += 0.1f;
                        Discribe += "奇异提升了: 10%\n"; }
                    else if(pb.BuffName == "冰河世纪")
                   { WaterRate -= 0.1f;
                        Discribe += "水分降低了: 10%\n"; }
                    else if(pb.BuffName == "长毛哺乳类")
                   { SoilRate += 0.1f;
                        Discribe += "肥力增加了: 10%\n"; }
                    else if(pb.BuffName == "咸水湖")
                   { WaterRate -= 0.2f;
                        Discribe += "水分降低了: 20%\n"; }
                    else if(pb.BuffName == "无机盐结晶")
                   { MineRate += 0.2f;
                        Discribe += "矿脉提升了: 20%\n"; }
                    else if(pb.BuffName == "千里冰封")
                   { MineRate -= 0.2f;
                        Discribe += "矿脉降低了: 20%\n"; }
                    else if(pb.BuffName == "冰下生命")
                   { SpeicalRate += 0.1f;
                        Discribe += "奇异提升了: 10%\n"; }
                }
            }
        }

        // data is BuildingList's shared list and is rebuilt below. building_data holds the
        // templates, which are scaled in place. rule holds the per-building research levels.
        List<Building> data=control.GetComponent<BuildingList>().all.data;
        List[] building_data=control.GetComponent<BuildingInform>().building_data;
        List<BuildingScience> rule=globaleco.GetComponent<MapList>().all.data.science_data.buildingsciences;

        // Clearing first means every template appears exactly once, with its count reset to 0,
        // however often CallAwake runs.
        data.Clear();

        // In space, the templates are replaced by fresh copies of BackControl's backup before
        // scaling, so the backup itself is never multiplied. building_data must be at least as
        // long as backup.
        if(gge.NowWhereAre=="太空")
        {
           List[] backup = GameObject.Find("BackControl").GetComponent<BuildingInform>().building_data;
           for(int i=0;i<=backup.Length-1;i++)
           {
              // Round-tripping through JSON builds a new object graph, so later changes to
              // building_data[i] do not reach backup[i].
              building_data[i]=Newtonsoft.Json.JsonConvert.DeserializeObject<List>(Newtonsoft.Json.JsonConvert.SerializeObject(backup[i]));//复制备份，CallAwake 只放大副本
           }
        }

            // Environmental factors are rate divided by need, applied only to values of zero or
            // more, so negative upkeep is left unchanged. For example, WaterRate 0.6 with
            // WaterNeedRate 0.5 multiplies food 10 to 12. A need of 0 skips its factor, which
            // avoids division by zero.
            foreach(List c in building_data)
            {
                // Reset for each template; these are only used once a matching research rule is
                // found.
                int BuildingLevel=1; int NeedLevel=1;//影响因子
                if(c.WaterNeedRate!=0){ if(c.everyMonth.IronGetEver >= 0){c.everyMonth.IronGetEver = c.everyMonth.IronGetEver * (WaterRate/c.WaterNeedRate);}
                                        if(c.everyMonth.EnergyGetEver >=0){ c.everyMonth.EnergyGetEver=c.everyMonth.EnergyGetEver * (WaterRate/c.WaterNeedRate);}
                                        if(c.everyMonth.FoodGetEver>=0){ c.everyMonth.FoodGetEver=c.everyMonth.FoodGetEver * (WaterRate/c.WaterNeedRate);}
                                      }
                // Food can pass through the water, oxygen, soil, wind, sun and mine factors in
                // turn, so they multiply together. Population capacity takes only the oxygen and
                // soil factors.
                if(c.OxygenNeedRate!=0){if(c.everyMonth.FoodGetEver >= 0){c.everyMonth.FoodGetEver = c.everyMonth.FoodGetEver * (OxygenRate/c.OxygenNeedRate);}
                                        if(c.PeopleGetMax >=0){ c.PeopleGetMax=c.PeopleGetMax * (OxygenRate/c.OxygenNeedRate);}
                                      }
                if(c.SoilNeedRate!=0){if(c.everyMonth.FoodGetEver >= 0){c.everyMonth.FoodGetEver= c.everyMonth.FoodGetEver * (SoilRate/c.SoilNeedRate);}
                                        if(c.PeopleGetMax >=0){ c.PeopleGetMax=c.PeopleGetMax * (SoilRate/c.SoilNeedRate);}
                                      }
                if(c.WindNeedRate!=0){ if(c.everyMonth.IronGetEver >= 0){c.everyMonth.IronGetEver = c.everyMonth.IronGetEver * (WindRate/c.WindNeedRate);}
                                        if(c.everyMonth.EnergyGetEver >=0){ c.everyMonth.EnergyGetEver=c.everyMonth.EnergyGetEver * (WindRate/c.WindNeedRate);}
                                        if(c.everyMonth.FoodGetEver>=0){ c.everyMonth.FoodGetEver=c.everyMonth.FoodGetEver * (WindRate/c.WindNeedRate);}
                                      }
                if(c.SunNeedRate!=0){ if(c.everyMonth.IronGetEver >= 0){c.everyMonth.IronGetEver = c.everyMonth.IronGetEver * (SunRate/c.SunNeedRate);}
                                        if(c.everyMonth.EnergyGetEver >=0){ c.everyMonth.EnergyGetEver=c.everyMonth.EnergyGetEver * (SunRate/c.SunNeedRate);}
                                        if(c.everyMonth.FoodGetEver>=0){ c.everyMonth.FoodGetEver=c.everyMonth.FoodGetEver * (SunRate/c.SunNeedRate);}
                                      }
                if(c.MineNeedRate!=0){ if(c.everyMonth.IronGetEver >= 0){c.everyMonth.IronGetEver = c.everyMonth.IronGetEver * (MineRate/c.MineNeedRate);}
                                        if(c.everyMonth.EnergyGetEver >=0){ c.everyMonth.EnergyGetEver=c.everyMonth.EnergyGetEver * (MineRate/c.MineNeedRate);}
                                        if(c.everyMonth.FoodGetEver>=0){ c.everyMonth.FoodGetEver=c.everyMonth.FoodGetEver * (MineRate/c.MineNeedRate);}
                                      }
                // Science and byte output scale by 1 plus SpeicalRate. With SpeicalRate 0.2 the
                // output is multiplied by 1.2; after 陨石撞击 alone, at -0.5, it is halved.
                if(c.everyMonth.SciencePointGetEver >=0){ c.everyMonth.SciencePointGetEver=c.everyMonth.SciencePointGetEver * (1 + SpeicalRate);}
                if(c.everyMonth.BytePointGetEver >=0){ c.everyMonth.BytePointGetEver=c.everyMonth.BytePointGetEver * (1 + SpeicalRate);}

                // Every rule whose BuildingName matches is applied, so duplicate rules compound.
                // Non-negative values grow by 0.05 per OutputLevel above 1: level 1 gives ×1.0 and
                // level 3 gives ×1.1. Negative values shrink by 0.98 raised to ConsumeLevel minus
                // OutputLevel: with consume 3 and output 1, -10 becomes about -9.604.
                foreach(BuildingScience rs in rule)
                {
                    if(rs.BuildingName == c.name )
                    {
                        BuildingLevel=rs.OutputLevel;
                        NeedLevel=rs.ConsumeLevel;
                        if(c.everyMonth.IronGetEver >= 0){c.everyMonth.IronGetEver = c.everyMonth.IronGetEver * (BuildingLevel*0.05f+0.95f);}
                        else { c.everyMonth.IronGetEver = (float)(c.everyMonth.IronGetEver * System.Math.Pow(0.98f,NeedLevel-BuildingLevel));}
                        if(c.everyMonth.EnergyGetEver >=0){ c.everyMonth.EnergyGetEver=c.everyMonth.EnergyGetEver * (BuildingLevel*0.05f+0.95f);}
                        else { c.everyMonth.EnergyGetEver = (float)(c.everyMonth.EnergyGetEver * System.Math.Pow(0.98f,NeedLevel-BuildingLevel));}
                        if(c.everyMonth.FoodGetEver>=0){ c.everyMonth.FoodGetEver=c.everyMonth.FoodGetEver * (BuildingLevel*0.05f+0.95f);}
                        else { c.everyMonth.FoodGetEver = (float)(c.everyMonth.FoodGetEver * System.Math.Pow(0.98f,NeedLevel-BuildingLevel));}
                        // Population capacities only have a growth branch, so negative capacities
                        // are left unchanged by research.
                        if(c.PeopleGetMax >=0){ c.PeopleGetMax=c.PeopleGetMax * (BuildingLevel*0.05f+0.95f);}
                        if(c.FakePeopleGetMax>=0){ c.FakePeopleGetMax=c.FakePeopleGetMax * (BuildingLevel*0.05f+0.95f);}
                        if(c.everyMonth.SciencePointGetEver >=0){ c.everyMonth.SciencePointGetEver=c.everyMonth.SciencePointGetEver * (BuildingLevel*0.05f+0.95f);}
                        else { c.everyMonth.SciencePointGetEver = (float)(c.everyMonth.SciencePointGetEver * System.Math.Pow(0.98f,NeedLevel-BuildingLevel));}
                        if(c.everyMonth.BytePointGetEver >=0){ c.everyMonth.BytePointGetEver=c.everyMonth.BytePointGetEver * (BuildingLevel*0.05f+0.95f);}
                        else { c.everyMonth.BytePointGetEver = (float)(c.everyMonth.BytePointGetEver * System.Math.Pow(0.98f,NeedLevel-BuildingLevel));}
                        if(c.everyMonth.AdminPointGetEver >=0){ c.everyMonth.AdminPointGetEver=c.everyMonth.AdminPointGetEver * (BuildingLevel*0.05f+0.95f);}
                        else { c.everyMonth.AdminPointGetEver = (float)(c.everyMonth.AdminPointGetEver * System.Math.Pow(0.98f,NeedLevel-BuildingLevel));}
                        if(c.everyMonth.AlloyPointGetEver >=0){ c.everyMonth.AlloyPointGetEver=c.everyMonth.AlloyPointGetEver * (BuildingLevel*0.05f+0.95f);}
                        else { c.everyMonth.AlloyPointGetEver = (float)(c.everyMonth.AlloyPointGetEver * System.Math.Pow(0.98f,NeedLevel-BuildingLevel));}
                        if(c.everyMonth.MoneyPointGetEver >=0){ c.everyMonth.MoneyPointGetEver=c.everyMonth.MoneyPointGetEver * (BuildingLevel*0.05f+0.95f);}
                        else { c.everyMonth.MoneyPointGetEver = (float)(c.everyMonth.MoneyPointGetEver * System.Math.Pow(0.98f,NeedLevel-BuildingLevel));}
                        }
                }
                // Copies the scaled figures into a new entry with count 0. The transfer figures,
                // FakePopGetEver and the two population needs are copied unscaled.
                data.Add(new Building{
                buildingname = c.name,
                builidingcount = 0,
                oneironoutput = c.everyMonth.IronGetEver,//每个的矿石产量
                oneirontran = c.everyMonth.IronTranEver,//每个的矿石上缴转运
                oneenergyoutput = c.everyMonth.EnergyGetEver,//每个的能量产量
                oneenergytran = c.everyMonth.EnergyTranEver,//每个的能量上缴转运
                onefoodoutput = c.everyMonth.FoodGetEver,//每个的食物产量
                onefoodtran= c.everyMonth.FoodTranEver,//每个的食物上缴转运
                onepopmax = c.PeopleGetMax, //每个建筑人口容纳
                onefakepopoutput = c.everyMonth.FakePopGetEver,//每个假人口
                onefakepopmax = c.FakePeopleGetMax,//每个假人口容纳
                onepopneed = c.PopNeed,//每个人口需求（所需人口）
                onepropopneed = c.ProPopNeed,//每个假人口需求
                onescienceoutput = c.everyMonth.SciencePointGetEver,
                onebyteoutput = c.everyMonth.BytePointGetEver,
                onealloyoutput = c.everyMonth.AlloyPointGetEver,
                oneadminoutput= c.everyMonth.AdminPointGetEver,
                onemoneyoutput = c.everyMonth.MoneyPointGetEver
               });
            }

        // Needs both BuildingInformSolar and BuildingListSolar on Control. Solar entries are
        // copied straight from their templates, with no rate or research scaling.
        if(control.GetComponent<BuildingInformSolar>())
        {
            List<BuildingListSolar.Building_Solar> solarData = control.GetComponent<BuildingListSolar>().all.data;
            List_Solar[] solarBuildings=control.GetComponent<BuildingInformSolar>().building_data_Solar;

            solarData.Clear();
            foreach(List_Solar a in solarBuildings)
            {
                solarData.Add(new BuildingListSolar.Building_Solar{
                  buildingname=a.name,
                  builidingcount=0,
                  oneironoutput=a.everyMonth.IronGetEver,//每个的矿石产量
                  oneirontran=a.everyMonth.IronTranEver,//每个的矿石上缴转运
                  oneenergyoutput=a.everyMonth.EnergyGetEver,//每个的能量产量
                  oneenergytran=a.everyMonth.EnergyTranEver,//每个的能量上缴转运
                  onefoodoutput=a.everyMonth.FoodGetEver,//每个的食物产量
                  onefoodtran=a.everyMonth.FoodTranEver,//每个的食物上缴转运
                  onepopmax=a.PeopleGetMax, //每个建筑人口容纳
                  onefakepopoutput=a.everyMonth.FakePopGetEver,//每个假人口
                  onefakepopmax=a.FakePeopleGetMax,//每个假人口容纳
                  onepopneed=a.PopNeed,//每个人口需求（所需人口）
                  onepropopneed=a.ProPopNeed,//每个假人口需求
                  onescienceoutput=a.everyMonth.SciencePointGetEver,
                  onebyteoutput=a.everyMonth.BytePointGetEver,
                  onealloyoutput=a.everyMonth.AlloyPointGetEver,
                  oneadminoutput=a.everyMonth.AdminPointGetEver,
                  onemoneyoutput=a.everyMonth.MoneyPointGetEver
                });
            }
        }
    }
    /// <summary>
    /// Adds to existing counts without resetting them, so it relies on CallAwake having just zeroed
    /// them. Placed buildings whose name has no template are ignored. If several templates share a
    /// name, each placement is counted once per template.
    /// </summary>
    public void GetIndex()
    {
        Debug.Log("执行建筑数量计算");

        //引擎出参
        if(gge.NowMapListIndex != 999)
        {
          // NowMapListIndex indexes planet_data directly, so it must be in range whenever it is
          // not 999.
          List<Planet> Planetdata = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.planet_data;//通过总星球的下标确定星球地图
          List[] buildinglist = GameObject.Find("Control").GetComponent<BuildingInform>().building_data;
          GameObject control = GameObject.Find("Control");//数据存储后的路径
          foreach(Chunk b in Planetdata[gge.NowMapListIndex].chunk)//遍历所有地图，只有被加入的格子才会被计算，不加入的不会被计算
          {
            foreach(Building_Position c in b.building_position)
            {
              foreach(List buildingref in buildinglist)//遍历所有建筑的数据表
              {
                if(c.buildingname==buildingref.name)//确认和建筑信息对应建筑，此处加名称
                {
                  foreach(Building d in control.GetComponent<BuildingList>().all.data)
                  {
                    if(c.buildingname == d.buildingname)//匹配计数
                    {
                      d.builidingcount = d.builidingcount +1;
                    }
                  }
                }
              }
            }
          }
        }
    }
    /// <summary>
    /// Resets every ground and solar count to 0, then recounts them from the star record whose
    /// sun_name equals the current location. Megastructures on the star itself go to the solar
    /// list; buildings on its planets and their satellites go to the ground list.
    /// </summary>
    public void GetSolarIndex()
    {
        Debug.Log("执行建筑数量计算");
        List[] buildings=control.GetComponent<BuildingInform>().building_data;
        List_Solar[] solarBuildings=GameObject.Find("Control").GetComponent<BuildingInformSolar>().building_data_Solar;
        string where=gge.NowWhereAreAcutally;
        List<Sun_List> SolarUpdateData=globaleco.GetComponent<MapList>().all.data.sun_data;
        for(int i=0;i<=control.GetComponent<BuildingList>().all.data.Count-1;i++){ control.GetComponent<BuildingList>().all.data[i].builidingcount =0;}
        if(control.GetComponent<BuildingListSolar>()){for(int i=0;i<=control.GetComponent<BuildingListSolar>().all.data.Count-1;i++){ control.GetComponent<BuildingListSolar>().all.data[i].builidingcount =0;}}

        foreach(Sun_List a in SolarUpdateData)//遍历当前恒星系（内）的所有巨构，建造数据增量
        {
            // Unlike CallAwake, the location is compared with the star name directly, without the
            // 地表 suffix.
            if(a.sun_name == where)
            {
                foreach(Space_Building sb in a.building_data)
                {
                    foreach(List_Solar bls in solarBuildings)
                    {
                        if(sb.BuildingName == bls.name)
                        {
                            foreach(BuildingListSolar.Building_Solar bcs in control.GetComponent<BuildingListSolar>().all.data)
                            {
                                if(sb.BuildingName == bcs.buildingname)
                                {
                                    bcs.builidingcount = bcs.builidingcount +1;
                                }
                            }
                        }
                    }
                }
                // Buildings on planets and on satellites feed the same ground counts, so a name
                // present on both is summed into one entry.
                foreach(Planet_List b in a.planet_data)
                {
                    foreach(Space_Building c in b.building_data)
                    {
                        foreach(List d in buildings)
                        {
                            if(c.BuildingName == d.name)
                            {
                                foreach(Building e in control.GetComponent<BuildingList>().all.data)
                                {
                                    if(c.BuildingName == e.buildingname)
                                    {
                                        e.builidingcount = e.builidingcount +1;
                                    }
                                }
                            }
                        }
                    }
                    foreach(Satellite_List d in b.satellite_data)
                    {
                        foreach(Space_Building e in d.building_data)
                        {
                             foreach(List f in buildings)
                            {
                                if(e.BuildingName == f.name)
                                {
                                  foreach(Building g in control.GetComponent<BuildingList>().all.data)
                                  {
                                     if(e.BuildingName == g.buildingname)
                                     {
                                        g.builidingcount = g.builidingcount +1;
                                     }
                                  }
                                }
                             }
                        }
                    }
                }
            }
        }
    }




    /// <summary>
    /// Adds one to every ground entry with this exact name; a name with no entry changes nothing.
    /// </summary>
    public void PutInData(string buildingname)//地面建筑建造时更新数据
    {
       foreach(Building a in control.GetComponent<BuildingList>().all.data)
       {
          if(buildingname == a.buildingname)
          {
             a.builidingcount = a.builidingcount +1;
          }
       }
    }
    /// <summary>
    /// Works like PutInData, but on the solar list; this needs BuildingListSolar on Control.
    /// </summary>
    public void PutInData_Solar(string buildingname)//太空建筑建造时更新数据
    {
       foreach(BuildingListSolar.Building_Solar a in control.GetComponent<BuildingListSolar>().all.data)
       {
           if(buildingname == a.buildingname)
           {
             a.builidingcount = a.builidingcount +1;
           }
       }
    }
    /// <summary>
    /// Subtracts one with no lower bound, so an entry at 0 becomes -1.
    /// </summary>
    public void RemoveData(string buildingname)
    {
        foreach(Building a in control.GetComponent<BuildingList>().all.data)
        {
            if(buildingname == a.buildingname)
            {
                a.builidingcount = a.builidingcount-1;
            }
        }
    }

}
