/*
 * Unlocks buildings from saved research progress and lists the unlocked ones in a dropdown, and
 * holds the per-building data records and their monthly yields. In Awake on the object named
 * Control, each entry of building_data_Solar is matched by name against the research entries in
 * MapList's science data. A saved entry decides the building's Unlock flag. When no saved entry
 * exists, a new one is added, seeded from FirstUnlock, so later loads find it. Unlocked names are
 * appended as options in the BuildingsList dropdown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BuildingInformSolar : MonoBehaviour
{
    public List_Solar[] building_data_Solar = new List_Solar[1];
    public GameObject BuildingsList;
    private void Awake()
    {
        UnlockFromScience(this, building_data_Solar, BuildingsList);
    }
    // BuildingInform 的 building_data（List 派生自 List_Solar）也走这一段
    public static void UnlockFromScience(Component self, List_Solar[] building_data_Solar, GameObject BuildingsList)
    {
        // Other objects that carry this component keep their data but skip the unlock pass and the
        // dropdown.
        if (self.gameObject.name == "Control")
        {
            MapList.Science science = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.science_data;
            // This is the dropdown's own options list, so the Add calls below append straight to
            // it.
            List<Dropdown.OptionData> options = BuildingsList.GetComponent<Dropdown>().options;
            foreach(List_Solar building in building_data_Solar)
            {
                bool Has = false;
                // Only the first science entry with a matching name counts, because of the break.
                // Later entries with the same name are ignored.
                foreach(MapList.BuildingScience buildingScience in science.buildingsciences)
                {
                    if (buildingScience.BuildingName == building.name)
                    {
                        {
                            building.Unlock = buildingScience.Unlock;
                            if (buildingScience.Unlock == true)
                            {
                                options.Add(new Dropdown.OptionData() { text = building.name });
                            }
                        }//恢复上次Unlock
                        Has = true;
                        break;
                    }
                }
                if (!Has)
                {
                    // Adding the entry here saves the starting state, so FirstUnlock only matters
                    // on the first load that sees this building.
                    science.buildingsciences.Add(new MapList.BuildingScience { BuildingName = building.name, Unlock = building.FirstUnlock });
                    if (building.FirstUnlock == true)
                        options.Add(new Dropdown.OptionData() { text = building.name });
                }
            }
        }
    }
}
[System.Serializable]
public class List_Solar
{
    public string name = "";
    public string introuduce = "";//简介
    public bool Huge = false;
    public float IronGet = 0;
    public float EnergyGet = 0;
    public float ByteGet = 0;
    public float AlloyGet = 0;
    public float AdminGet = 0;
    public float MoneyGet = 0;
    public float PeopleGetMax = 0;
    public float FakePeopleGetMax = 0;
    /// <summary>
    /// Read only when no research entry for this name exists yet.
    /// </summary>
    public bool FirstUnlock = false;
    public bool Unlock = false;
    public float PopNeed = 0;//最大人口需求
    public float ProPopNeed = 0;//多少工作人口需求
    public float WaterNeedRate = 0;
    public float OxygenNeedRate = 0;
    public float SoilNeedRate = 0;
    public float WindNeedRate = 0;
    public float SunNeedRate = 0;
    public float MineNeedRate = 0;
    public EveryMonth_Solar everyMonth;
}//数据库
[System.Serializable]
public class EveryMonth_Solar
{
    public float IronGetEver = 0;
    public float IronTranEver = 0;
    public float EnergyGetEver = 0;
    public float EnergyTranEver = 0;
    public float FoodGetEver = 0;
    public float FoodTranEver = 0;
    public float FakePopGetEver = 0;
    public float SciencePointGetEver = 0;
    public float BytePointGetEver = 0;//字节
    public float AlloyPointGetEver = 0;//合金
    public float AdminPointGetEver = 0;//治理点数
    public float MoneyPointGetEver = 0;//金钱点数
}
