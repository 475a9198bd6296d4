/*
 * Runs the game calendar and the resource economy of planets and star systems, and writes the
 * results into UI text panels. Started copies the saved date out of the MapList component and
 * schedules TimeChange to repeat. Each tick advances one day, writes the date back and redraws the
 * panels through UpdateOutPut. On the first day of each month, UpdateResource recomputes the rates
 * of the entry being viewed and EcoRun then applies the rates of every entry. All of them share
 * MapList's eco_data list and point_data record. The planet entry is chosen by NowEcoListIndex,
 * the star-system entry by NowEcoSolarListIndex, and 999 in either index means nothing is
 * selected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

/// <summary>
/// 全局数据
/// </summary>
public class GlobalEco : MonoBehaviour
{
    /// <summary>
    /// Shared slot for whichever Text component UpdateOutPut is filling; each visible planet panel
    /// reassigns it before writing.
    /// </summary>
    private Text text;
    //获取时间轴
    public GameObject TimeLine;
    //当我们在一个星球上时输出内容
    public GameObject PlanetResources;
    /// <summary>
    /// Compact planet panel. Like PlanetResources, it is written only when its CanvasGroup alpha is
    /// exactly 1, and it must carry a CanvasGroup while NowWhereAre is "星球地表", because that lookup
    /// is used without a null check.
    /// </summary>
    public GameObject SimplePlanetResources;
    //当我们在一个空间时输出内容
    public GameObject PointResources;
    /// <summary>
    /// Star-system panel, filled only in "太空" when NowWhereAreAcutally is not "宇宙" and
    /// NowEcoSolarListIndex is not 999; PointResources is filled instead when it is "宇宙".
    /// </summary>
    public GameObject SolarResources;
    //////////////////////////////////////////
    //每秒时间
    public int u = 1;
    //年月日
    public int time_year=1453;
    /// <summary>
    /// After TimeChange, time_month stays in 1..12 and time_day in 1..30.
    /// </summary>
    public int time_month=1;
    /// <summary>
    /// Days run 1..30 only; day 31 is never kept, so every month has 30 days.
    /// </summary>
    public int time_day=1;
    /// <summary>
    /// Running day counter that never wraps; it goes up by one on every tick, unlike the calendar
    /// fields.
    /// </summary>
    public int time_really=1;

    //我们当前在哪里？
    public string NowWhereAre = "太空";
    /// <summary>
    /// In "太空" this holds either "宇宙" or the current system's name; the space branch of
    /// UpdateResource adds up transport from eco entries whose belong equals this value.
    /// </summary>
    public string NowWhereAreAcutally = "太空";

    //当我们在一个地区时输出当前地区的资源
    public GameObject Control;
    //当前list指向多少
    public int NowMapListIndex;
    public int NowMapSolarListIndex;
    //当前加载eco的list
    public int NowEcoListIndex;
    /// <summary>
    /// Index of the current star system's entry in eco_data. The planet branch of UpdateResource
    /// also writes this entry's transport totals without testing for 999, so it must be a real
    /// index whenever a planet is selected.
    /// </summary>
    public int NowEcoSolarListIndex;

    //在文件加载执行函数
    public void Started()
    {
        //初始化一些数据
        MapList.Time Now_Time=GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.time_data;
        // Requires a scene object named "GlobalEco" whose MapList already holds loaded data, so
        // Started must run after loading; the calendar then continues from the saved date instead
        // of the field defaults.
        time_year = Now_Time.time_year;
        time_month = Now_Time.time_month;
        time_day=Now_Time.time_day;
        // InvokeRepeating first fires after u seconds and then every u seconds; calling Started a
        // second time adds another repeat and doubles the speed of the calendar.
        time_really=Now_Time.time_really;
        //每秒被调用一次
        InvokeRepeating("TimeChange", u, u);
    }

    //每单位时间+1天，30天一个月，12月一年
    public void TimeChange()
    {
        // Example: year 1453, month 12, day 30 → day becomes 31, resets to 1 and month becomes 13
        // → month resets to 1 and year becomes 1454.
        time_really++;
        time_day++;
        if (time_day >= 31)
        {time_day = 1;time_month++;}
        if (time_month >= 13)
        { time_month = 1; time_year++; }

        //按时刷新!
        UpdateOutPut();
        // The panels are redrawn before the monthly update, so on day 1 they still show last
        // month's rates until the next tick. UpdateResource must run before EcoRun so that the new
        // rates apply within the same tick.
        if (time_day == 1)
        { 
            UpdateResource();
            EcoRun();
        }
    }

    //更新某星球的总资源
    public void UpdateResource()
    {
        //我们可以检索到eco
        List<MapList.Eco> EcoData = GetComponent<MapList>().all.data.eco_data;
        // Rebuilds the monthly rates of only the entry being viewed, from the building lists on
        // Control. Every other eco entry keeps the rates it had when it was last viewed, and
        // EcoRun keeps applying them.
        MapList.Point PointData = GetComponent<MapList>().all.data.point_data;
        //星球
        if (NowWhereAre == "星球地表"&& NowEcoListIndex!=999)
        {
                //当前星球改为0
                int int_Now = NowEcoListIndex;
                // Every accumulated rate is zeroed before the buildings are summed, so calling
                // this again recomputes the rates instead of stacking them.
                EcoData[int_Now].ironever = 0;
                EcoData[int_Now].energyever = 0;
                EcoData[int_Now].foodever = 0;
                EcoData[int_Now].popever = 0;
                EcoData[int_Now].irontranever = 0;
                EcoData[int_Now].energytranever = 0;
                EcoData[int_Now].foodtranever = 0;
                //容量上升
                EcoData[int_Now].ironmax = 500 + PointData.admin_point;
                // Storage capacity starts at 500 plus the current global admin_point; with
                // admin_point 120 the base is 620 before building bonuses.
                EcoData[int_Now].energymax = 500 + PointData.admin_point;
                EcoData[int_Now].foodmax = 500 + PointData.admin_point;
                // Every planet gets a base population cap of 5, and its buildings add to it.
                EcoData[int_Now].popmax = 5;
                EcoData[int_Now].fakepopever = 0;
                EcoData[int_Now].fakepopmax = 0;
                EcoData[int_Now].buildingneedpop = 0;
                EcoData[int_Now].probuildingneedpop =0;
                //科研上升
                EcoData[int_Now].sciencepointever = 0;
                EcoData[int_Now].bytepointever = 0;
                EcoData[int_Now].alloypointever = 0;
                EcoData[int_Now].adminpointever = 0;
                EcoData[int_Now].moneypointever = 0;
                // Each building adds its per-unit value times builidingcount; for example,
                // oneironoutput 2 with builidingcount 3 adds 6 to ironever. An empty list leaves
                // only the base values.
                if (NowWhereAre == "星球地表" && Control.GetComponent<BuildingList>().all.data.Count != 0)
                { 
                foreach (BuildingList.Building i in Control.GetComponent<BuildingList>().all.data)
                    {
                        EcoData[int_Now].ironever += (i.oneironoutput * i.builidingcount);
                        EcoData[int_Now].irontranever += (i.oneirontran * i.builidingcount);
                        EcoData[int_Now].ironmax += (i.oneironmax * i.builidingcount);
                        EcoData[int_Now].energyever += (i.oneenergyoutput * i.builidingcount);
                    EcoData[int_Now].energytranever = EcoData[int_Now].energytranever+i.oneenergytran * i.builidingcount;
                    EcoData[int_Now].energymax += (i.oneenergymax * i.builidingcount);
                        EcoData[int_Now].foodever += (i.onefoodoutput * i.builidingcount);
                        EcoData[int_Now].foodtranever += (i.onefoodtran * i.builidingcount);
                        EcoData[int_Now].foodmax += (i.onefoodmax * i.builidingcount);
                        EcoData[int_Now].popmax += (i.onepopmax * i.builidingcount);
                        EcoData[int_Now].fakepopever += (i.onefakepopoutput * i.builidingcount);
                        EcoData[int_Now].fakepopmax += (i.onefakepopmax * i.builidingcount);
                        EcoData[int_Now].buildingneedpop += (i.onepopneed * i.builidingcount);
                        EcoData[int_Now].probuildingneedpop += (i.onepropopneed * i.builidingcount);
                        // belong is set only inside the loop, so a planet with no buildings is
                        // never tagged with its star and stays out of the system transport sum
                        // below.
                        EcoData[int_Now].belong = CreateMap.SolarName;
                        //科研上升
                        EcoData[int_Now].sciencepointever += (i.onescienceoutput * i.builidingcount);
                        EcoData[int_Now].bytepointever += (i.onebyteoutput * i.builidingcount);
                        EcoData[int_Now].alloypointever += (i.onealloyoutput * i.builidingcount);
                        EcoData[int_Now].adminpointever += (i.oneadminoutput * i.builidingcount);
                        EcoData[int_Now].moneypointever += (i.onemoneyoutput * i.builidingcount);
                    }
            }
            //在恒星系eco中更新自己被分派的运输量
            EcoData[NowEcoSolarListIndex].irontranever =0;
            EcoData[NowEcoSolarListIndex].energytranever = 0;
            EcoData[NowEcoSolarListIndex].foodtranever = 0;
            foreach (MapList.Eco i in GetComponent<MapList>().all.data.eco_data)
            {
                if (i.belong == CreateMap.SolarName)
                {
                    EcoData[NowEcoSolarListIndex].irontranever -= i.irontranever ;
                    EcoData[NowEcoSolarListIndex].energytranever -= i.energytranever ;
                    EcoData[NowEcoSolarListIndex].foodtranever -= i.foodtranever ;
                }
            }
            // Population is floored at 1, so food upkeep is always at least 0.2 per month.
            if (EcoData[int_Now].popnum < 1)
                EcoData[int_Now].popnum = 1;
            // Upkeep is 0.2 food per person. Growth is 0.3% of stored food, so foodnum 500 gives
            // popever 1.5.
            EcoData[int_Now].foodever -= EcoData[int_Now].popnum * 0.2f;
            EcoData[int_Now].popever = EcoData[int_Now].foodnum * 0.003f;

            //工作效率
            EcoData[int_Now].workeffict = (EcoData[int_Now].popnum + EcoData[int_Now].fakepopnum + 1.0f) / (EcoData[int_Now].buildingneedpop + 1.0f);
            EcoData[int_Now].proworkeffict = (EcoData[int_Now].popnum + 1.0f) / (EcoData[int_Now].probuildingneedpop + 1.0f);

            // Both efficiencies are capped at 1, so staff beyond the number of jobs never boosts
            // output.
            if (EcoData[int_Now].workeffict  > 1.0f)
                EcoData[int_Now].workeffict = 1.0f;
            if (EcoData[int_Now].proworkeffict > 1.0f)
                EcoData[int_Now].proworkeffict = 1.0f;
        }
        //太空
        if (NowWhereAre == "太空" && NowWhereAreAcutally != "宇宙" && NowEcoSolarListIndex != 999)
        {
                //当前星系改为0
                int int_Now = NowEcoSolarListIndex;
                // Space branch: it runs only for a selected system, not for the "宇宙" view, and it
                // resets the system's own entry, transport included.
                EcoData[int_Now].ironever = 0;
                EcoData[int_Now].energyever = 0;
                EcoData[int_Now].foodever = 0;
                EcoData[int_Now].popever = 0;
                EcoData[int_Now].ironmax = 500 + PointData.admin_point;
                EcoData[int_Now].energymax = 500 + PointData.admin_point;
                EcoData[int_Now].foodmax = 500 + PointData.admin_point;
                EcoData[int_Now].popmax = 5;
                EcoData[int_Now].fakepopever = 0;
                EcoData[int_Now].fakepopmax = 0;
                EcoData[int_Now].irontranever = 0;
                EcoData[int_Now].energytranever = 0;
                EcoData[int_Now].foodtranever = 0;
                EcoData[int_Now].buildingneedpop =0;
                EcoData[int_Now].probuildingneedpop =0;
                //科研上升
                EcoData[int_Now].sciencepointever = 0;
                EcoData[int_Now].bytepointever = 0;
                EcoData[int_Now].alloypointever = 0;
                EcoData[int_Now].adminpointever = 0;
                EcoData[int_Now].moneypointever = 0;
            // Planet-type buildings on Control add output, capacity and jobs but no transport, and
            // they do not set belong.
            if (Control.GetComponent<BuildingList>().all.data.Count != 0)
                {
                    foreach (BuildingList.Building i in Control.GetComponent<BuildingList>().all.data)
                    {
                        EcoData[int_Now].ironever += (i.oneironoutput * i.builidingcount);
                        EcoData[int_Now].ironmax += (i.oneironmax * i.builidingcount);
                        EcoData[int_Now].energyever += (i.oneenergyoutput * i.builidingcount);
                        EcoData[int_Now].energymax += (i.oneenergymax * i.builidingcount);
                        EcoData[int_Now].foodever += (i.onefoodoutput * i.builidingcount);
                        EcoData[int_Now].foodmax += (i.onefoodmax * i.builidingcount);
                        EcoData[int_Now].popmax += (i.onepopmax * i.builidingcount);
                        EcoData[int_Now].fakepopever += (i.onefakepopoutput * i.builidingcount);
                        EcoData[int_Now].fakepopmax += (i.onefakepopmax * i.builidingcount);
                        EcoData[int_Now].buildingneedpop+= (i.onepopneed * i.builidingcount);
                        EcoData[int_Now].probuildingneedpop += (i.onepropopneed * i.builidingcount);
                    //科研上升
                    EcoData[int_Now].sciencepointever += (i.onescienceoutput * i.builidingcount);
                        EcoData[int_Now].bytepointever += (i.onebyteoutput * i.builidingcount);
                        EcoData[int_Now].alloypointever += (i.onealloyoutput * i.builidingcount);
                        EcoData[int_Now].adminpointever += (i.oneadminoutput * i.builidingcount);
                        EcoData[int_Now].moneypointever += (i.onemoneyoutput * i.builidingcount);
                    }
                }
            // System buildings add the same values plus transport rates.
            if (Control.GetComponent<BuildingListSolar>().all.data.Count != 0)
            {
                foreach (BuildingListSolar.Building_Solar i in Control.GetComponent<BuildingListSolar>().all.data)
                {
                    EcoData[int_Now].ironever += (i.oneironoutput * i.builidingcount);
                    EcoData[int_Now].irontranever += (i.oneirontran * i.builidingcount);
                    EcoData[int_Now].ironmax += (i.oneironmax * i.builidingcount);
                    EcoData[int_Now].energyever += (i.oneenergyoutput * i.builidingcount);
                    EcoData[int_Now].energytranever = EcoData[int_Now].energytranever + i.oneenergytran * i.builidingcount;
                    EcoData[int_Now].energymax += (i.oneenergymax * i.builidingcount);
                    EcoData[int_Now].foodever += (i.onefoodoutput * i.builidingcount);
                    EcoData[int_Now].foodtranever += (i.onefoodtran * i.builidingcount);
                    EcoData[int_Now].foodmax += (i.onefoodmax * i.builidingcount);
                    EcoData[int_Now].popmax += (i.onepopmax * i.builidingcount);
                    EcoData[int_Now].fakepopever += (i.onefakepopoutput * i.builidingcount);
                    EcoData[int_Now].fakepopmax += (i.onefakepopmax * i.builidingcount);
                    EcoData[int_Now].buildingneedpop += (i.onepopneed * i.builidingcount);
                    EcoData[int_Now].probuildingneedpop += (i.onepropopneed * i.builidingcount);
                    //科研上升
                    EcoData[int_Now].sciencepointever += (i.onescienceoutput * i.builidingcount);
                    EcoData[int_Now].bytepointever += (i.onebyteoutput * i.builidingcount);
                    EcoData[int_Now].alloypointever += (i.onealloyoutput * i.builidingcount);
                    EcoData[int_Now].adminpointever += (i.oneadminoutput * i.builidingcount);
                    EcoData[int_Now].moneypointever += (i.onemoneyoutput * i.builidingcount);
                }
            }
            // Transport of every entry whose belong matches the current system name is subtracted,
            // as in the planet branch.
            foreach (MapList.Eco i in GetComponent<MapList>().all.data.eco_data)
            {
                if (i.belong == NowWhereAreAcutally)
                {
                    EcoData[int_Now].irontranever -= i.irontranever;
                    EcoData[int_Now].energytranever -= i.energytranever;
                    EcoData[int_Now].foodtranever -= i.foodtranever;
                }
            }

        //工作效率
            if (EcoData[int_Now].popnum < 1)
                EcoData[int_Now].popnum = 1;
            // Upkeep, growth and the efficiency caps follow the same formulas as the planet
            // branch.
            EcoData[int_Now].foodever -= EcoData[int_Now].popnum * 0.2f;
            EcoData[int_Now].popever = EcoData[int_Now].foodnum * 0.003f;
        // With pop 1, fakepop 0 and no jobs, workeffict is 2/1 = 2 and is then capped to 1.
        EcoData[int_Now].workeffict = (EcoData[int_Now].popnum + EcoData[int_Now].fakepopnum + 1.0f) / (EcoData[int_Now].buildingneedpop + 1.0f);
        EcoData[int_Now].proworkeffict = (EcoData[int_Now].popnum + 1.0f) / (EcoData[int_Now].probuildingneedpop + 1.0f);
        if (EcoData[int_Now].workeffict > 1.0f)
            EcoData[int_Now].workeffict = 1.0f;
        if (EcoData[int_Now].proworkeffict > 1.0f)
            EcoData[int_Now].proworkeffict = 1.0f;
        }
    }

    //每时间单位执行经济反应
    void EcoRun()
    {
        // Applies one month of rates to every eco entry, not just the one being viewed.
        List<MapList.Eco> EcoData = GetComponent<MapList>().all.data.eco_data;
        MapList.Point PointData = GetComponent<MapList>().all.data.point_data;
        foreach(MapList.Eco i in EcoData)
        {
            
            // Stock grows by output scaled by efficiency plus transport. Example: ironnum 10,
            // ironever 20, workeffict 0.5, irontranever -5 → 15. Stock is capped at ironmax. It
            // may go negative, but reaching -ironmax resets it to 0 and posts the bankruptcy
            // message.
            i.ironnum += (i.ironever*i.workeffict + i.irontranever);
            if (i.ironnum >= i.ironmax) { i.ironnum = i.ironmax; }
            else if (i.ironnum <= -i.ironmax)
            {
                i.ironnum = 0;
                MessageBoxV2.AddMessage("你有一处星球或星系破产了。",3);
            }
            // Energy follows the same rule as iron.
            i.energynum += (i.energyever * i.workeffict + i.energytranever );
            if (i.energynum >= i.energymax) { i.energynum = i.energymax; }
            else if (i.energynum <= -i.energymax ) { i.energynum = 0; MessageBoxV2.AddMessage("你有一处星球或星系破产了。", 3); }
            // Food tests the new value before storing it, but the outcome matches the iron rule:
            // cap at foodmax, reset to 0 with a message at -foodmax, otherwise store the sum.
            if (i.foodnum + i.foodever*i.workeffict + i.foodtranever >= i.foodmax) { i.foodnum = i.foodmax; }
            else if (i.foodnum + i.foodever * i.workeffict + i.foodtranever <= -i.foodmax) { i.foodnum = 0; MessageBoxV2.AddMessage("你有一处星球或星系破产了。", 3); }
            else { i.foodnum = i.foodnum + i.foodever * i.workeffict+i.foodtranever; }
            // Growth is added only while the population is below its cap, so one month can
            // overshoot popmax by up to popever, and the next month pulls it back to popmax. When
            // popmax is 0, popnum is left unchanged.
            if (i.popnum >= i.popmax) {
                if (i.popmax != 0)
                {
                    i.popnum = i.popmax;
                }
            }
            else { i.popnum = i.popnum + i.popever; }
            // Android growth is scaled by worker efficiency and capped at fakepopmax from above
            // only.
            i.fakepopnum = i.fakepopnum + i.fakepopever * i.workeffict;
            if (i.fakepopnum >= i.fakepopmax) { i.fakepopnum = i.fakepopmax; }
            
            //科研点!
            PointData.science_point += i.sciencepointever*i.proworkeffict;
            PointData.byte_point += i.bytepointever * i.proworkeffict;
            PointData.alloy_point += i.alloypointever * i.proworkeffict;
            PointData.admin_point += i.adminpointever * i.proworkeffict;
            PointData.money_point += i.moneypointever * i.proworkeffict;
        }
    }

    //在过时间单位后更新自己!
    public void UpdateOutPut()
    {
        //我们可以检索到eco
        int int_Now = NowEcoListIndex;
        // Runs on every tick. It copies the date into the saved data and redraws whichever panels
        // apply to the current location.
        int int_NowSolar = NowEcoSolarListIndex;
        List<MapList.Eco> EcoData = GetComponent<MapList>().all.data.eco_data;
        MapList.Point PointData = GetComponent<MapList>().all.data.point_data;

        //定义时间
        if (NowWhereAre == "星球地表" || NowWhereAre == "太空")
        {
            // The date is written back to MapList only in the two known locations, so saved data
            // follows the calendar there; TimeLine is optional.
            MapList.Time PointTimeData = GetComponent<MapList>().all.data.time_data;
            PointTimeData.time_day = time_day;
            PointTimeData.time_month = time_month;
            PointTimeData.time_year = time_year;
            PointTimeData.time_really = time_really;
            if (TimeLine != null)
                TimeLine.GetComponent<TimeLine>().ChangeTime();
        }

        //太空
        if (NowWhereAre == "太空")
        {
            // The universe view shows only the global science and byte points, to two decimals.
            if (NowWhereAreAcutally == "宇宙"&&PointResources)
            {
                Text resourcesText = PointResources.GetComponent<Text>();
                if (resourcesText)
                {
                    resourcesText.text=("科研点:"
                                    + PointData.science_point.ToString("f2")
                                    + "\n比特:"
                                    + PointData.byte_point.ToString("f2")
                                    + "\n");
                }
            }
            // The shown food consumption is recomputed as -popnum × 0.2, the same amount
            // UpdateResource subtracts from foodever.
            if (NowWhereAreAcutally != "宇宙"&& SolarResources && int_NowSolar != 999)
            {
                Text resourcesText = SolarResources.GetComponent<Text>();
                if (resourcesText)
                {
                    resourcesText.text =( "当前恒星系:" + NowWhereAreAcutally + "系"
                                       + "\n铁:" + EcoData[int_NowSolar].ironnum.ToString("f2") + "/" + EcoData[int_NowSolar].ironmax.ToString("f2")
                                       + "\n能源:" + EcoData[int_NowSolar].energynum.ToString("f2") + "/" + EcoData[int_NowSolar].energymax.ToString("f2")
                                       + "\n食物:" + EcoData[int_NowSolar].foodnum.ToString("f2") + "/" + EcoData[int_NowSolar].foodmax.ToString("f2")
                                       + "\n人口:" + EcoData[int_NowSolar].popnum.ToString("f2") + "/" + EcoData[int_NowSolar].popmax.ToString("f2")
                                       + "\n仿生人:" + EcoData[int_NowSolar].fakepopnum.ToString("f2") + "/" + EcoData[int_NowSolar].fakepopmax.ToString("f2")
                                       + "\n铁(产出):" + EcoData[int_NowSolar].ironever.ToString("f2") + " 铁(运输):" + EcoData[int_NowSolar].irontranever.ToString("f2")
                                       + "\n能源(产出):" + EcoData[int_NowSolar].energyever.ToString("f2") + " 能源(运输):" + EcoData[int_NowSolar].energytranever.ToString("f2")
                                       + "\n食物(产出):" + EcoData[int_NowSolar].foodever.ToString("f2") + " 食物(消耗):" + (-EcoData[int_NowSolar].popnum * 0.2).ToString("f2") + "\n食物(运输):" + EcoData[int_NowSolar].foodtranever.ToString("f2")
                                       + "\n人口(产出):" + EcoData[int_NowSolar].popever.ToString("f2") + "\n仿生人(产出):" + EcoData[int_NowSolar].fakepopever.ToString("f2") +
                                       "\n科研点(产出):" + EcoData[int_NowSolar].sciencepointever.ToString("f2") +
                                       "\n比特(产出):" + EcoData[int_NowSolar].bytepointever.ToString("f2") +
                                       "\n杂合金(产出):" + EcoData[int_NowSolar].alloypointever.ToString("f2") +
                                       "\n行政能力(产出):" + EcoData[int_NowSolar].adminpointever.ToString("f2") +
                                       "\n货币(产出):" + EcoData[int_NowSolar].moneypointever.ToString("f2") +
                                       "\n");
                }
            }
        }
        // Planet panels need a selected planet (not 999). Each panel is filled only while its
        // CanvasGroup alpha is exactly 1, so panels that are hidden or fading skip building the
        // string.
        if (NowWhereAre == "星球地表" && int_Now != 999)
        {
            // Full planet panel; the planet and star names come from CreateMap's static fields.
            if (PlanetResources.GetComponent<CanvasGroup>().alpha == 1) { 
                text = PlanetResources.GetComponent<Text>();
            if (text)
            {
                // Land rates come from IndefinBuildingList on Control and are shown times 100 with
                // default formatting rather than "f2".
                IndefinBuildingList myMainLand = Control.GetComponent<IndefinBuildingList>();
                MapList.Eco Now = EcoData[int_Now];
                    text.text =("当前星球:" + CreateMap.PlanetName
                               + "\n星球类型:" + CreateMap.PlanetClass
                               + "\n所属恒星:" + CreateMap.SolarName
                               + "\n恒星类型:" + CreateMap.SolarClass
                               + "\nEco序号:" + NowEcoListIndex.ToString()
                               + "\n铁:" + Now.ironnum.ToString("f2") + "/" + Now.ironmax.ToString("f2")
                               + "\n能源:" + Now.energynum.ToString("f2") + "/" + Now.energymax.ToString("f2")
                               + "\n食物:" + Now.foodnum.ToString("f2") + "/" + Now.foodmax.ToString("f2")
                               + "\n人口:" + Now.popnum.ToString("f2") + "/" + Now.popmax.ToString("f2")
                               + "\n仿生人:" + Now.fakepopnum.ToString("f2") + "/" + Now.fakepopmax.ToString("f2")
                               + "\n铁(产出):" + Now.ironever.ToString("f2") + " 铁(运输):" + Now.irontranever.ToString("f2")
                               + "\n能源(产出):" + Now.energyever.ToString("f2") + " 能源(运输):" + Now.energytranever.ToString("f2")
                               + "\n食物(产出):" + Now.foodever.ToString("f2") + " 食物(消耗):" + (-Now.popnum * 0.2).ToString("f2") + "\n食物(运输):" + Now.foodtranever.ToString("f2")
                               + "\n人口(产出):" + Now.popever.ToString("f2") + "\n仿生人(产出):" + Now.fakepopever.ToString("f2") +
                                 "\n科研点(产出):" + Now.sciencepointever.ToString("f2") +
                                       "\n比特(产出):" + Now.bytepointever.ToString("f2") +
                                       "\n杂合金(产出):" + Now.alloypointever.ToString("f2") +
                                       "\n行政能力(产出):" + Now.adminpointever.ToString("f2") +
                                       "\n货币(产出):" + Now.moneypointever.ToString("f2") +
                               "\n工作效率:" + (Now.workeffict * 100).ToString("f2") + "%"
                                            + "\n专业工作效率:" + (Now.proworkeffict * 100).ToString("f2") + "%"
                                            + "\n岗位数:" + Now.buildingneedpop.ToString("f2")
                                            + "\n专业岗位数:" + Now.probuildingneedpop.ToString("f2")
                                            + "\n水分:" + (myMainLand.WaterRate * 100f).ToString() + "%"
                               + "\n大气:" + (myMainLand.OxygenRate * 100f).ToString() + "%"
                               + "\n肥力:" + (myMainLand.SoilRate * 100f).ToString() + "%"
                               + "\n日照:" + (myMainLand.SunRate * 100f).ToString() + "%"
                               + "\n风力:" + (myMainLand.WindRate * 100f).ToString() + "%"
                               + "\n矿脉:" + (myMainLand.MineRate * 100f).ToString() + "%"
                               + "\n奇异:" + (myMainLand.SpeicalRate * 100f).ToString() + "%"
                               + "\n" + myMainLand.Discribe);
                }
            }
            //SimplePlanetResources
            if (SimplePlanetResources.GetComponent<CanvasGroup>().alpha == 1) {
                // The compact panel repeats the stock and rate lines without the names, job counts
                // and land rates.
                text = SimplePlanetResources.GetComponent<Text>();
                if (text)
                {
                    // Reads the same entry as the full panel, so both show identical numbers.
                    MapList.Eco Now = EcoData[int_Now];
                    text.text = ("铁:" + Now.ironnum.ToString("f2") + "/" + Now.ironmax.ToString("f2")
                                   + "\n能源:" + Now.energynum.ToString("f2") + "/" + Now.energymax.ToString("f2")
                                   + "\n食物:" + Now.foodnum.ToString("f2") + "/" + Now.foodmax.ToString("f2")
                                   + "\n人口:" + Now.popnum.ToString("f2") + "/" + Now.popmax.ToString("f2")
                                   + "\n仿生人:" + Now.fakepopnum.ToString("f2") + "/" + Now.fakepopmax.ToString("f2")
                                   + "\n铁(产出):" + Now.ironever.ToString("f2") + " 铁(运输):" + Now.irontranever.ToString("f2")
                                   + "\n能源(产出):" + Now.energyever.ToString("f2") + " 能源(运输):" + Now.energytranever.ToString("f2")
                                   + "\n食物(产出):" + Now.foodever.ToString("f2") + " 食物(消耗):" + (-Now.popnum * 0.2).ToString("f2") + "\n食物(运输):" + Now.foodtranever.ToString("f2")
                                   + "\n人口(产出):" + Now.popever.ToString("f2") + "\n仿生人(产出):" + Now.fakepopever.ToString("f2") +
                                    "\n科研点(产出):" + Now.sciencepointever.ToString("f2") +
                                       "\n比特(产出):" + Now.bytepointever.ToString("f2") +
                                       "\n杂合金(产出):" + Now.alloypointever.ToString("f2") +
                                       "\n行政能力(产出):" + Now.adminpointever.ToString("f2") +
                                       "\n货币(产出):" + Now.moneypointever.ToString("f2") +
                                   "\n工作效率:" + (Now.workeffict * 100).ToString("f2") + "%"
                                                + "\n专业工作效率:" + (Now.proworkeffict * 100).ToString("f2") + "%\n");
                }
            }
            }
    }
}
