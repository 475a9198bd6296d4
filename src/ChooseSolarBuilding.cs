/*
 * Lets the player inspect, choose and place space buildings, either in orbit around the body held
 * in Mid or around the center of the current star system. The OutPutBD methods turn a dropdown
 * caption into a text list of a building's one-time and monthly resource changes. The
 * ChooseThisBuilding methods load the matching prefab into Building. The BuildHere methods then
 * price that same name from the building table, check the global stock, spawn and parent the
 * prefab, deduct the costs and record the building in the map data. A chooser must run before its
 * BuildHere counterpart, because BuildHere instantiates whatever Building already holds. ExistHuge
 * and the six cost fields are shared state that each build call writes and then reads, and the
 * cost fields keep their values between calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChooseSolarBuilding : MonoBehaviour {

    /// <summary>
    /// Prefab that the BuildHere methods instantiate; the ChooseThisBuilding methods set it, and it
    /// is null after a chooser saw no selection.
    /// </summary>
    public GameObject Building;
    /// <summary>
    /// Overwritten from a dropdown caption at the start of every public method, so it always
    /// reflects the latest caption rather than the last successful build.
    /// </summary>
    public string BuildingName;
    /// <summary>
    /// Its name is matched against planet and satellite names in the map data, and orbit buildings
    /// are placed on a ring of radius 10 around its position.
    /// </summary>
    public GameObject Mid;//生成随机轨道巨构，生成位置参考所在星球
    /// <summary>
    /// Must carry a Text component; OutPutBD writes the planet-building description into it.
    /// </summary>
    public GameObject OrbitBuildings;//全局巨构
    public GameObject OrbitBuildings_Solar;
    /// <summary>
    /// Must carry a Dropdown; OutPutBD reads its caption, whereas the build methods look their
    /// dropdown up by name instead.
    /// </summary>
    public GameObject BuildingListText;//下拉菜单中显示的巨构
    public GameObject BuildingListText_Solar;//恒星巨构
    public GameObject BuildingListPic_Solar;//巨构图片
    //下列为建造所需资源
    public float ironcost;
    public float energycost;
    public float bytecost;
    public float alloycost;
    public float admincost;
    public float moneycost;

    /// <summary>
    /// Written by ExistHugeBuilding or ExistHugeBuilding_solar and read right after in the same
    /// BuildHere call; it is true when the target already holds an entry flagged HugeBuilding.
    /// </summary>
    public bool ExistHuge;//行星是否包含巨构

    //显示建筑物2.0
    public void OutPutBD() {
        // The building table is fetched from the Control object on every call, so changes to that
        // table show up the next time the caption is described.
        List[] building_data = GameObject.Find("Control").GetComponent<BuildingInform>().building_data;
        // The description is keyed only by the caption text, so it must equal a table entry's name
        // exactly to produce any output.
        BuildingName = BuildingListText.GetComponent<Dropdown>().captionText.text;
        Text text = OrbitBuildings.GetComponent<Text>();
        // Cleared before the search, so a caption with no matching entry leaves no text from a
        // previous selection behind.
        text.text = null;
        for (int a = 0; a < building_data.Length; a++) {
            if (building_data[a].name == BuildingName) {
                // Plain assignment restarts the text at each match, so with duplicate names only
                // the last matching entry is shown.
                text.text = building_data[a].introuduce + "\n";
                // Each quantity adds at most one line: a negative value gets the consume label, a
                // positive value gets the gain label, and zero adds nothing. The number is printed
                // with its sign, so IronGet -200 yields 消耗-200矿物.
                if (building_data[a].IronGet < 0f) {
                    text.text += "消耗" + building_data[a].IronGet.ToString() + "矿物\n";
                }
                if (building_data[a].IronGet > 0f) {
                    text.text += "获得" + building_data[a].IronGet.ToString() + "矿物\n";
                }
                if (building_data[a].EnergyGet < 0f) {
                    text.text += "消耗" + building_data[a].EnergyGet.ToString() + "能源\n";
                }
                if (building_data[a].EnergyGet > 0f) {
                    text.text += "获得" + building_data[a].EnergyGet.ToString() + "能源\n";
                }
                if (building_data[a].PeopleGetMax < 0f) {
                    text.text += "消耗" + building_data[a].PeopleGetMax.ToString() + "人口上限\n";
                }
                if (building_data[a].PeopleGetMax > 0f) {
                    text.text += "获得" + building_data[a].PeopleGetMax.ToString() + "人口上限\n";
                }
                if (building_data[a].FakePeopleGetMax < 0f) {
                    text.text += "消耗" + building_data[a].FakePeopleGetMax.ToString() + "仿生人口上限\n";
                }
                if (building_data[a].FakePeopleGetMax > 0f) {
                    text.text += "获得" + building_data[a].FakePeopleGetMax.ToString() + "仿生人口上限\n";
                }
                //每月进出
                if (building_data[a].everyMonth.IronGetEver < 0f) {
                    text.text += "每月消耗" + building_data[a].everyMonth.IronGetEver.ToString() + "矿物\n";
                }
                if (building_data[a].everyMonth.IronGetEver > 0f) {
                    text.text += "每月获得" + building_data[a].everyMonth.IronGetEver.ToString() + "矿物\n";
                }
                if (building_data[a].everyMonth.EnergyGetEver < 0f) {
                    text.text += "每月消耗" + building_data[a].everyMonth.EnergyGetEver.ToString() + "能源\n";
                }
                if (building_data[a].everyMonth.EnergyGetEver > 0f) {
                    text.text += "每月获得" + building_data[a].everyMonth.EnergyGetEver.ToString() + "能源\n";
                }
                if (building_data[a].everyMonth.FoodGetEver < 0f) {
                    text.text += "每月消耗" + building_data[a].everyMonth.FoodGetEver.ToString() + "食物\n";
                }
                if (building_data[a].everyMonth.FoodGetEver > 0f) {
                    text.text += "每月获得" + building_data[a].everyMonth.FoodGetEver.ToString() + "食物\n";
                }
                if (building_data[a].everyMonth.FakePopGetEver < 0f) {
                    text.text += "每月消耗" + building_data[a].everyMonth.FakePopGetEver.ToString() + "仿生人口\n";
                }
                if (building_data[a].everyMonth.FakePopGetEver > 0f) {
                    text.text += "每月获得" + building_data[a].everyMonth.FakePopGetEver.ToString() + "仿生人口\n";
                }
                // The transfer fields use their own labels: a negative value is shown as shipped
                // out and a positive value as received.
                if (building_data[a].everyMonth.IronTranEver < 0f) {
                    text.text += "每月运输" + building_data[a].everyMonth.IronTranEver.ToString() + "矿物\n";
                }
                if (building_data[a].everyMonth.IronTranEver > 0f) {
                    text.text += "每月接收" + building_data[a].everyMonth.IronTranEver.ToString() + "矿物\n";
                }
                if (building_data[a].everyMonth.EnergyTranEver < 0f) {
                    text.text += "每月运输" + building_data[a].everyMonth.EnergyTranEver.ToString() + "能源\n";
                }
                if (building_data[a].everyMonth.EnergyTranEver > 0f) {
                    text.text += "每月接收" + building_data[a].everyMonth.EnergyTranEver.ToString() + "能源\n";
                }
                if (building_data[a].everyMonth.FoodTranEver < 0f) {
                    text.text += "每月运输" + building_data[a].everyMonth.FoodTranEver.ToString() + "食物\n";
                }
                if (building_data[a].everyMonth.FoodTranEver > 0f) {
                    text.text += "每月接收" + building_data[a].everyMonth.FoodTranEver.ToString() + "食物\n";
                }
                if (building_data[a].everyMonth.SciencePointGetEver < 0f) {
                    text.text += "每月消耗" + building_data[a].everyMonth.SciencePointGetEver.ToString() + "科研点\n";
                }
                if (building_data[a].everyMonth.SciencePointGetEver > 0f) {
                    text.text += "每月获得" + building_data[a].everyMonth.SciencePointGetEver.ToString() + "科研点\n";
                }
                if (building_data[a].everyMonth.BytePointGetEver < 0f) {
                    text.text += "每月消耗" + building_data[a].everyMonth.BytePointGetEver.ToString() + "比特\n";
                }
                if (building_data[a].everyMonth.BytePointGetEver > 0f) {
                    text.text += "每月获得" + building_data[a].everyMonth.BytePointGetEver.ToString() + "比特\n";
                }
                if (building_data[a].everyMonth.AlloyPointGetEver < 0f) {
                    text.text += "每月消耗" + building_data[a].everyMonth.AlloyPointGetEver.ToString() + "杂合金\n";
                }
                if (building_data[a].everyMonth.AlloyPointGetEver > 0f) {
                    text.text += "每月获得" + building_data[a].everyMonth.AlloyPointGetEver.ToString() + "杂合金\n";
                }
                if (building_data[a].everyMonth.AdminPointGetEver < 0f) {
                    text.text += "每月消耗" + building_data[a].everyMonth.AdminPointGetEver.ToString() + "行政能力\n";
                }
                if (building_data[a].everyMonth.AdminPointGetEver > 0f) {
                    text.text += "每月获得" + building_data[a].everyMonth.AdminPointGetEver.ToString() + "行政能力\n";
                }
                if (building_data[a].everyMonth.MoneyPointGetEver < 0f) {
                    text.text += "每月消耗" + building_data[a].everyMonth.MoneyPointGetEver.ToString() + "货币\n";
                }
                if (building_data[a].everyMonth.MoneyPointGetEver > 0f) {
                    text.text += "每月获得" + building_data[a].everyMonth.MoneyPointGetEver.ToString() + "货币\n";
                }
                // Workforce needs are only listed when they are positive; zero or negative needs
                // add no line.
                if (building_data[a].PopNeed > 0f) {
                    text.text += "需要" + building_data[a].PopNeed.ToString() + "工人\n";
                }
                if (building_data[a].ProPopNeed > 0f) {
                    text.text += "需要" + building_data[a].ProPopNeed.ToString() + "专家\n";
                }
            }
        }
    }

    public void ChooseThisBuilding() {
        // The caption is read from the object named BuildingsList, not from the BuildingListText
        // field.
        BuildingName = GameObject.Find ("BuildingsList").GetComponent<Dropdown>().captionText.text;
        // 未选中 is the placeholder caption; that caption, like a null caption, clears Building so no
        // stale prefab survives.
        if (BuildingName != null && BuildingName != "未选中") {
            // The prefab is expected under a Resources folder path built from the building name;
            // Resources.Load returns null when nothing exists there.
            Building = Resources.Load<GameObject>("太空建筑/" + BuildingName);
        
        } else {
            Debug.Log ("未选中");
            Building = null;
        }
    }

    public void BuildHere() { //行星轨道建筑
        // Places a building around Mid; it relies on Building already being loaded by
        // ChooseThisBuilding for the same caption.
        List[] building_data = GameObject.Find("Control").GetComponent<BuildingInform>().building_data;
        BuildingName = GameObject.Find("BuildingsList").GetComponent<Dropdown>().captionText.text;
        // Stays false when no table entry matches the name, which sends the build down the
        // ordinary orbit path.
        bool huge = false;
        // Must run before the huge branch below so that ExistHuge describes Mid and not a
        // previously checked body.
        ExistHugeBuilding();
        //确定花费铁的数量
        foreach (var building in building_data) {
            if (building.name == BuildingName) {
                // Example: IronGet -200 gives ironcost 200, so at least 200 iron is needed and 200
                // is deducted; a positive IronGet of 50 gives ironcost -50, which always passes
                // the check and raises the stock by 50.
                ironcost = -building.IronGet;
                energycost = -building.EnergyGet;
                bytecost = -building.ByteGet;
                alloycost = -building.AlloyGet;
                admincost = -building.AdminGet;
                moneycost = -building.MoneyGet;
                huge = building.Huge;
            }          
        }
        var global = GameObject.Find ("GlobalEco");
        // Iron and energy come from the eco entry selected by NowEcoSolarListIndex, while bytes,
        // alloy, admin and money come from one global point_data record.
        var eco=global.GetComponent<MapList>().all.data.eco_data[global.GetComponent<GlobalEco>().NowEcoSolarListIndex];//用于存放资源
        var allpoints = global.GetComponent<MapList>().all.data.point_data;//用于存放交易点   

        // All six stocks must cover their costs at once. For example, 300 iron against a cost of
        // 200 passes only if the other five checks also pass.
        if (eco.ironnum >= ironcost && eco.energynum >= energycost && allpoints.byte_point>=bytecost && allpoints.alloy_point>=alloycost && allpoints.admin_point>=admincost && allpoints.money_point>=moneycost) {
            if (huge == false) {//如果不是巨构，则生成在以中心的某个位置
                // A random angle in degrees is turned into radians, and the building is placed 10
                // units from Mid at Mid's height. For example, 90 degrees gives roughly (Mid.x,
                // Mid.z + 10).
                float angle = Random.Range(0f, 360f);
                float x = Mid.transform.position.x + 10f * Mathf.Cos(angle * 3.14f / 180);
                float z = Mid.transform.position.z + 10f * Mathf.Sin(angle * 3.14f / 180);
                GameObject build_clone = Instantiate(Building, new Vector3(x, Mid.transform.position.y, z), Quaternion.identity);
                // Parenting to Mid makes the building follow Mid's transform, and the added
                // Rotation component is given Mid as its mid.
                build_clone.transform.parent = Mid.transform;
                build_clone.AddComponent<Rotation>().mid = Mid;
                build_clone.name = BuildingName;
                // Resources are deducted only after the instantiate succeeded, and the same
                // amounts are deducted in the huge branch below.
                eco.ironnum = eco.ironnum - ironcost;//减少资源
                eco.energynum = eco.energynum - energycost;//减少资源

                allpoints.byte_point = allpoints.byte_point - bytecost;//减少交易点
                allpoints.alloy_point = allpoints.alloy_point - alloycost;//减少交易点
                allpoints.admin_point = allpoints.admin_point - admincost;//减少交易点
                allpoints.money_point = allpoints.money_point - moneycost;//减少交易点

                // The building is written into the map data first and only then registered by name
                // with IndefinBuildingList on the Control object.
                GetInBuildingInList(build_clone.name, huge);
                //添加相应收益，目前并没有给予额外加成                
                GameObject.Find("Control").GetComponent<IndefinBuildingList>().PutInData(BuildingName);
            } else {//如果是巨构，则生成在行星中心，且若多一个巨构则警告，并不生成任何巨构
                // At most one huge building per body: if ExistHuge is already set, nothing is
                // spawned or deducted and only a message is shown.
                if (ExistHuge == false) {
                    // A huge building sits exactly at Mid's center, is scaled to 1.1 and gets no
                    // Rotation component.
                    GameObject build_clone = Instantiate(Building, new Vector3(Mid.transform.position.x, Mid.transform.position.y, Mid.transform.position.z), Quaternion.identity);
                    build_clone.transform.parent = Mid.transform;
                    build_clone.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                    build_clone.name = BuildingName;

                    eco.ironnum = eco.ironnum - ironcost;//减少资源
                    eco.energynum = eco.energynum - energycost;//减少资源

                    allpoints.byte_point = allpoints.byte_point - bytecost;//减少交易点
                    allpoints.alloy_point = allpoints.alloy_point - alloycost;//减少交易点
                    allpoints.admin_point = allpoints.admin_point - admincost;//减少交易点
                    allpoints.money_point = allpoints.money_point - moneycost;//减少交易点

                    GetInBuildingInList(build_clone.name, huge);
                    //添加相应收益，目前并没有给予额外加成                    
                    GameObject.Find("Control").GetComponent<IndefinBuildingList>().PutInData(BuildingName);
                } else {
                    MessageBoxV2.AddMessage("该行星已经包含一个巨构了", 3);
                }           
            }
            // Runs whenever the stock check passed, including the case where a second huge
            // building was refused and nothing changed.
            GameObject.Find("GlobalEco").GetComponent<GlobalEco>().UpdateResource();
        } else {
            // A failed stock check spends nothing and spawns nothing.
            MessageBoxV2.AddMessage("建造失败-能源或矿物储量不足", 3);
        }
        // Runs on every path, whether the build succeeded, was refused or failed the stock check.
        GameObject.Find("Control").GetComponent<SolarBuilding>().EnterPlanetCycle();
    }

    /// <summary>
    /// Appends a record to every planet, and to every satellite, whose name equals Mid's name,
    /// inside each system whose name equals NowWhereAreAcutally.
    /// </summary>
    public void GetInBuildingInList(string buildingname,bool huge) {
        string nowwhere = GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally;
        var data = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data;
        foreach (var sun in data.sun_data) {
            if (sun.sun_name == nowwhere) {
                Debug.Log("星系为" + nowwhere);
                foreach (var planet in sun.planet_data) {
                    // Planets and satellites are checked independently, so a planet and a
                    // satellite that share Mid's name would each receive an entry.
                    if (planet.planet_name == Mid.name) {//应该是重复的，需要卫星组件
                        planet.building_data.Add(new MapList.Space_Building() { BuildingName=buildingname, HugeBuilding=huge});
                    }
                    // Satellites of every planet in the system are scanned, even after a planet
                    // has already matched.
                    foreach(var satellite in planet.satellite_data) {
                        if (satellite.satellite_name == Mid.name) {//应该是重复的，需要行星组件
                            satellite.building_data.Add(new MapList.Space_Building() { BuildingName=buildingname,HugeBuilding = huge });
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scans the same planet and satellite records that GetInBuildingInList writes, looking for an
    /// entry flagged HugeBuilding on the body named like Mid.
    /// </summary>
    public void ExistHugeBuilding() {
        // Reset first, so a true result from an earlier body cannot leak into this check.
        ExistHuge = false;
        string nowwhere = GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally;
        var data = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data;
        foreach (var sun in data.sun_data) {
            if (sun.sun_name == nowwhere) {
                Debug.Log("星系为" + nowwhere);
                foreach (var planet in sun.planet_data) {
                    if (planet.planet_name == Mid.name) {//应该是重复的，需要卫星组件
                        foreach (var building in planet.building_data) {
                            if (building.HugeBuilding == true) {
                                ExistHuge = true;
                                // The break only leaves the loop over this body's buildings; the
                                // outer loops keep going, but nothing in them sets the flag back
                                // to false.
                                break;
                            }
                        }
                    }
                    foreach (var satellite in planet.satellite_data) {
                        if (satellite.satellite_name == Mid.name) {//应该是重复的，需要行星组件
                            foreach (var building in satellite.building_data) {
                                if (building.HugeBuilding == true) {
                                    ExistHuge = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    //显示恒星建筑物
    public void OutPutBD_solar() {
        // Same layout and sign rules as OutPutBD, but it reads the star-building table and writes
        // into the solar text and dropdown fields.
        List_Solar[] building_data = GameObject.Find("Control").GetComponent<BuildingInformSolar>().building_data_Solar;
        BuildingName = BuildingListText_Solar.GetComponent<Dropdown>().captionText.text;
        Text text = OrbitBuildings_Solar.GetComponent<Text>();
        text.text = null;
        for (int a = 0; a < building_data.Length; a++) {
            if (building_data[a].name == BuildingName) {
                text.text = building_data[a].introuduce + "\n";
                if (building_data[a].IronGet < 0f)
                {
                    text.text += "消耗" + building_data[a].IronGet.ToString() + "矿物\n";
                }
                if (building_data[a].IronGet > 0f)
                {
                    text.text += "获得" + building_data[a].IronGet.ToString() + "矿物\n";
                }
                if (building_data[a].EnergyGet < 0f)
                {
                    text.text += "消耗" + building_data[a].EnergyGet.ToString() + "能源\n";
                }
                if (building_data[a].EnergyGet > 0f)
                {
                    text.text += "获得" + building_data[a].EnergyGet.ToString() + "能源\n";
                }
                // Unlike the planet listing, this one also reports the one-time ByteGet and
                // AlloyGet values, under the labels shown.
                if (building_data[a].ByteGet < 0f)
                {
                    text.text += "消耗" + building_data[a].ByteGet.ToString() + "行政\n";
                }
                if (building_data[a].ByteGet > 0f)
                {
                    text.text += "获得" + building_data[a].ByteGet.ToString() + "行政\n";
                }
                if (building_data[a].AlloyGet < 0f)
                {
                    text.text += "消耗" + building_data[a].AlloyGet.ToString() + "合金\n";
                }
                if (building_data[a].AlloyGet > 0f)
                {
                    text.text += "获得" + building_data[a].AlloyGet.ToString() + "合金\n";
                }
                if (building_data[a].PeopleGetMax < 0f)
                {
                    text.text += "消耗" + building_data[a].PeopleGetMax.ToString() + "人口上限\n";
                }
                if (building_data[a].PeopleGetMax > 0f)
                {
                    text.text += "获得" + building_data[a].PeopleGetMax.ToString() + "人口上限\n";
                }
                if (building_data[a].FakePeopleGetMax < 0f)
                {
                    text.text += "消耗" + building_data[a].FakePeopleGetMax.ToString() + "仿生人口上限\n";
                }
                if (building_data[a].FakePeopleGetMax > 0f)
                {
                    text.text += "获得" + building_data[a].FakePeopleGetMax.ToString() + "仿生人口上限\n";
                }
                //每月进出
                if (building_data[a].everyMonth.IronGetEver < 0f)
                {
                    text.text += "每月消耗" + building_data[a].everyMonth.IronGetEver.ToString() + "矿物\n";
                }
                if (building_data[a].everyMonth.IronGetEver > 0f)
                {
                    text.text += "每月获得" + building_data[a].everyMonth.IronGetEver.ToString() + "矿物\n";
                }
                if (building_data[a].everyMonth.EnergyGetEver < 0f)
                {
                    text.text += "每月消耗" + building_data[a].everyMonth.EnergyGetEver.ToString() + "能源\n";
                }
                if (building_data[a].everyMonth.EnergyGetEver > 0f)
                {
                    text.text += "每月获得" + building_data[a].everyMonth.EnergyGetEver.ToString() + "能源\n";
                }
                if (building_data[a].everyMonth.FoodGetEver < 0f)
                {
                    text.text += "每月消耗" + building_data[a].everyMonth.FoodGetEver.ToString() + "食物\n";
                }
                if (building_data[a].everyMonth.FoodGetEver > 0f)
                {
                    text.text += "每月获得" + building_data[a].everyMonth.FoodGetEver.ToString() + "食物\n";
                }
                if (building_data[a].everyMonth.FakePopGetEver < 0f)
                {
                    text.text += "每月消耗" + building_data[a].everyMonth.FakePopGetEver.ToString() + "仿生人口\n";
                }
                if (building_data[a].everyMonth.FakePopGetEver > 0f)
                {
                    text.text += "每月获得" + building_data[a].everyMonth.FakePopGetEver.ToString() + "仿生人口\n";
                }
                if (building_data[a].everyMonth.IronTranEver < 0f)
                {
                    text.text += "每月运输" + building_data[a].everyMonth.IronTranEver.ToString() + "矿物\n";
                }
                if (building_data[a].everyMonth.IronTranEver > 0f)
                {
                    text.text += "每月接收" + building_data[a].everyMonth.IronTranEver.ToString() + "矿物\n";
                }
                if (building_data[a].everyMonth.EnergyTranEver < 0f)
                {
                    text.text += "每月运输" + building_data[a].everyMonth.EnergyTranEver.ToString() + "能源\n";
                }
                if (building_data[a].everyMonth.EnergyTranEver > 0f)
                {
                    text.text += "每月接收" + building_data[a].everyMonth.EnergyTranEver.ToString() + "能源\n";
                }
                if (building_data[a].everyMonth.FoodTranEver < 0f)
                {
                    text.text += "每月运输" + building_data[a].everyMonth.FoodTranEver.ToString() + "食物\n";
                }
                if (building_data[a].everyMonth.FoodTranEver > 0f)
                {
                    text.text += "每月接收" + building_data[a].everyMonth.FoodTranEver.ToString() + "食物\n";
                }
                if (building_data[a].everyMonth.SciencePointGetEver < 0f)
                {
                    text.text += "每月消耗" + building_data[a].everyMonth.SciencePointGetEver.ToString() + "科研点\n";
                }
                if (building_data[a].everyMonth.SciencePointGetEver > 0f)
                {
                    text.text += "每月获得" + building_data[a].everyMonth.SciencePointGetEver.ToString() + "科研点\n";
                }
                if (building_data[a].everyMonth.BytePointGetEver < 0f)
                {
                    text.text += "每月消耗" + building_data[a].everyMonth.BytePointGetEver.ToString() + "比特\n";
                }
                if (building_data[a].everyMonth.BytePointGetEver > 0f)
                {
                    text.text += "每月获得" + building_data[a].everyMonth.BytePointGetEver.ToString() + "比特\n";
                }
                if (building_data[a].everyMonth.AlloyPointGetEver < 0f)
                {
                    text.text += "每月消耗" + building_data[a].everyMonth.AlloyPointGetEver.ToString() + "杂合金\n";
                }
                if (building_data[a].everyMonth.AlloyPointGetEver > 0f)
                {
                    text.text += "每月获得" + building_data[a].everyMonth.AlloyPointGetEver.ToString() + "杂合金\n";
                }
                if (building_data[a].everyMonth.AdminPointGetEver < 0f)
                {
                    text.text += "每月消耗" + building_data[a].everyMonth.AdminPointGetEver.ToString() + "行政能力\n";
                }
                if (building_data[a].everyMonth.AdminPointGetEver > 0f)
                {
                    text.text += "每月获得" + building_data[a].everyMonth.AdminPointGetEver.ToString() + "行政能力\n";
                }
                if (building_data[a].everyMonth.MoneyPointGetEver < 0f)
                {
                    text.text += "每月消耗" + building_data[a].everyMonth.MoneyPointGetEver.ToString() + "货币\n";
                }
                if (building_data[a].everyMonth.MoneyPointGetEver > 0f)
                {
                    text.text += "每月获得" + building_data[a].everyMonth.MoneyPointGetEver.ToString() + "货币\n";
                }
                if (building_data[a].PopNeed > 0f)
                {
                    text.text += "需要" + building_data[a].PopNeed.ToString() + "工人\n";
                }
                if (building_data[a].ProPopNeed > 0f)
                {
                    text.text += "需要" + building_data[a].ProPopNeed.ToString() + "专家\n";
                }
            }
        }
    }

    public void ChooseThisBuilding_solar() {
        // Reads the dropdown named SolarBuildingsList; apart from that it behaves like
        // ChooseThisBuilding, including the placeholder check.
        BuildingName = GameObject.Find("SolarBuildingsList").GetComponent<Dropdown>().captionText.text;
        if (BuildingName != null && BuildingName != "未选中") {
            Building = Resources.Load<GameObject>("太空建筑/" + BuildingName);

        } else {
            Debug.Log("未选中");
            Building = null;
        }
    }

    public void BuildHere_solar() {
        List_Solar[] building_data = GameObject.Find("Control").GetComponent<BuildingInformSolar>().building_data_Solar;
        BuildingName = GameObject.Find("SolarBuildingsList").GetComponent<Dropdown>().captionText.text;
        // Unlike BuildHere, the placeholder caption is rejected with a message before any pricing
        // or spawning happens.
        if (BuildingName != "未选中") {
            bool huge = false;
            // Refreshes ExistHuge for the current star system before the huge branch reads it.
            ExistHugeBuilding_solar();

            //确定花费铁的数量           
            foreach (var building in building_data)
            {
                if (building.name == BuildingName)
                {
                    ironcost = -building.IronGet;
                    energycost = -building.EnergyGet;
                    bytecost = -building.ByteGet;
                    alloycost = -building.AlloyGet;
                    admincost = -building.AdminGet;
                    moneycost = -building.MoneyGet;
                    huge = building.Huge;
                }
            }
            // The center is the scene object whose name equals the current system name, so that
            // object must exist under exactly that name.
            var mid = GameObject.Find(GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally);//获取中心，以此为基准进行建造
            var global = GameObject.Find("GlobalEco");
            var eco = global.GetComponent<MapList>().all.data.eco_data[global.GetComponent<GlobalEco>().NowEcoSolarListIndex];//用于存放资源
            var allpoints = global.GetComponent<MapList>().all.data.point_data;//用于存放交易点   
            
            if (eco.ironnum >= ironcost && eco.energynum >= energycost && allpoints.byte_point>=bytecost && allpoints.alloy_point>=alloycost && allpoints.admin_point>=admincost && allpoints.money_point>=moneycost) {
                if (huge == false) {//如果不是巨构，则生成在以中心的某个位置
                    float angle = Random.Range(0f, 360f);
                    // Ordinary star buildings go on a ring of radius 40 around the center. For
                    // example, an angle of 0 degrees gives (mid.x + 40, mid.z).
                    float x = mid.transform.position.x + 40f * Mathf.Cos(angle * 3.14f / 180);
                    float z = mid.transform.position.z + 40f * Mathf.Sin(angle * 3.14f / 180);
                    GameObject build_clone = Instantiate(Building, new Vector3(x, mid.transform.position.y, z), Quaternion.identity);
                    build_clone.transform.parent = mid.transform;
                    // Ordinary and huge star buildings are both scaled to 1.5.
                    build_clone.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    build_clone.AddComponent<Rotation>().mid = mid;
                    build_clone.name = BuildingName;
                    eco.ironnum = eco.ironnum - ironcost;//减少资源
                    eco.energynum = eco.energynum - energycost;//减少资源

                    allpoints.byte_point = allpoints.byte_point - bytecost;//减少交易点
                    allpoints.alloy_point = allpoints.alloy_point - alloycost;//减少交易点
                    allpoints.admin_point = allpoints.admin_point - admincost;//减少交易点
                    allpoints.money_point = allpoints.money_point - moneycost;//减少交易点

                    GetInBuildingInList_solar(build_clone.name, huge);
                    //添加相应收益，目前并没有给予额外加成               
                    GameObject.Find("Control").GetComponent<IndefinBuildingList>().PutInData_Solar(BuildingName);
                }
                else {//如果是巨构，则生成在恒星中心，且若多一个巨构则警告，并不生成任何巨构
                    // One huge building per system, checked against the system's own building
                    // list.
                    if (ExistHuge == false) {
                        GameObject build_clone = Instantiate(Building, new Vector3(mid.transform.position.x, mid.transform.position.y,
                            mid.transform.position.z), Quaternion.identity);
                        build_clone.transform.parent = mid.transform;
                        build_clone.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        build_clone.name = BuildingName;

                        eco.ironnum = eco.ironnum - ironcost;//减少资源
                        eco.energynum = eco.energynum - energycost;//减少资源

                        allpoints.byte_point = allpoints.byte_point - bytecost;//减少交易点
                        allpoints.alloy_point = allpoints.alloy_point - alloycost;//减少交易点
                        allpoints.admin_point = allpoints.admin_point - admincost;//减少交易点
                        allpoints.money_point = allpoints.money_point - moneycost;//减少交易点

                        GetInBuildingInList_solar(build_clone.name, huge);
                        //添加相应收益，目前并没有给予额外加成                        
                        GameObject.Find("Control").GetComponent<IndefinBuildingList>().PutInData_Solar(BuildingName);
                    }
                    else {
                        MessageBoxV2.AddMessage("该恒星已经包含一个巨构了", 3);
                    }
                }
            // Runs whenever the stock check passed, even when a second huge building was refused.
            global.GetComponent<GlobalEco>().UpdateResource();
            }
            else {
                MessageBoxV2.AddMessage("建造失败-资源储量不足", 3);
            }
        } else {
            MessageBoxV2.AddMessage("未选中", 3);
        }
    }

    /// <summary>
    /// Appends the record to the building list of every system whose name equals
    /// NowWhereAreAcutally.
    /// </summary>
    public void GetInBuildingInList_solar(string buildingname, bool huge) {
        string nowwhere = GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally;
        var data = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data;
        foreach (var sun in data.sun_data) {
            if (sun.sun_name == nowwhere) {
                Debug.Log("星系为" + nowwhere);                  
                    sun.building_data.Add(new MapList.Space_Building() { BuildingName = buildingname, HugeBuilding = huge });              
            }
        }
    }

    //判断该恒星是否已经包含巨构
    public void ExistHugeBuilding_solar() {
        // Reset before the scan so the result only reflects the current system.
        ExistHuge = false;
        string nowwhere = GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally;
        var data = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data;
        foreach (var sun in data.sun_data) {
            if (sun.sun_name == nowwhere) {
                Debug.Log("星系为" + nowwhere);
                // The break leaves only this system's building loop; the flag is never cleared
                // afterwards in this call.
                foreach (var building in sun.building_data) {
                    if (building.HugeBuilding == true) {
                        ExistHuge = true;
                        break;
                    }
                }
            }
        }
    }

}
