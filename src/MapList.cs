/*
 * Holds the whole saved game state as one object graph that SaveAndLoad turns into JSON with
 * Newtonsoft.Json and replaces wholesale on load. SaveAndLoad and SelectPlanet find this component
 * on the GlobalEco object and read all.data directly, so its lists are shared, mutable state.
 * Alldata groups planet maps, the date, global points, per-planet economy, solar-system layout,
 * cultures and science. The solar-system records nest sun, planet and satellite entries, each
 * carrying its own buildings and buffs.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.UI;

[System.Serializable]
public class MapList : MonoBehaviour
{
    /// <summary>
    /// Created inline so all.data exists before any load; Load assigns a new Alldata here, so
    /// references taken from the old instance stop following the game.
    /// </summary>
    public MapSave all = new MapSave();
    [System.Serializable]
    public class MapSave
    {
        public Alldata data = new Alldata();
    }
    /// <summary>
    /// Newtonsoft.Json runs these field initializers before filling fields from JSON, so a save
    /// missing a field keeps the default shown.
    /// </summary>
    [System.Serializable]
    public class Alldata
    {
        /// <summary>
        /// Each planet's chunks hold the generated cube and building positions, enough to rebuild
        /// its surface from a save.
        /// </summary>
        public List<Planet> planet_data = new List<Planet>();//用于保存星球地图
        public Time time_data = new Time();//用于保存该回合时间
        /// <summary>
        /// Global totals, kept apart from the per-planet rates stored in Eco.
        /// </summary>
        public Point point_data = new Point();//用于储存星球积分
        public List<Eco> eco_data = new List<Eco>();//用于储存所有星球经济数据
        /// <summary>
        /// SelectPlanet matches scene GameObject names against planet_name and satellite_name here,
        /// so those names must equal the saved names.
        /// </summary>
        public List<Sun_List> sun_data = new List<Sun_List>();//用于存储所有星球的建筑数据和附加数据
        public List<OtherCultureAttitude> culture_data = new List<OtherCultureAttitude>();
        /// <summary>
        /// GlobalLevel here is what SelectPlanet compares with a body's required level.
        /// </summary>
        public Science science_data= new Science();
    }
    [System.Serializable]
    public class Time
    {
        /// <summary>
        /// A fresh game starts on year 1453, month 1, day 1.
        /// </summary>
        public int time_year=1453;
        public int time_month=1;
        public int time_day=1;
        public int time_really=1;
    }
    [System.Serializable]
    public class Point
    {
      public float science_point =0;
      public float byte_point =0;
      public float alloy_point =0;
      public float admin_point =0;
      public float money_point =0;
    }
    [System.Serializable]
    public class Eco
    {
        /// <summary>
        /// Links the entry to its planet by name string.
        /// </summary>
        public string planetname;
        public float ironnum;  //当前星球资源
        public float ironever;
        public float irontranever;
        public float ironmax; //当前星球资源上限
        public float energynum;
        public float energyever;
        public float energytranever;
        public float energymax;
        public float foodnum;
        public float foodever;
        public float foodtranever;
        public float foodmax;
        public float popnum;
        public float popever;
        public float popmax;
        public float fakepopnum;
        public float fakepopever;
        public float fakepopmax;
        public float buildingneedpop;
        public float probuildingneedpop;
        public float workeffict;
        public float proworkeffict;
        public string belong; //用于判定星球的归属
        public float sciencepointever; //用于判定星球每回合生成的各类积分量
        public float bytepointever;
        public float alloypointever;
        public float adminpointever;
        public float moneypointever;
    }
    [System.Serializable]
    public class Planet //用于保存星球地图
    {
      public string planetname;
      public List<Chunk>chunk=new List<Chunk>();
    }
    [System.Serializable]
    public class Cube_Position
    {
        public float transform_x;
        public float transform_y;
        public float transform_z;
        public string cubename="";
    }
    [System.Serializable]
    public class Chunk
    {
        public string chunkindex;
        public float chunkx;
        public float chunky;
        //提示：区块生成的cube的position
        public List<Cube_Position> cube_position = new List<Cube_Position>();

        //提示：用于保存区块生成的资源
        public List<Building_Position> building_position = new List<Building_Position>();
    }
    [System.Serializable]
    public class Building_Position
    {
        public float transform_x;
        public float transform_y;
        public float transform_z;
        public string buildingname="";
    }
    [System.Serializable]
    public class Sun_List
    {
        public string sun_name;
        public string sun_class;
        public float sun_r;
        public float sun_d;
        public List<Planet_List>  planet_data =new List<Planet_List>();
        public List<Space_Building> building_data = new List<Space_Building>();
    }
    [System.Serializable]
    public class Planet_List
    {
        public string planet_name;
        public string planet_class;
        /// <summary>
        /// SelectPlanet shows planet_r as the body's area, planet_d as its orbit radius and the
        /// satellite list count as its moon count.
        /// </summary>
        public float planet_r;
        public float planet_d;
        public float planet_speed;
        public List<Satellite_List> satellite_data = new List<Satellite_List>();
        public List<Space_Building> building_data = new List<Space_Building>();
        /// <summary>
        /// Only entries with BuffActive set appear in SelectPlanet's information text.
        /// </summary>
        public List<Planet_Buff> buff_data = new List<Planet_Buff>();
    }
    [System.Serializable]
    public class Satellite_List
    {
        public string satellite_name;
        public string satellite_class;
        public float satellite_r;
        public float satellite_d;
        public float satellite_speed;
        public List<Space_Building> building_data = new List<Space_Building>();
        public List<Planet_Buff> buff_data = new List<Planet_Buff>();
    }
    [System.Serializable]
    public class OtherCultureAttitude
    {
        public string CultureName;
        public float CultureStage;
        public string CulturePlace;
        public int CultureLike;
        /// <summary>
        /// Defaults to true, so a saved culture without this field loads as existing.
        /// </summary>
        public bool CultureExist = true;
        public float CulturePower;
    }
    [System.Serializable]
    public class Space_Building
    {
        public  bool HugeBuilding;
        public string BuildingName;
        public float Building_r;
        public float Building_d;
    }
    [System.Serializable]
    public class Planet_Buff
    {
        public  string BuffName;
        public  string BuffDiscribe;
        public  bool BuffActive;
    }
    [System.Serializable]
    public class Science
    {
      /// <summary>
      /// At the starting level of 1, SelectPlanet admits only the temperate land and continent
      /// classes, which need 0.
      /// </summary>
      public int GlobalLevel=1;
      public List<BuildingScience> buildingsciences =new List<BuildingScience>();
    }
    [System.Serializable]
    public class BuildingScience
    {
      public string  BuildingName;
      public bool  Unlock;
      public int OutputLevel = 1;
      public int ConsumeLevel = 1;
      public int PopneedLevel = 1;
    }

}
