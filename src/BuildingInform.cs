/*
 * The catalogue of planet-surface and orbital buildings. Each List record is the same record as
 * List_Solar (name, introduction, huge flag, build costs, need rates, monthly yields), so List only
 * derives from it. In Awake on the object named Control, building_data goes through the same
 * unlock pass as BuildingInformSolar: a saved research entry decides each building's Unlock flag,
 * a missing entry is added seeded from FirstUnlock, and unlocked names are appended to the
 * BuildingsList dropdown. Other objects that carry it, such as BackControl in 太空, only hold data.
 */
using UnityEngine;

[System.Serializable]
public class BuildingInform : MonoBehaviour
{
    public List[] building_data = new List[1];
    public GameObject BuildingsList;
    private void Awake()
    {
        BuildingInformSolar.UnlockFromScience(this, building_data, BuildingsList);
    }
}
[System.Serializable]
public class List : List_Solar
{
}//地表与轨道建筑数据库，字段与 List_Solar 相同
