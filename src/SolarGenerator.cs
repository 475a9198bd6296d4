/*
 * Switches between the galaxy view and a single star system's view, and builds that system's
 * objects from the save data in GlobalEco's MapList. ToSolar activates the system view, saves, and
 * calls CreateSolar to instantiate the star, planets, moons and their buildings under mid. It then
 * records the system name in GlobalEco, makes sure an Eco entry exists for the system, stores that
 * entry's index and saves again. ToGalaxy saves, destroys everything under mid and sets the
 * location back to "宇宙". Building names are handed to the Control object's IndefinBuildingList as
 * they are created, and ToSolar calls CallAwake on it before anything is built.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using static MapList;
using UnityEngine.SceneManagement;

[Serializable]
public class SolarGenerator : MonoBehaviour
{
    public GameObject Galaxy;
    public GameObject Solar;
    public GameObject mid;
    public string SolarName;


    /// <summary>
    /// LoadSceneAsync finishes on a later frame, so GlobalSystem is destroyed while the current
    /// scene is still loaded.
    /// </summary>
    public void ToMain(){

        //保存存档
         GameObject save=GameObject.Find("SaveAndLoad");
         save.GetComponent<SaveAndLoad>().CallSave("宇宙");
        SceneManager.LoadSceneAsync("开始菜单");
        DestroyImmediate(GameObject.Find("GlobalSystem"));
    }
    public void Save(string index){
        GameObject save=GameObject.Find("SaveAndLoad");
        // SetIndex runs before CallSave so that the save call uses the index passed in.
        save.GetComponent<SaveAndLoad>().SetIndex(index);
        save.GetComponent<SaveAndLoad>().CallSave("宇宙");
    }
    public void ToGalaxy(){
        Galaxy.SetActive(true);
        Solar.SetActive(false);
        //保存存档
         GameObject save=GameObject.Find("SaveAndLoad");
         save.GetComponent<SaveAndLoad>().CallSave("宇宙");
        // Destroy only takes effect at frame end, so the children being looped over stay in place
        // for the whole loop.
        foreach(Transform t in mid.transform){
            Destroy(t.gameObject);
        }
        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally="宇宙";

         

    }

    public void ToSolar(){
        // CallAwake must come before CreateSolar, which feeds building names to the same component
        // through PutInData and PutInData_Solar.
        GameObject.Find("Control").GetComponent<IndefinBuildingList>().CallAwake();
        Galaxy.SetActive(false);
        Solar.SetActive(true);
        GameObject globaleco=GameObject.Find("GlobalEco");
        //保存存档
         GameObject save=GameObject.Find("SaveAndLoad");
         // The first save happens under the system's name, before the system is built.
         save.GetComponent<SaveAndLoad>().CallSave(
            SolarName
        );

        CreateSolar(
            SolarName
        );

        // SolarBuilding.EnterPlanetCycle reads this name to find the current system in the save
        // data.
        globaleco.GetComponent<GlobalEco>().NowWhereAreAcutally=SolarName;
        //星球创建资源环境说明该星系已经创建过了，此时应当将其设置为
        globaleco. GetComponent<GlobalEco>().SolarResources = GameObject.Find("SolarResources");//激活资源合词
       bool exists=false;
        List<Eco> list=globaleco.GetComponent<MapList>().all.data.eco_data;

        // Eco entries are keyed by system name stored in planetname. An entry is added only when
        // none matches, so repeated visits do not create duplicates.
        foreach(Eco e in list){
            if(e.planetname==SolarName){
                exists=true;
                Debug.Log("已存在这个星系Eco");
                break;
            }
        }
        if(!exists){
            globaleco.GetComponent<MapList>().all.data.eco_data.Add(
            new Eco()
            {
                planetname=SolarName
            }
        );
                    Debug.Log("不存在这个星系Eco，正在创建...");

        }

        // list is the same List object as eco_data, so an entry added just above is found here.
        // For example, a new entry appended after three existing ones gets index 3.
        for(int i=0;i<=list.Count;i++){
            if(list[i].planetname==SolarName){
                globaleco.GetComponent<GlobalEco>().NowEcoSolarListIndex=i;
                Debug.Log("星系Eco序号"+globaleco.GetComponent<GlobalEco>().NowEcoSolarListIndex);
                break;
            }
        }

        //创建了太空建筑列表之后完全可以保存一遍了，可以跳转到对应星系存档中

        GameObject.Find("SaveAndLoad").GetComponent<SaveAndLoad>().CallSave(
            SolarName
        );
        // GetSolarIndex runs last, after the Eco entry and its index exist and the second save is
        // done.
        GameObject.Find("Control").GetComponent<IndefinBuildingList>().GetSolarIndex();

    }

    /// <summary>
    /// Instantiates the named system under mid. The star comes first, then each planet planet_d
    /// units along +x from the star, then each moon satellite_d units from its planet. Each body is
    /// scaled by its radius value, and every planet and moon gets a Rotation. Only the first system
    /// with a matching name is built.
    /// </summary>
    public void CreateSolar(string solarname){
        //创造恒星和行星

       GameObject control=GameObject.Find("Control");

        foreach(Sun_List s in  GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.sun_data){

            if(s.sun_name==solarname){
                //判断恒星-->

                string mysunname=s.sun_name;
                // A prefab named after the star itself takes priority over one named after its
                // sun_class.
                GameObject sun1=(GameObject)Resources.Load("星球/恒星/"+s.sun_class);
                    if(Resources.Load("星球/恒星/"+mysunname)){
                        sun1=(GameObject)Resources.Load("星球/恒星/"+mysunname);
                    }
                    GameObject sun= Instantiate(sun1,new Vector3 (mid.transform.position.x,mid.transform.position.y,mid.transform.position.z),Quaternion.identity,mid.transform); 
                    sun.name=mysunname;
                    // All three axes take sun_r, so sun_r multiplies the prefab's own size.
                    sun.transform.localScale=new Vector3 (s.sun_r,s.sun_r,s.sun_r); 

                foreach(Space_Building sb in s.building_data){

                    // Huge buildings sit at the star's centre as children. The others start on a
                    // random ring of radius 40 and orbit the star through Rotation.
                    if(sb.HugeBuilding==true){

                        GameObject go=GameObject.Instantiate((GameObject)Resources.Load("太空建筑/"+sb.BuildingName),new Vector3 (sun.transform.position.x,sun.transform.position.y,sun.transform.position.z),Quaternion.identity);
                        go.transform.parent=sun.transform;
                        go.transform.localScale=new Vector3 (1.5f,1.5f,1.5f);
                        control.GetComponent<IndefinBuildingList>().PutInData_Solar(sb.BuildingName);
                    }else{
                        // Entries named "未选中" create no object and are not passed to
                        // PutInData_Solar.
                        if(sb.BuildingName!="未选中"){
                        GameObject g=(GameObject)Resources.Load("太空建筑/"+sb.BuildingName);
                        GameObject go;
                        float r=UnityEngine.Random.Range(0f,360f);
                        float x=sun.transform.position.x+40*Mathf.Cos(r*3.14f/180);
                        float z=sun.transform.position.z+40f*Mathf.Sin(r*3.14f/180);
                        go=Instantiate(g,new Vector3 (x,sun.transform.position.y,z),Quaternion.identity);
                        go.transform.parent=sun.transform;
                        go.transform.localScale=new Vector3 (1.5f,1.5f,1.5f);
                        go.AddComponent<Rotation>().mid=sun;
                        control.GetComponent<IndefinBuildingList>().PutInData_Solar(sb.BuildingName);

                        }
                   }
                }

                foreach(Planet_List p in s.planet_data){

                    string myplanetname=p.planet_name;
                    string myplanettype=p.planet_class;

                    // The planet prefab is looked up in three steps: one named after the planet,
                    // then one named after its class, then "通用行星".
                    GameObject planet1=(GameObject)Resources.Load("星球/行星/通用行星");
                    if (Resources.Load("星球/行星/" + myplanetname))
                    {
                        planet1=(GameObject)Resources.Load("星球/行星/" + myplanetname);
                    }
                    else if (Resources.Load("星球/行星/" + myplanettype))
                    {
                        planet1=(GameObject)Resources.Load("星球/行星/" + myplanettype);
                        

                    }

                    // The position is given in world space. Because the planet is a child of the
                    // star, its world size is planet_r multiplied by the star's sun_r.
                    GameObject planet= Instantiate(planet1,new Vector3 (sun.transform.position.x+p.planet_d,sun.transform.position.y,sun.transform.position.z),Quaternion.identity,sun.transform); 

                    planet.name=myplanetname;
                    planet.transform.localScale=new Vector3 (p.planet_r,p.planet_r,p.planet_r); 
                    // The planet orbits the star's position at planet_speed degrees per second.
                    planet.AddComponent<Rotation>().speed=p.planet_speed;
                    planet.GetComponent<Rotation>().mid=sun;

                    planet.AddComponent<SphereCollider>();

                    planet.AddComponent<SelectPlanet>();
                    //行星加载合词
                    foreach(Space_Building sb in p.building_data){
                        if(sb.HugeBuilding==true){

                        GameObject go=GameObject.Instantiate((GameObject)Resources.Load("太空建筑/"+sb.BuildingName),new Vector3 (planet.transform.position.x,planet.transform.position.y,planet.transform.position.z),Quaternion.identity);
                        go.transform.parent=planet.transform;
                        go.transform.localScale=new Vector3 (1.5f,1.5f,1.5f);
                        }
                        // Unlike the star's buildings, every planet building name reaches
                        // PutInData, whether huge or not and with no "未选中" check.
                        control.GetComponent<IndefinBuildingList>().PutInData(sb.BuildingName);

                        }

                    //卫星
                    foreach(Satellite_List s2 in p.satellite_data){

                        string mysatellitename=s2.satellite_name;
                        string mysatellitetype=s2.satellite_class;
                        // Moons use the same lookup order as planets, with "通用卫星" as the last
                        // fallback.
                        GameObject satellite1=(GameObject)Resources.Load("星球/行星/通用卫星");

                        if (Resources.Load("星球/行星/" + mysatellitename))
                        {
                            satellite1=(GameObject)Resources.Load("星球/行星/" + mysatellitename);
                        }
                        else if (Resources.Load("星球/行星/" + mysatellitetype))
                        {
                            satellite1=(GameObject)Resources.Load("星球/行星/" + mysatellitetype);
                            
                        }
                        // The moon is parented to the planet, so it is carried along the planet's
                        // orbit while Rotation also turns it around the planet.
                        GameObject satellite= Instantiate(satellite1,new Vector3 (planet.transform.position.x+s2.satellite_d,planet.transform.position.y,planet.transform.position.z),Quaternion.identity,planet.transform); 
                        satellite.name=mysatellitename;
                        satellite.transform.localScale=new Vector3 (s2.satellite_r,s2.satellite_r,s2.satellite_r);
                        satellite.AddComponent<Rotation>().speed=s2.satellite_speed;
                        satellite.GetComponent<Rotation>().mid=planet;

                        satellite.AddComponent<SphereCollider>();
                        satellite.AddComponent<SelectPlanet>();
                        //行星加载合词
                        foreach(Space_Building sb in s2.building_data){
                            if(sb.HugeBuilding==true){
                            GameObject go=GameObject.Instantiate((GameObject)Resources.Load("太空建筑/"+sb.BuildingName),new Vector3 (satellite.transform.position.x,satellite.transform.position.y,satellite.transform.position.z),Quaternion.identity);
                            go.transform.parent=satellite.transform;
                            go.transform.localScale=new Vector3 (1.5f,1.5f,1.5f);
                            }
                            control.GetComponent<IndefinBuildingList>().PutInData(sb.BuildingName);

                        }
                    }
                }
                // Stops after the first system whose name matches.
                break;
            }
        }
        
    }


}
