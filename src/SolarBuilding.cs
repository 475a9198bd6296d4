/*
 * Rebuilds the orbital buildings around the currently selected body, Mid, from the save data held
 * by the GlobalEco object's MapList. EnterPlanetCycle first destroys every object tagged
 * SolarBuildings. It then finds the current star system by the name in
 * GlobalEco.NowWhereAreAcutally and places non-huge buildings on a ring of radius 10 around Mid.
 * The name of each placed building is appended to a Text. ExitPlanetCycle only removes the tagged
 * objects, so clearing reaches spawned buildings only if their prefabs carry that tag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static MapList;

public class SolarBuilding : MonoBehaviour
{
    public GameObject desk;
    public GameObject Mid;
    public GameObject OrbitBuildingsList;

    public void CreateSolarEco(){

    }
    public void EnterPlanetCycle(){
        // With no selected body, nothing is cleared or built.
        if(Mid!=null){
            //找到GLobalEco的NowWhereAreAcutally
            List<Sun_List> all=GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.sun_data;
            string solarname=GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally;
            Text t=OrbitBuildingsList.GetComponent<Text>();
            // Clears the list text. Names are appended below, each followed by ">", so two
            // buildings A and B give "A>B>".
            t.text=null;
            GameObject[] buildings=GameObject.FindGameObjectsWithTag("SolarBuildings");
            foreach(GameObject go in buildings){
                // DestroyImmediate removes the old buildings within this call rather than at frame
                // end, so old and new buildings never exist together.
                DestroyImmediate(go);
            }
            foreach (Sun_List s1 in all){
                if(s1.sun_name==solarname){
                    Debug.Log("星系为"+solarname);
                    foreach(Planet_List p1 in s1.planet_data){
                        if(p1.planet_name==Mid.name){
                            foreach(Space_Building sb in p1.building_data){
                                if(sb.HugeBuilding==false){
                                    GameObject g=(GameObject)Resources.Load("太空建筑/"+sb.BuildingName);
                                    GameObject go;
                                        // A random angle in degrees picks the building's start
                                        // point on the ring. For example, r=90 leaves x at Mid's x
                                        // and puts z about 10 units past Mid, since cos is near 0
                                        // and sin near 1.
                                        float r=Random.Range(0f,360f);
                                        float x=Mid.transform.position.x+10*Mathf.Cos(r*3.14f/180);
                                        float z=Mid.transform.position.z+10f*Mathf.Sin(r*3.14f/180);
                                        go=Instantiate(g,new Vector3 (x,Mid.transform.position.y,z),Quaternion.identity);
                                        // As a child of Mid the building moves with it, and the
                                        // Rotation added next makes it orbit Mid.
                                        go.transform.parent=Mid.transform;
                                        go.AddComponent<Rotation>().mid=Mid;
                                        go.name=sb.BuildingName;
                                        t.text=t.text+go.name+">";
                                }
                            }
                        }
                        foreach(Satellite_List s2 in p1.satellite_data){
                            if(s2.satellite_name!=Mid.name) continue;
                            foreach(Space_Building sb in s2.building_data){
                                // Huge buildings are left out here; SolarGenerator.CreateSolar
                                // attaches those directly to their body when the system is built.
                                if(sb.HugeBuilding==false){
                                    GameObject g=(GameObject)Resources.Load("太空建筑/"+sb.BuildingName);
                                    GameObject go;
                                        float r=Random.Range(0f,360f);
                                        float x=Mid.transform.position.x+10*Mathf.Cos(r*3.14f/180);
                                        float z=Mid.transform.position.z+10f*Mathf.Sin(r*3.14f/180);
                                        go=Instantiate(g,new Vector3 (x,Mid.transform.position.y,z),Quaternion.identity);
                                        go.transform.parent=Mid.transform;
                                        go.AddComponent<Rotation>().mid=Mid;
                                        go.name=sb.BuildingName;
                                        t.text=t.text+go.name+">";
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    public void ExitPlanetCycle(){
        // Every SolarBuildings-tagged object in the scene is destroyed, whichever body it was
        // placed around.
        GameObject[] allbu=GameObject.FindGameObjectsWithTag("SolarBuildings");
        foreach(GameObject s in allbu){
            DestroyImmediate(s);
        }
    }
    public void CreateSolarBuildings(){
    }
}
