/*
 * Builds a voxel-style planet surface in Unity from two noise grids, or rebuilds one from saved
 * records, and writes a save record for every block it places. CreatenewMap picks terrain settings
 * from the static PlanetClass and makes sure the planet has save entries through
 * GetInPlanetInList. It then walks the grid cell by cell, placing stacked blocks, ores and plants
 * under chunk objects, while GetInChunk, GetInCubeInList and GetInBuildingInList append matching
 * records to MapList's planet data. CreateMapByList goes the other way: it resets the player and
 * the surface, then re-instantiates every saved block and building of the current planet's first
 * 100 chunks at its stored world position. Awake must run first, because it binds planetdata and
 * ecodata to the lists held on the GlobalEco object and fills the static identity fields.
 * NowMapListIndex picks which planet entry is written or read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreateMap : MonoBehaviour
{

    /// <summary>
    /// Prefab that New_Player instantiates, after destroying whatever object currently carries the
    /// Player tag.
    /// </summary>
    public GameObject Player;

    /// <summary>
    /// Prefab that Destory instantiates after removing the old surface; CreateMapByList then looks
    /// up an object named 地表(Clone) to use as the parent of the rebuilt chunks.
    /// </summary>
    public GameObject Map_List;

    public GameObject Map_Chunk;

    /// <summary>
    /// Static, so every CreateMap instance shares them. Awake copies all four from
    /// IndefinBuildingList. GetInPlanetInList and CreateMapByList overwrite PlanetName from
    /// GlobalEco, and CreateMapByList can overwrite PlanetClass from the saved star-system list.
    /// </summary>
    public static string PlanetName;
    public static string PlanetClass;
    public static string SolarName;
    public static string SolarClass;

    public bool DaQiHuDun;
    /// <summary>
    /// In non-Earth generation, a top-level cell inside the ore window becomes 氦-3 when H3 is set,
    /// otherwise 瓦斯气泉 when Gas is set, otherwise 铁矿; H3 wins when both are set.
    /// </summary>
    public bool H3;
    public bool Gas;

    /// <summary>
    /// Index into planetdata used by GetInChunk and by both rebuild helpers. The value 999 makes
    /// GetInPlanetInList append a new planet entry and then recompute this index from it.
    /// </summary>
    public int NowMapListIndex; //现在为第几个Map存档，0～99为地表，其它为非地表
    public int NowChunkListIndex; //现在为第几个Chunk存档，0～99，共有100个Chunk
    public int NowEcoListIndex; //当前宇宙星球List
    public int NowEcoSolarListIndex; //当前宇宙恒星List

    /// <summary>
    /// Scratch name reused for every placed object and copied into Land.name. A branch that assigns
    /// nothing leaves the previous value in place, which is then both the prefab path and the saved
    /// name.
    /// </summary>
    public string CubeName;//立方体名称
    /// <summary>
    /// Loaded once in Awake; every chunk, whether new or rebuilt, is an instance of this prefab.
    /// </summary>
    public GameObject Chunk;//地块对象
    /// <summary>
    /// The chunk currently being filled. New cells are parented to it and recorded under chunkdata
    /// until the next diagonal cell starts another chunk.
    /// </summary>
    public GameObject chunk;//地块实例
    public GameObject Cube;//格子对象
    public GameObject Land;//格子，某地块实例化后的子对象
    /// <summary>
    /// Scales grid indices and layer heights: a cell at column j sits at x = (j - xOffset) * size,
    /// layer n at y = n * size, and plants half a block above their ground layer.
    /// </summary>
    public float size = 1f;//默认方块尺寸
    public float size_water = 0.9f;//默认水面高度
    /// <summary>
    /// Noise threshold used only in non-Earth generation. Noise below it gives fluid, the third
    /// layer needs WaterRate + 0.2 and the top layer WaterRate + 0.4; with 0.6, fluid is below 0.6,
    /// the third layer starts at 0.8 and the top at 1.0.
    /// </summary>
    public float WaterRate;//水面下格子占比
    /// <summary>
    /// Moves the ore windows of the upper two non-Earth layers: a larger MineRate lowers the
    /// noise_mine values that yield ore.
    /// </summary>
    public float MineRate;//矿物出现格子占比
    /// <summary>
    /// A value of 2 or more enables the third non-Earth layer and 3 or more the top layer; every
    /// planet class listed in CreatenewMap sets 3.
    /// </summary>
    public int MountainHeight;//地表最高等级
    
    /// <summary>
    /// The 0.6 default, like the other terrain settings, only lasts while PlanetClass matches none
    /// of the classes in CreatenewMap, since each match overwrites it.
    /// </summary>
    public float Tree_Ran = 0.6f; //树种概率
    /// <summary>
    /// Chooses the fluid, the ground prefab names and the vegetation species in non-Earth
    /// generation; a value matching none of the five names leaves CubeName unchanged at those
    /// steps.
    /// </summary>
    public string LandClass;//地形类型

    private GlobalEco gge;//全局生态

    //地图存档
    public List<MapList.Planet> planetdata;//第一层为星球名字

    /// <summary>
    /// Same shared list as MapList's eco_data, so the Eco entries added in GetInPlanetInList land
    /// in MapList's data.
    /// </summary>
    public List<MapList.Eco> ecodata;

    /// <summary>
    /// Root of the MapList save data; refreshed from GlobalEco in GetInPlanetInList and
    /// CreateMapByList.
    /// </summary>
    public MapList.MapSave all;

    /// <summary>
    /// The chunk record most recently appended by GetInChunk; every cube and building record goes
    /// into this one until the next chunk is started.
    /// </summary>
    public MapList.Chunk chunkdata;

    //唤醒加载预设区块，星系信息，以及地图预设
    private void Awake()
    {
        // Control must be in the scene: Find returns null otherwise, and the GetComponent calls
        // below would throw NullReferenceException.
        GameObject control = GameObject.Find("Control");

        gge = GameObject.Find("GlobalEco").GetComponent<GlobalEco>();

        // Resources.Load looks the path up under a Resources folder and returns null when nothing
        // is there, which would make every later chunk Instantiate fail.
        Chunk = (GameObject)Resources.Load("通用地形/Chunk");

        // Both lists come from the same MapList component; later Adds through these fields change
        // that component's data directly.
        planetdata = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.planet_data;
        ecodata = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.eco_data;

        // CallAwake is invoked before the seven fields below are read from the same component, so
        // whatever it sets is what gets copied here.
        control.GetComponent<IndefinBuildingList>().CallAwake();

        PlanetName = control.GetComponent<IndefinBuildingList>().PlanetName;
        PlanetClass = control.GetComponent<IndefinBuildingList>().PlanetClass;
        SolarName = control.GetComponent<IndefinBuildingList>().SolarName;
        SolarClass = control.GetComponent<IndefinBuildingList>().SolarClass;
        DaQiHuDun = control.GetComponent<IndefinBuildingList>().DaQiHuDun;
        H3 = control.GetComponent<IndefinBuildingList>().H3;
        Gas = control.GetComponent<IndefinBuildingList>().Gas;

        

        
    }

    //销毁现有地表，准备进入新的地图
    public void Destory()
    {
        // DestroyImmediate removes the object at once rather than at frame end, so a later
        // GameObject.Find for 地表(Clone) in CreateMapByList cannot return the old surface.
        DestroyImmediate(GameObject.Find("地表(Clone)"));

        DestroyImmediate(GameObject.Find("Camera"));

        // The new instance's name gets the (Clone) suffix that Instantiate adds, which is how
        // CreateMapByList finds it again.
        Instantiate(Map_List);
    }

    //生成玩家
    public void New_Player()
    {
        // Removes any previous player first, so repeated calls leave a single object named Player.
        DestroyImmediate(GameObject.FindWithTag("Player"));

        // Spawned ten units above the grid centre, where cell (xOffset, xOffset) sits at x = z =
        // 0.
        var player_gameobject = Instantiate(Player, new Vector3(0, 10, 0), Quaternion.identity);

        // Turns the player 45 degrees about the vertical axis, relative to its starting
        // orientation.
        player_gameobject.transform.Rotate(0f, 45f, 0f);

        player_gameobject.name = "Player";
    }

    //生成新的地表
    public void CreatenewMap()
    {
        // The CreateMap button is made non-interactable here and its object is destroyed at the
        // end of this method.
        GameObject.Find("CreateMap").GetComponent<Button>().interactable = false;

        //每次创建Map都生成在这个MapChunks之下
        GameObject maps = GameObject.FindWithTag("Map");

        // Dimension 0 of the noise array is the X (column j) axis and dimension 1 the Z (row i)
        // axis; every lookup below is noise[j, i].
        int width = MapGenerator.noise.GetLength(0);
        int height = MapGenerator.noise.GetLength(1);

        // The same offset centres both axes: with width 100 it is 50, so j and i from 0 to 99 map
        // to positions -50 to 49.
        int xOffset = width / 2;

        Debug.Log(SolarName);

        // Each recognised class overwrites all five terrain settings. An unrecognised class leaves
        // them as they were, so an earlier map or the inspector defaults decide the terrain.
        if (PlanetClass == "真空陆地星")
        {
            WaterRate = 0f;
            MineRate = 0.4f;
            MountainHeight = 3;
            Tree_Ran = 0f;
            LandClass = "灰土";
        }
        else if (PlanetClass == "碳气陆地星")
        {
            WaterRate = 0f;
            MineRate = 0.4f;
            MountainHeight = 3;
            Tree_Ran = 0f;
            LandClass = "黄土";
        }
        else if (PlanetClass == "温带陆地星")
        {
            WaterRate = 0.1f;
            MineRate = 0.2f;
            MountainHeight = 3;
            Tree_Ran = 0.7f;
            LandClass = "绿地";
        }
        else if (PlanetClass == "温带大洲星")
        {
            WaterRate = 0.6f;
            MineRate = 0.2f;
            MountainHeight = 3;
            Tree_Ran = 0.7f;
            LandClass = "绿地";
        }
        else if (PlanetClass == "温带群岛星")
        {
            WaterRate = 0.8f;
            MineRate = 0.2f;
            MountainHeight = 3;
            Tree_Ran = 0.7f;
            LandClass = "绿地";
        }
        else if (PlanetClass == "温带海洋星")
        {
            WaterRate = 1f;
            MineRate = 0.2f;
            MountainHeight = 3;
            Tree_Ran = 0.7f;
            LandClass = "绿地";
        }
        else if (PlanetClass == "热带森林星")
        {
            WaterRate = 0.4f;
            MineRate = 0.3f;
            MountainHeight = 3;
            Tree_Ran = 0.9f;
            LandClass = "沃土";
        }
        else if (PlanetClass == "热带雨林星")
        {
            WaterRate = 0.6f;
            MineRate = 0.3f;
            MountainHeight = 3;
            Tree_Ran = 0.9f;
            LandClass = "沃土";
        }
        else if (PlanetClass == "热带群岛星")
        {
            WaterRate = 0.8f;
            MineRate = 0.3f;
            MountainHeight = 3;
            Tree_Ran = 0.9f;
            LandClass = "沃土";
        }
        else if (PlanetClass == "热带海洋星")
        {
            WaterRate = 1f;
            MineRate = 0.2f;
            MountainHeight = 3;
            Tree_Ran = 0.9f;
            LandClass = "沃土";
        }
        else if (PlanetClass == "寒带陆地星")
        {
            WaterRate = 0.4f;
            MineRate = 0.2f;
            MountainHeight = 3;
            Tree_Ran = 0.3f;
            LandClass = "冻土";
        }
        else if (PlanetClass == "寒带大洲星")
        {
            WaterRate = 0.6f;
            MineRate = 0.2f;
            MountainHeight = 3;
            Tree_Ran = 0.3f;
            LandClass = "冻土";
        }
        else if (PlanetClass == "寒带湖泊星")
        {
            WaterRate = 0.8f;
            MineRate = 0.2f;
            MountainHeight = 3;
            Tree_Ran = 0.3f;
            LandClass = "冻土";
        }
        else if (PlanetClass == "寒带冰封星")
        {
            WaterRate = 1f;
            MineRate = 0.2f;
            MountainHeight = 3;
            Tree_Ran = 0.3f;
            LandClass = "冻土";
        }
        
        //检查该星系是否已经有数据了
        if (GameObject.Find("GlobalEco"))
        {
            // Must run before the grid loops: GetInChunk writes to planetdata[NowMapListIndex],
            // and for a new planet (index 999) this call appends the entry and replaces the index.
            GetInPlanetInList();
        }

        // The Earth surface path uses fixed noise thresholds of 0.3, 0.6 and 0.8 and fixed ore
        // windows, ignoring WaterRate, MineRate and MountainHeight, and it loads ground prefabs
        // from a folder named after PlanetName.
        if (PlanetName == "地球地表")
        {
            for (int i = 0; i < height; i++)//Z轴方向
            {
                for (int j = 0; j < width; j++)//X轴方向
                {
                    CubeName = "地基";

                    // The base prefab is loaded again for every cell, because CubeName and Cube
                    // are overwritten by the layers placed above it.
                    Cube = (GameObject)Resources.Load("通用地形/" + CubeName);

                    //只要进入这个判断句，chunk就不会为空
                    if (j == i || j + i == width * height)
                    {

                        // Chunks start only at diagonal cells. On a 100 x 100 grid, row 0 goes
                        // into chunk 0,0; in row 1, cells j = 0 and 1 go into 0,0 and 1,1
                        // respectively, because 1,1 is created at j = 1. So chunk k,k holds the
                        // rest of row k plus the start of row k + 1, giving 100 chunks. Cell (0,0)
                        // is the first visited, so a chunk always exists before any block is
                        // parented.
                        chunk = Instantiate(Chunk, new Vector3((j - xOffset) * size, 0f, (i - xOffset) * size), Quaternion.identity);//一个chunk
                        chunk.transform.parent = maps.transform;
                        chunk.name = j + "," + i;
                        //储存位置

                        GetInChunk(chunk.name, chunk.transform.position.x, chunk.transform.position.z);

                    }

                    // Every cell gets a base block at y = 0, whatever its noise value.
                    Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 0f, (i - xOffset) * size), Quaternion.identity);//一个格子
                    Land.name = CubeName;
                    Land.transform.parent = chunk.transform;


                    //储存格子名和位置
                    GetInCubeInList(Land.name, Land.transform);

                    // The layer checks below are independent ifs, so the blocks stack. For
                    // example, noise 0.65 with noise_mine 0.5 gives 地基 at 0, 地面 at size and 其它 at
                    // 2 * size, but no top block.
                    if (MapGenerator.noise[j, i] >= 0)//地基以上以此类推，默认地表为温带陆地星
                    {
                        //水面
                        if (MapGenerator.noise[j, i] < 0.3)
                        {
                            // The fluid sits at size_water (0.9 by default) rather than a whole
                            // layer height, slightly below the ground-layer blocks.
                            CubeName = "水";
                            Cube = (GameObject)Resources.Load("通用地形/" + CubeName);
                            Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size_water, (i - xOffset) * size), Quaternion.identity);
                            Land.name = CubeName;
                            Land.transform.parent = chunk.transform;

                            GetInCubeInList(Land.name, Land.transform);

                        }
                        
                        //2级陆地
                        if (MapGenerator.noise[j, i] >= 0.3)
                        {
                            // The 0.8 to 0.85 window is split: up to 0.82 yields 铁矿, above that
                            // 煤炭. Either ore replaces the ground block, so the cell gets no plant
                            // at this layer.
                            if (MapGenerator.noise_mine[j, i] >= 0.8 && MapGenerator.noise_mine[j, i] <= 0.85)
                            {
                                if(MapGenerator.noise_mine[j, i] <= 0.82)
                                {
                                    CubeName = "铁矿";
                                    Cube = (GameObject)Resources.Load("通用矿物/" + CubeName);
                                    Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size, (i - xOffset) * size), Quaternion.identity);
                                    Land.name = CubeName;
                                    Land.transform.parent = chunk.transform;

                                    GetInCubeInList(Land.name, Land.transform);
                                }
                                else
                                {
                                    CubeName = "煤炭";
                                    Cube = (GameObject)Resources.Load("通用矿物/" + CubeName);
                                    Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size, (i - xOffset) * size), Quaternion.identity);
                                    Land.name = CubeName;
                                    Land.transform.parent = chunk.transform;

                                    GetInCubeInList(Land.name, Land.transform);
                                }
                                
                            }
                            else
                            {
                                CubeName = "地面";
                                // The ground prefab comes from a folder named after PlanetName
                                // plus 地形, so only prefabs present there can be used.
                                Cube = (GameObject)Resources.Load(PlanetName + "地形/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);

                                // Plants grow only on low land (noise 0.3 to 0.4) and then only
                                // with probability Tree_Ran.
                                if (MapGenerator.noise[j, i] <= 0.4 && Random.Range(0f, 1f) < Tree_Ran)
                                {
                                    // A second, independent roll picks the species: below 0.3 a
                                    // tree, from 0.3 to 0.8 grass, and the rest flowers. With
                                    // Tree_Ran 0.7, about 21% of eligible cells get a tree.
                                    float roll = Random.Range(0f, 1f);
                                    if(roll < 0.3f)
                                    {
                                        CubeName = "树木";
                                    }
                                    else if(roll < 0.8f && 0.3f < roll)
                                    {
                                        CubeName = "草";
                                    }
                                    else
                                    {
                                        CubeName = "花";
                                    }
                                    
                                    Cube = (GameObject)Resources.Load("地表建筑/" + CubeName);
                                    // Placed half a block above the layer-2 ground so it stands on
                                    // top of it.
                                    Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size + 0.5f * size, (i - xOffset) * size), Quaternion.identity);
                                    Land.name = CubeName;
                                    Land.transform.parent = chunk.transform;

                                    // Plants are saved as building records rather than cube
                                    // records, which is why CreateMapByList reloads them from
                                    // 地表建筑.
                                    GetInBuildingInList(Land.name, Land.transform);
                                }
                            }
                        }

                        //3级陆地
                        if (MapGenerator.noise[j, i] >= 0.6)
                        {
                            // The layer-3 ore window is wider (0.8 to 0.9) and yields only iron. A
                            // cell with noise_mine 0.83 is therefore coal at layer 2 and iron at
                            // layer 3.
                            if (MapGenerator.noise_mine[j, i] >= 0.8 && MapGenerator.noise_mine[j, i] <= 0.9)
                            {
                                CubeName = "铁矿";
                                Cube = (GameObject)Resources.Load("通用矿物/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 2 * size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);
                            }
                            else
                            {
                                CubeName = "其它";
                                Cube = (GameObject)Resources.Load(PlanetName + "地形/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 2 * size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);

                                // Only the lower part of this layer (noise 0.6 to 0.7) can get a
                                // tree, again with probability Tree_Ran.
                                if (MapGenerator.noise[j, i] <= 0.7 && Random.Range(0f, 1f) < Tree_Ran)
                                {
                                    CubeName = "树木";
                                    Cube = (GameObject)Resources.Load("地表建筑/" + CubeName);
                                    Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 2 * size + 0.5f * size, (i - xOffset) * size), Quaternion.identity);
                                    Land.name = CubeName;
                                    Land.transform.parent = chunk.transform;

                                    GetInBuildingInList(Land.name, Land.transform);
                                }
                            }
                        }

                        //最高级陆地
                        if (MapGenerator.noise[j, i] >= 0.8)
                        {
                            // The top layer uses the same 0.8 to 0.9 window as layer 3, so a cell
                            // with noise of at least 0.8 and ore at layer 3 also gets iron here.
                            if (MapGenerator.noise_mine[j, i] >= 0.8 && MapGenerator.noise_mine[j, i] <= 0.9)
                            {
                                CubeName = "铁矿";
                                Cube = (GameObject)Resources.Load("通用矿物/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 3 * size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);
                            }
                            else
                            {
                                CubeName = "高地";
                                Cube = (GameObject)Resources.Load(PlanetName + "地形/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 3 * size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);
                            }
                        }
                    }

                    

                }
            }
        }
        else
        {
            // This path mirrors the Earth loop in structure, but its thresholds, prefab names and
            // ore windows come from the settings chosen from PlanetClass.
            for (int i = 0; i < height; i++)//Z轴方向
            {
                for (int j = 0; j < width; j++)//X轴方向
                {
                    CubeName = "地基";

                    Cube = (GameObject)Resources.Load("通用地形/" + CubeName);

                    // The same diagonal rule as the Earth path decides where chunks start, so both
                    // paths produce the same chunk layout for a given grid size.
                    if (j == i || j + i == width * height)
                    {
                        chunk = Instantiate(Chunk, new Vector3((j - xOffset) * size, 0f, (i - xOffset) * size), Quaternion.identity);//一个chunk
                        chunk.transform.parent = maps.transform;
                        chunk.name = j + "," + i;
                        //储存位置

                        GetInChunk(chunk.name, chunk.transform.position.x, chunk.transform.position.z);
                    }

                    Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 0f, (i - xOffset) * size), Quaternion.identity);//一个格子
                    Land.name = CubeName;
                    Land.transform.parent = chunk.transform;


                    //储存格子名和位置
                    GetInCubeInList(Land.name, Land.transform);

                    // Layer rules here: fluid below WaterRate, ground at WaterRate and above,
                    // layer 3 from WaterRate + 0.2 and the top from WaterRate + 0.4. With
                    // WaterRate 1, ground needs noise of at least 1.
                    if (MapGenerator.noise[j, i] >= 0)//地基以上以此类推，默认地表为温带陆地星
                    {
                        //水面
                        if (MapGenerator.noise[j, i] < WaterRate)
                        {
                            // The fluid depends on the land type: 冰 for 灰土 and 冻土, 液氮 for 黄土, 水
                            // for 绿地 and 沃土. With any other LandClass, CubeName is still 地基 from
                            // the start of the cell, so a second base block is placed at fluid
                            // height.
                            if (LandClass == "灰土")
                            {
                                CubeName = "冰";
                            }
                            else if (LandClass == "黄土")
                            {
                                CubeName = "液氮";
                            }
                            else if (LandClass == "绿地")
                            {
                                CubeName = "水";
                            }
                            else if (LandClass == "沃土")
                            {
                                CubeName = "水";
                            }
                            else if (LandClass == "冻土")
                            {
                                CubeName = "冰";
                            }
                            

                            // All fluid prefabs are loaded from the shared terrain folder,
                            // matching how CreateMapByList reloads non-Earth cubes.
                            Cube = (GameObject)Resources.Load("通用地形/" + CubeName);
                            Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size_water, (i - xOffset) * size), Quaternion.identity);
                            Land.name = CubeName;
                            Land.transform.parent = chunk.transform;

                            GetInCubeInList(Land.name, Land.transform);

                        }

                        //2级陆地
                        if (MapGenerator.noise[j, i] >= WaterRate)
                        {
                            // The layer-2 ore window is fixed at 0.8 to 0.85, split at 0.82
                            // between iron and coal, whatever MineRate is.
                            if (MapGenerator.noise_mine[j, i] >= 0.8 && MapGenerator.noise_mine[j, i] <= 0.85)
                            {
                                if (MapGenerator.noise_mine[j, i] <= 0.82)
                                {
                                    CubeName = "铁矿";
                                    Cube = (GameObject)Resources.Load("通用矿物/" + CubeName);
                                    Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size, (i - xOffset) * size), Quaternion.identity);
                                    Land.name = CubeName;
                                    Land.transform.parent = chunk.transform;

                                    GetInCubeInList(Land.name, Land.transform);
                                }
                                else
                                {
                                    CubeName = "煤炭";
                                    Cube = (GameObject)Resources.Load("通用矿物/" + CubeName);
                                    Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size, (i - xOffset) * size), Quaternion.identity);
                                    Land.name = CubeName;
                                    Land.transform.parent = chunk.transform;

                                    GetInCubeInList(Land.name, Land.transform);
                                }

                            }
                            else
                            {
                                // The layer-2 ground prefab has the same name as the land type.
                                if (LandClass == "灰土")
                                {
                                    CubeName = "灰土";
                                }
                                else if (LandClass == "黄土")
                                {
                                    CubeName = "黄土";
                                }
                                else if (LandClass == "绿地")
                                {
                                    CubeName = "绿地";
                                }
                                else if (LandClass == "沃土")
                                {
                                    CubeName = "沃土";
                                }
                                else if (LandClass == "冻土")
                                {
                                    CubeName = "冻土";
                                }
                                

                                Cube = (GameObject)Resources.Load("通用地形/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);

                                // Only these three land types grow anything; 灰土 and 黄土 ground
                                // stays bare.
                                if(LandClass == "绿地" || LandClass == "沃土" || LandClass == "冻土")
                                {
                                    if(LandClass == "绿地")
                                    {
                                        // The species is chosen before the placement check, so one
                                        // random draw is spent on the species even when nothing is
                                        // planted.
                                        if (Random.Range(0f, 1f) < Tree_Ran)
                                        {
                                            CubeName = "树木";
                                        }
                                        else
                                        {
                                            CubeName = "草";
                                        }
                                    }
                                    else if(LandClass == "沃土")
                                    {
                                        if (Random.Range(0f, 1f) < Tree_Ran)
                                        {
                                            CubeName = "丛林木";
                                        }
                                        else
                                        {
                                            CubeName = "花";
                                        }
                                    }
                                    else if (LandClass == "冻土")
                                    {
                                        if (Random.Range(0f, 1f) < Tree_Ran)
                                        {
                                            CubeName = "雪松";
                                        }
                                        else
                                        {
                                            CubeName = "枯木";
                                        }
                                    }
                                    


                                    // A plant needs noise below WaterRate + 0.2 and a second draw
                                    // below Tree_Ran. With Tree_Ran 0.7, 70% of such cells are
                                    // planted, and 70% of those with the tall species (树木, 丛林木 or
                                    // 雪松).
                                    if (MapGenerator.noise[j, i] < WaterRate + 0.2 && Random.Range(0f, 1f) < Tree_Ran)
                                    {
                                        

                                        Cube = (GameObject)Resources.Load("地表建筑/" + CubeName);
                                        Land = Instantiate(Cube, new Vector3((j - xOffset) * size, size + 0.5f * size, (i - xOffset) * size), Quaternion.identity);
                                        Land.name = CubeName;
                                        Land.transform.parent = chunk.transform;

                                        GetInBuildingInList(Land.name, Land.transform);
                                    }
                                }
                            }
                            

                        }

                        //3级陆地
                        if (MapGenerator.noise[j, i] >= WaterRate + 0.2 && MountainHeight >= 2)
                        {
                            // The ore windows follow MineRate: iron between 1 - MineRate and 1.05
                            // - MineRate, coal up to 1.1 - MineRate. With 0.2 that is iron 0.8 to
                            // 0.85 and coal 0.85 to 0.9; with 0.4, iron 0.6 to 0.65 and coal 0.65
                            // to 0.7. A value exactly on the shared edge gives iron, because that
                            // branch is tested first.
                            if (MapGenerator.noise_mine[j, i] >= 1 - MineRate && MapGenerator.noise_mine[j, i] <= 1.05f - MineRate)
                            {
                                CubeName = "铁矿";
                                Cube = (GameObject)Resources.Load("通用矿物/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 2 * size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);
                            }
                            else if (MapGenerator.noise_mine[j, i] >= 1.05f - MineRate && MapGenerator.noise_mine[j, i] <= 1.1f - MineRate)
                            {
                                // The coal window lies directly above the iron window and has the
                                // same width of 0.05.
                                CubeName = "煤炭";
                                Cube = (GameObject)Resources.Load("通用矿物/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 2 * size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);
                            }
                            else
                            {
                                // Layer-3 ground prefabs are the land-type name with one dash
                                // appended; the top layer below uses two dashes.
                                if(LandClass == "灰土")
                                {
                                    CubeName = "灰土-";
                                }
                                else if (LandClass == "黄土")
                                {
                                    CubeName = "黄土-";
                                }
                                else if(LandClass == "绿地")
                                {
                                    CubeName = "绿地-";
                                }
                                else if(LandClass == "沃土")
                                {
                                    CubeName = "沃土-";
                                }
                                else if (LandClass == "冻土")
                                {
                                    CubeName = "冻土-";
                                }
                                
                                Cube = (GameObject)Resources.Load("通用地形/"+ CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 2 * size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);

                                // Only the tall species grows on layer 3, and it is placed half a
                                // block above this layer.
                                if (LandClass == "绿地" || LandClass == "沃土" || LandClass == "冻土")
                                {
                                    if (LandClass == "绿地")
                                    {
                                        CubeName = "树木";
                                    }
                                    else if (LandClass == "沃土")
                                    {
                                        CubeName = "丛林木";
                                    }
                                    else if (LandClass == "冻土")
                                    {
                                        CubeName = "雪松";
                                    }
                                    
                                    // A plant needs noise below WaterRate + 0.4, so only cells
                                    // without a top block can get one, and a single draw below
                                    // Tree_Ran.
                                    if (MapGenerator.noise[j, i] < WaterRate + 0.4 && Random.Range(0f, 1f) < Tree_Ran)
                                    {
                                        

                                        Cube = (GameObject)Resources.Load("地表建筑/" + CubeName);
                                        Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 2 * size + 0.5f * size, (i - xOffset) * size), Quaternion.identity);
                                        Land.name = CubeName;
                                        Land.transform.parent = chunk.transform;

                                        GetInBuildingInList(Land.name, Land.transform);
                                    }
                                }


                                


                            }


                        }

                        //最高级陆地
                        if (MapGenerator.noise[j, i] >= WaterRate + 0.4 && MountainHeight >= 3)
                        {
                            // The top layer merges both windows into one, from 1 - MineRate to 1.1
                            // - MineRate, and decides the resource by the H3 and Gas flags instead
                            // of the noise value.
                            if (MapGenerator.noise_mine[j, i] >= 1 - MineRate && MapGenerator.noise_mine[j, i] <= 1.1f - MineRate)
                            {
                                
                                if(H3)
                                {
                                    CubeName = "氦-3";
                                }
                                else if(Gas)
                                {
                                    CubeName = "瓦斯气泉";
                                }
                                else
                                {
                                    CubeName = "铁矿";
                                }
                                
                                Cube = (GameObject)Resources.Load("通用矿物/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 3 * size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);
                            }
                            else
                            {
                                // The top-layer ground is the land-type name with two dashes
                                // appended and is never planted.
                                if (LandClass == "灰土")
                                {
                                    CubeName = "灰土--";
                                }
                                else if (LandClass == "黄土")
                                {
                                    CubeName = "黄土--";
                                }
                                else if (LandClass == "绿地")
                                {
                                    CubeName = "绿地--";
                                }
                                else if (LandClass == "沃土")
                                {
                                    CubeName = "沃土--";
                                }
                                else if (LandClass == "冻土")
                                {
                                    CubeName = "冻土--";
                                }
                                

                                Cube = (GameObject)Resources.Load("通用地形/" + CubeName);
                                Land = Instantiate(Cube, new Vector3((j - xOffset) * size, 3 * size, (i - xOffset) * size), Quaternion.identity);
                                Land.name = CubeName;
                                Land.transform.parent = chunk.transform;

                                GetInCubeInList(Land.name, Land.transform);
                            }

                        }
                    }
                }
            }

        }

        //删除指定物件
        DestroyImmediate(GameObject.Find("CreateMap"));
        // Both setup controls are removed once generation finishes; CreateMapByList removes the
        // same two objects before rebuilding.
        DestroyImmediate(GameObject.Find("InputSeed"));

    }




    //从列表查找星球（2级）
    private void GetInPlanetInList()
    {
        // Requires the GlobalEco object; CreatenewMap only calls this after checking that it
        // exists.
        GameObject global = GameObject.Find("GlobalEco");

        all = global.GetComponent<MapList>().all;

        // 999 is treated as the mark for a planet that has no save entry yet; any other value is
        // used as it is, and the Eco indices are then left unchanged.
        NowMapListIndex = global.GetComponent<GlobalEco>().NowMapListIndex;

        // Overwrites the static PlanetName copied in Awake, so GlobalEco's current location
        // decides which planet entry is created or matched.
        PlanetName = global.GetComponent<GlobalEco>().NowWhereAreAcutally;

        Debug.Log(NowMapListIndex);

        // Only for a new planet is anything added. The new Planet entry starts with no chunks, and
        // CreatenewMap's loop then fills it through GetInChunk.
        if(NowMapListIndex == 999)
        {
            all = GameObject.Find("GlobalEco").GetComponent<MapList>().all;
            planetdata.Add(new MapList.Planet { planetname = PlanetName, });
            if(PlanetName == "地球地表")
            {
                // The Earth surface starts with stock values of 500 for iron and energy, maximums
                // of 500 for iron, energy and food, and a population maximum of 5; other planets
                // keep the Eco type's field defaults.
                ecodata.Add(new MapList.Eco { planetname = PlanetName,  ironnum = 500f, energynum = 500f, ironmax = 500f, energymax = 500f, foodmax = 500f , popmax = 5, });
            }
            else
            {
                ecodata.Add(new MapList.Eco { planetname = PlanetName, });
            }

            //判断是否存在恒星eco
            bool ishave = false;
            // Scans the shared eco list, which already contains the planet entry just added, to
            // see whether the star system has its own Eco entry yet.
            foreach(MapList.Eco eco in GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.eco_data)
            {
                if(eco.planetname == SolarName)
                {
                    ishave = true;
                }
            }
            if(ishave == false)
            {
                // Adding only when the scan found nothing keeps a single Eco entry per star name
                // across repeated planet visits.
                GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.eco_data.Add(new MapList.Eco { planetname = SolarName, });
            }

            

            // The loop does not stop at the first match, so with duplicate names the last matching
            // entry becomes the index; for a fresh planet that is the entry just appended.
            for(int i = 0; i < planetdata.Count; i ++)
            {
                Debug.Log(PlanetName);

                if(planetdata[i].planetname == PlanetName)
                {

                    global.GetComponent<GlobalEco>().NowMapListIndex = i;
                    NowMapListIndex = global.GetComponent<GlobalEco>().NowMapListIndex;
                    Debug.Log("Map序号" + NowMapListIndex);
                }
            }

            // Same last-match rule; for a new planet this usually resolves to the Eco entry just
            // added at the end of the list.
            for(int i = 0; i < ecodata.Count; i ++)
            {
                if(ecodata[i].planetname == PlanetName)
                {
                    global.GetComponent<GlobalEco>().NowEcoListIndex = i;
                    NowEcoListIndex = global.GetComponent<GlobalEco>().NowEcoListIndex;
                    Debug.Log("Eco序号" + NowEcoListIndex);
                }
            }

            // Finds the star system's Eco entry, either one already present or the one appended
            // above, and records its index on GlobalEco as well.
            for (int i = 0; i < ecodata.Count; i++)
            {
                if (ecodata[i].planetname == SolarName)
                {
                    global.GetComponent<GlobalEco>().NowEcoSolarListIndex = i;
                    NowEcoSolarListIndex = global.GetComponent<GlobalEco>().NowEcoSolarListIndex;
                    Debug.Log("星系Eco序号" + NowEcoSolarListIndex);
                }
            }
        }

    }
    
    
    //储存地图信息（3级地图到4级地块）
    public void GetInChunk(string Chunkname, float Chunkx, float Chunky)
    {
        //储存到列表
        planetdata[NowMapListIndex].chunk.Add(new MapList.Chunk { chunkindex = Chunkname, chunkx = Chunkx, chunky = Chunky, });

        // The new record is always the last element, so Count - 1 is its index; for example, the
        // third chunk written gets index 2.
        NowChunkListIndex = planetdata[NowMapListIndex].chunk.Count - 1;

        // From here on, cube and building records go into this chunk record, mirroring how the
        // scene objects are parented to the newest chunk object.
        chunkdata = planetdata[NowMapListIndex].chunk[NowChunkListIndex];

    }

    //储存地基+水+矿物（4级地块到5级格子）
    public void GetInCubeInList(string Cubename, Transform Transform)
    {
        //储存到列表
        chunkdata.cube_position.Add(new MapList.Cube_Position { cubename = Cubename, transform_x = Transform.position.x, transform_y = Transform.position.y, transform_z = Transform.position.z, });
    }

    //储存建筑物（4级地块到5级其它）
    public void GetInBuildingInList(string Buildingname, Transform Transform)
    {
        //储存到列表
        chunkdata.building_position.Add(new MapList.Building_Position { buildingname = Buildingname, transform_x = Transform.position.x, transform_y = Transform.position.y, transform_z = Transform.position.z, });
    }

    //根据存档生成地形
    public void CreateMapByList()
    {
        // Rebinds the shared lists first, because the rebuild reads chunk records through
        // planetdata.
        planetdata = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.planet_data;
        all = GameObject.Find("GlobalEco").GetComponent<MapList>().all;

        // The planet to rebuild is whatever GlobalEco reports as the current location, not the
        // value copied in Awake.
        PlanetName = GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowWhereAreAcutally;

        // The player is respawned before the old surface is torn down and rebuilt.
        New_Player();

        // The setup controls are removed here too, because the rebuild does not pass through
        // CreatenewMap.
        DestroyImmediate(GameObject.Find("CreateMap"));
        DestroyImmediate(GameObject.Find("InputSeed"));

        // Removes the old surface and camera and instantiates Map_List, whose clone is looked up
        // on the next line as the parent for the rebuilt chunks.
        Destory();

        GameObject global = GameObject.Find("GlobalEco");
        // If no object of this name exists, maps is null and the first chunk parenting below
        // throws.
        GameObject maps = GameObject.Find("地表(Clone)");

        //确定星球数据
        foreach (MapList.Sun_List sun in global.GetComponent<MapList>().all.data.sun_data)
        {
            // Matches the saved star system by name, then compares each planet and satellite name
            // plus 地表 to PlanetName, to restore the static PlanetClass.
            if(sun.sun_name == SolarName)
            {
                foreach(MapList.Planet_List planet in sun.planet_data)
                {
                    // A satellite match is tested after its planet, so when both names match, the
                    // satellite's class is the one kept.
                    if(planet.planet_name + "地表"== PlanetName)
                    {
                        PlanetClass = planet.planet_class;
                    }
                    foreach (MapList.Satellite_List satellite in planet.satellite_data)
                    {
                        if(satellite.satellite_name + "地表" == PlanetName)
                        {
                            PlanetClass = satellite.satellite_class;
                        }
                    }
                }
            }
        }

        // The index into planetdata comes from GlobalEco and must point at an existing planet
        // entry.
        NowMapListIndex = GameObject.Find("GlobalEco").GetComponent<GlobalEco>().NowMapListIndex;

        // The Earth branch reloads unknown cube names from the planet-named folder, matching where
        // CreatenewMap's Earth path took its ground prefabs.
        if (PlanetName == "地球地表")
        {
            //第二层
            if (planetdata != null)
            {
                //第三层

                for (int i = 0; i < 100; i++)
                {
                    // Exactly 100 chunk records are read, the count CreatenewMap produces on a 100
                    // x 100 grid; a planet entry with fewer chunks makes chunk[i] throw
                    // ArgumentOutOfRangeException.
                    chunk = Instantiate(Chunk, new Vector3(planetdata[NowMapListIndex].chunk[i].chunkx, 0f, planetdata[NowMapListIndex].chunk[i].chunky), Quaternion.identity);//一个chunk
                    chunk.transform.parent = maps.transform;
                    chunk.name = planetdata[NowMapListIndex].chunk[i].chunkindex;

                    //第四层 
                    //Cube
                    for (int j = 0; j < planetdata[NowMapListIndex].chunk[i].cube_position.Count; j++)
                    {
                        string cubename = planetdata[NowMapListIndex].chunk[i].cube_position[j].cubename;
                        // Ores and the shared base and water blocks come from the shared folders;
                        // any other name falls through to the planet's own terrain folder.
                        if (cubename == "铁矿")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用矿物/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else if (cubename == "煤炭")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用矿物/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else if (cubename == "地基")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用地形/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else if (cubename == "水")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用地形/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else
                        {
                            // Covers 地面, 其它 and 高地, the ground names that CreatenewMap's Earth
                            // path loads from this folder.
                            GameObject reloadland = (GameObject)Resources.Load(PlanetName + "地形/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                    }
                    //Buliding
                    for (int j = 0; j < planetdata[NowMapListIndex].chunk[i].building_position.Count; j++)
                    {
                        string cubename = planetdata[NowMapListIndex].chunk[i].building_position[j].buildingname;
                        // Buildings named 未选中 are skipped, so no instance is created for those
                        // records.
                        if (cubename != "未选中")
                        {
                            GameObject reloadbuilding = (GameObject)Resources.Load("地表建筑/" + cubename);
                            CreateBuildingByTransform(reloadbuilding, i, j, chunk);
                        }

                    }

                }
            }

        }
        else
        {
            //第二层
            if (planetdata != null)
            {
                // The same 100-chunk precondition applies to non-Earth planets.
                for (int i = 0; i < 100; i++)
                {
                    //地基
                    chunk = Instantiate(Chunk, new Vector3(planetdata[NowMapListIndex].chunk[i].chunkx, 0f, planetdata[NowMapListIndex].chunk[i].chunky), Quaternion.identity);//一个chunk
                    chunk.transform.parent = maps.transform;
                    chunk.name = planetdata[NowMapListIndex].chunk[i].chunkindex;

                    //第四层 
                    for (int j = 0; j < planetdata[NowMapListIndex].chunk[i].cube_position.Count; j++)
                    {
                        string cubename = planetdata[NowMapListIndex].chunk[i].cube_position[j].cubename;
                        if (cubename == "铁矿")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用矿物/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else if (cubename == "煤炭")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用矿物/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else if(cubename == "氦-3")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用矿物/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else if (cubename == "瓦斯气泉")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用矿物/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else if (cubename == "地基")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用地形/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else if (cubename == "水")
                        {
                            GameObject reloadland = (GameObject)Resources.Load("通用地形/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                        else
                        {
                            // Every non-ore name in this branch, including fluids and dashed
                            // ground names, is loaded from the shared terrain folder, as
                            // CreatenewMap's non-Earth path does.
                            GameObject reloadland = (GameObject)Resources.Load("通用地形/" + cubename);
                            CreateLandByTransform(reloadland, i, j, chunk);
                        }
                    }
                    //Buliding
                    for (int j = 0; j < planetdata[NowMapListIndex].chunk[i].building_position.Count; j++)
                    {
                        string cubename = planetdata[NowMapListIndex].chunk[i].building_position[j].buildingname;
                        // Plants and other buildings share the 地表建筑 folder, again skipping 未选中
                        // entries.
                        if (cubename != "未选中")
                        {
                            GameObject reloadbuilding = (GameObject)Resources.Load("地表建筑/" + cubename);
                            CreateBuildingByTransform(reloadbuilding, i, j, chunk);
                        }


                        
                    }
                }
                
            }

        }
    }


    /// <summary>
    /// Re-creates saved cube j of chunk i of the current planet at its stored world coordinates,
    /// using the prefab the caller loaded. If the name has no prefab, reloadland is null and
    /// Instantiate fails.
    /// </summary>
    private void CreateLandByTransform(GameObject reloadland,int i,int j,GameObject chunk)
    {
        float x = planetdata[NowMapListIndex].chunk[i].cube_position[j].transform_x;
        float y = planetdata[NowMapListIndex].chunk[i].cube_position[j].transform_y;
        float z = planetdata[NowMapListIndex].chunk[i].cube_position[j].transform_z;


        // The saved coordinates are world positions, taken after parenting in CreatenewMap.
        // Setting transform.parent keeps world position, so each block returns to its original
        // spot whatever the chunk's own position is.
        GameObject newland = Instantiate(reloadland, new Vector3(x, y, z), Quaternion.identity);//一个地块
        // Uses the prefab asset's name, which drops the (Clone) suffix Instantiate adds, so names
        // match those written by CreatenewMap.
        newland.name = reloadland.name;
        // Parenting to the rebuilt chunk keeps the same chunk-to-block grouping that was saved.
        newland.transform.parent = chunk.transform;

        

    }

    /// <summary>
    /// Same as CreateLandByTransform but reads from the chunk's building records, so i and j must
    /// index building_position rather than cube_position.
    /// </summary>
    private void CreateBuildingByTransform(GameObject reloadbuilding, int i, int j, GameObject chunk)
    {
        float x = planetdata[NowMapListIndex].chunk[i].building_position[j].transform_x;
        float y = planetdata[NowMapListIndex].chunk[i].building_position[j].transform_y;
        float z = planetdata[NowMapListIndex].chunk[i].building_position[j].transform_z;


        GameObject newbuilding = Instantiate(reloadbuilding, new Vector3(x, y, z), Quaternion.identity);//一个地块
        newbuilding.name = reloadbuilding.name;
        newbuilding.transform.parent = chunk.transform;



    }
}
