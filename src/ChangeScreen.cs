/*
 * Moves between scenes and rebinds per-scene state afterwards. Each entry point starts an async
 * load, writes the target location into GlobalEco and subscribes CallBack to sceneLoaded.
 * GototheScreen saves first. The async load only finishes on a later frame, so these writes land
 * before CallBack runs. CallBack re-finds scene objects, looks up the current planet's indexes in
 * MapList by name, builds the surface map when a match exists, then unsubscribes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class ChangeScreen : MonoBehaviour
{
    /// <summary>
    /// Where is both the scene to load and the key passed to the save call. Where_Actually is the
    /// planet name CallBack matches against.
    /// </summary>
    public string Where;
    public string Where_Actually;
    public void StartGame()
    {
        SceneManager.LoadSceneAsync("太空");
        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAre = "太空";
        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally = "宇宙";
        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().Started();
        SceneManager.sceneLoaded += CallBack;
    }
    public void FirstStartGame()
    {
        SceneManager.LoadSceneAsync("星球地表");
        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAre = "星球地表";
        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally = "地球地表";
        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().Started();
        SceneManager.sceneLoaded += CallBack;
    }
    public void GototheScreen()
    {
        //存储
        GameObject.Find("SaveAndLoad").GetComponent<SaveAndLoad>().CallSave(Where);//Where是准备去往的位置
        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAre = Where;//本次读取后是哪里
        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally = Where_Actually;
        //这个不是当前就绪的场景，无法读取全局参数
        GototheScreenEnd();
    }
    public void GototheScreenEnd()
    {
        //读取
        SceneManager.LoadSceneAsync(Where);
        Debug.Log("切换场景");
        // Subscribing after starting the load still works, since sceneLoaded fires on a later
        // frame.
        SceneManager.sceneLoaded += CallBack;
    }
    /// <summary>
    /// This runs for any scene loaded while it is subscribed, and detaches itself at the end.
    /// </summary>
    public void CallBack(Scene scene, LoadSceneMode sceneType)
    {
        GameObject global = GameObject.Find("GlobalEco");
        GlobalEco globalEco = global.GetComponent<GlobalEco>();
        Debug.Log(scene.name + "加载完成!");

        if (scene.name == "星球地表")
        {
            globalEco.Control = GameObject.Find("Control");
            globalEco.PlanetResources = GameObject.Find("PlanetResources");
            globalEco.SimplePlanetResources = GameObject.Find("SimplePlanetResources");
            globalEco.TimeLine = GameObject.Find("TimeLine");//DontDestroyOnLoad切换场景的时候物体可能会丢失
            List<MapList.Planet> planetlist = global.GetComponent<MapList>().all.data.planet_data;
            List<MapList.Eco> Ecolist = global.GetComponent<MapList>().all.data.eco_data;

            // 999 marks "not found". Resetting it here stops an index from the previous scene
            // surviving a failed lookup.
            globalEco.NowMapListIndex = 999;
            globalEco.NowMapSolarListIndex = 999;
            globalEco.NowEcoListIndex = 999;
            globalEco.NowEcoSolarListIndex = 999;
            if (planetlist.Count != 0)
            {
                if (planetlist != null)
                {
                    for (int i = 0; i < planetlist.Count; i++)
                    {
                        // The first planet whose name equals the actual location wins.
                        if (planetlist[i].planetname == globalEco.NowWhereAreAcutally)
                        {
                            globalEco.NowMapListIndex = i;
                            break;
                        }
                    }
                    for (int i = 0; i < Ecolist.Count; i++)
                    {
                        if (Ecolist[i].planetname == globalEco.NowWhereAreAcutally)
                        {
                            globalEco.NowEcoListIndex = i;
                            break;
                        }
                    }
                    for (int i = 0; i < Ecolist.Count; i++)
                    {
                        // The solar-level eco index is found through the static
                        // CreateMap.SolarName, not through the current location.
                        if (Ecolist[i].planetname == CreateMap.SolarName)
                        {
                            globalEco.NowEcoSolarListIndex = i;
                            break;
                        }
                    }
                }
                Debug.Log("当前位置为：" + globalEco.NowWhereAreAcutally);
                Debug.Log("Map序号：" + globalEco.NowMapListIndex);
                Debug.Log("Eco序号：" + globalEco.NowEcoListIndex);
                Debug.Log("星系Eco序号：" + globalEco.NowEcoSolarListIndex);
                // GetIndex is called even when no planet matched.
                GameObject.Find("Control").GetComponent<IndefinBuildingList>().GetIndex();
                // For example, an actual location missing from planet_data leaves 999 here, so the
                // map is not built and nothing is hidden.
                if (globalEco.NowMapListIndex == 999)
                {
                    Debug.Log("没有找到符合要求的Map序号");
                }
                else
                {
                    GameObject.Find("MapGenerator").GetComponent<CreateMap>().CreateMapByList();
                    GameObject.Find("Control").GetComponent<Hidden>().isHiddenFirst();
                }
            }
        }
        // The space scene only rebinds its three objects and does no index lookup.
        if (scene.name == "太空")
        {
            globalEco.Control = GameObject.Find("Control");
            globalEco.PointResources = GameObject.Find("PointResources");
            globalEco.TimeLine = GameObject.Find("TimeLine");
        }
        // Detaching here keeps later loads from running this again unless a new transition
        // subscribes.
        SceneManager.sceneLoaded -= CallBack;

    }

}
