/*
 * Handles tile selection and building placement on the map. Clicking a tile outlines it and stores
 * it, its chunk and flags about what it holds in static fields. Picking an entry in the buildings
 * dropdown loads a prefab, lists its stats and spawns a preview object named "fakebuilding", which
 * stays only while placement is allowed. BuildHere checks stored resources against the entry's
 * costs, creates the building under the chunk, deducts the costs and appends its name and position
 * to the planet's saved data. DestoryCube undoes this by matching that position. A tile must be
 * selected through GetLandName first, because building and removal read the Land, Chunk and
 * NowChunkListIndex it sets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Most selection state is static, so every instance of this component shares one selected tile,
/// one chosen prefab and one set of tile flags.
/// </summary>
public class ChooseBuildings : MonoBehaviour
{
    public AudioSource Audio;
    public Material myMaterial;
    public string BuildingName;
    /// <summary>
    /// Prefab loaded from Resources for the dropdown choice; null means nothing is chosen, which
    /// makes both the preview and construction do nothing.
    /// </summary>
    public static GameObject Building;
    /// <summary>
    /// UI object whose Text shows the placement verdict; methods look it up again by name before
    /// writing to it.
    /// </summary>
    public static GameObject IsBuildable;
    public GameObject ChooseLand;
    public static string LandName;
    public static Vector3 LandPosition;
    public static GameObject Chunk;

    public static GameObject Land;//当前选中的地块
    public static bool BuildAble;//当前是否可以建设建筑？
    public static bool IsAUsed;//现在的地皮也用于建设吗？
    public static bool IsABuilding;//现在的地皮是否建造？
    public static bool IsAMine;//现在的地皮是矿脉吗？
    public static bool IsACoal;//现在的地皮是否有煤层沉积物？
    public static bool IsAH3;//现在的地皮是不是有Helium-3？
    public static bool IsAGas;//现在的地皮存在瓦斯池吗？

    /// <summary>
    /// Only one object carries an Outline at a time, because SetOutLine removes it from the object
    /// held here before adding one to the new tile.
    /// </summary>
    public static GameObject OutlineObject;//记录当前描边的物体

    private static EventSystem eventsystem;
    private static GraphicRaycaster RaycastInCanvas;
    public string BuildingDescrivere;
    /// <summary>
    /// The "GlobalEco" object, found once in Awake; its MapList save data and GlobalEco indices are
    /// used for every resource read and write here.
    /// </summary>
    private GameObject global;
    private float irongetever;
    private float energygetever;
    private bool ismine;
    /// <summary>
    /// Copied from GlobalEco just before each access to the planet list.
    /// </summary>
    public int NowMapListIndex;
    /// <summary>
    /// Set by GetLandName by matching the clicked chunk's name; it keeps the previous value when no
    /// chunk matches.
    /// </summary>
    public int NowChunkListIndex;
    /// <summary>
    /// Looks up the canvas raycaster and the GlobalEco object by name, so both must exist in the
    /// scene when this component wakes.
    /// </summary>
    void Awake()
    {
        RaycastInCanvas = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
        global = GameObject.Find("GlobalEco");
    }
    void Update()
    {
    }
    /// <summary>
    /// Rebuilds the description panel for the building named in the dropdown caption, one line per
    /// non-zero stat of the matching building_data entry.
    /// </summary>
    public void OutPutBD()
    {
        List[] building_data = GameObject.Find("Control").GetComponent<BuildingInform>().building_data;
        BuildingName = GameObject.Find("BuildingsList").GetComponent<Dropdown>().captionText.text;
        Text BuildingText = GameObject.Find("BuildingScrollView").transform.Find("Viewport/Content/Text").GetComponent<Text>();
        // Cleared first, so when no entry matches the caption the panel stays empty.
        BuildingText.text = null;
        for (int i = 0; i < building_data.Length; i++)
        {
            // Each match restarts the text from the entry's introduction, so if two entries share
            // a name the last one is what is shown.
            if (building_data[i].name == BuildingName)
            {
                BuildingText.text = building_data[i].introuduce + "\n";
                // Negative values get a "消耗" line and positive values a "获得" line with the number;
                // zero adds no line, e.g. IronGet 0 and EnergyGet 5 give only the energy line.
                if (building_data[i].IronGet < 0)
                {
                    BuildingText.text += "消耗" + building_data[i].IronGet.ToString() + "矿物\n";
                }
                if (building_data[i].IronGet > 0)
                {
                    BuildingText.text += "获得" + building_data[i].IronGet.ToString() + "矿物\n";
                }
                if (building_data[i].EnergyGet < 0)
                {
                    BuildingText.text += "消耗" + building_data[i].EnergyGet.ToString() + "能源\n";
                }
                if (building_data[i].EnergyGet > 0)
                {
                    BuildingText.text += "获得" + building_data[i].EnergyGet.ToString() + "能源\n";
                }
                if (building_data[i].AdminGet < 0)
                {
                    BuildingText.text += "消耗" + building_data[i].AdminGet.ToString() + "行政\n";
                }
                if (building_data[i].AdminGet > 0)
                {
                    BuildingText.text += "获得" + building_data[i].AdminGet.ToString() + "行政\n";
                }
                if (building_data[i].MoneyGet < 0)
                {
                    BuildingText.text += "消耗" + building_data[i].MoneyGet.ToString() + "货币\n";
                }
                if (building_data[i].MoneyGet > 0)
                {
                    BuildingText.text += "获得" + building_data[i].MoneyGet.ToString() + "货币\n";
                }
                if (building_data[i].PeopleGetMax < 0)
                {
                    BuildingText.text += "消耗" + building_data[i].PeopleGetMax.ToString() + "人口上限\n";
                }
                if (building_data[i].PeopleGetMax > 0)
                {
                    BuildingText.text += "获得" + building_data[i].PeopleGetMax.ToString() + "人口上限\n";
                }
                if (building_data[i].FakePeopleGetMax < 0)
                {
                    BuildingText.text += "消耗" + building_data[i].FakePeopleGetMax.ToString() + "仿生人口上限\n";
                }
                if (building_data[i].FakePeopleGetMax > 0)
                {
                    BuildingText.text += "获得" + building_data[i].FakePeopleGetMax.ToString() + "仿生人口上限\n";
                }
                // The everyMonth fields follow the same pattern, with a "每月" prefix for per-month
                // amounts.
                if (building_data[i].everyMonth.IronGetEver < 0)
                {
                    BuildingText.text += "每月消耗" + building_data[i].everyMonth.IronGetEver.ToString() + "矿物\n";
                }
                if (building_data[i].everyMonth.IronGetEver > 0)
                {
                    BuildingText.text += "每月获得" + building_data[i].everyMonth.IronGetEver.ToString() + "矿物\n";
                }
                if (building_data[i].everyMonth.EnergyGetEver < 0)
                {
                    BuildingText.text += "每月消耗" + building_data[i].everyMonth.EnergyGetEver.ToString() + "能源\n";
                }
                if (building_data[i].everyMonth.EnergyGetEver > 0)
                {
                    BuildingText.text += "每月获得" + building_data[i].everyMonth.EnergyGetEver.ToString() + "能源\n";
                }
                if (building_data[i].everyMonth.FoodGetEver < 0)
                {
                    BuildingText.text += "每月消耗" + building_data[i].everyMonth.FoodGetEver.ToString() + "食物\n";
                }
                if (building_data[i].everyMonth.FoodGetEver > 0)
                {
                    BuildingText.text += "每月获得" + building_data[i].everyMonth.FoodGetEver.ToString() + "食物\n";
                }
                if (building_data[i].everyMonth.FakePopGetEver < 0)
                {
                    BuildingText.text += "每月消耗" + building_data[i].everyMonth.FakePopGetEver.ToString() + "仿生人口\n";
                }
                if (building_data[i].everyMonth.FakePopGetEver > 0)
                {
                    BuildingText.text += "每月获得" + building_data[i].everyMonth.FakePopGetEver.ToString() + "仿生人口\n";
                }
                // Transport fields use "每月运输" for negative values and "每月接收" for positive ones.
                if (building_data[i].everyMonth.IronTranEver < 0)
                {
                    BuildingText.text += "每月运输" + building_data[i].everyMonth.IronTranEver.ToString() + "矿物\n";
                }
                if (building_data[i].everyMonth.IronTranEver > 0)
                {
                    BuildingText.text += "每月接收" + building_data[i].everyMonth.IronTranEver.ToString() + "矿物\n";
                }
                if (building_data[i].everyMonth.EnergyTranEver < 0)
                {
                    BuildingText.text += "每月运输" + building_data[i].everyMonth.EnergyTranEver.ToString() + "能源\n";
                }
                if (building_data[i].everyMonth.EnergyTranEver > 0)
                {
                    BuildingText.text += "每月接收" + building_data[i].everyMonth.EnergyTranEver.ToString() + "能源\n";
                }
                if (building_data[i].everyMonth.FoodTranEver < 0)
                {
                    BuildingText.text += "每月运输" + building_data[i].everyMonth.FoodTranEver.ToString() + "食物\n";
                }
                if (building_data[i].everyMonth.FoodTranEver > 0)
                {
                    BuildingText.text += "每月接收" + building_data[i].everyMonth.FoodTranEver.ToString() + "食物\n";
                }
                if (building_data[i].everyMonth.SciencePointGetEver < 0)
                {
                    BuildingText.text += "每月消耗" + building_data[i].everyMonth.SciencePointGetEver.ToString() + "科研点\n";
                }
                if (building_data[i].everyMonth.SciencePointGetEver > 0)
                {
                    BuildingText.text += "每月获得" + building_data[i].everyMonth.SciencePointGetEver.ToString() + "科研点\n";
                }
                if (building_data[i].everyMonth.BytePointGetEver < 0)
                {
                    BuildingText.text += "每月消耗" + building_data[i].everyMonth.BytePointGetEver.ToString() + "比特\n";
                }
                if (building_data[i].everyMonth.BytePointGetEver > 0)
                {
                    BuildingText.text += "每月获得" + building_data[i].everyMonth.BytePointGetEver.ToString() + "比特\n";
                }
                if (building_data[i].everyMonth.AlloyPointGetEver < 0)
                {
                    BuildingText.text += "每月消耗" + building_data[i].everyMonth.AlloyPointGetEver.ToString() + "杂合金\n";
                }
                if (building_data[i].everyMonth.AlloyPointGetEver > 0)
                {
                    BuildingText.text += "每月获得" + building_data[i].everyMonth.AlloyPointGetEver.ToString() + "杂合金\n";
                }
                if (building_data[i].everyMonth.AdminPointGetEver < 0)
                {
                    BuildingText.text += "每月消耗" + building_data[i].everyMonth.AdminPointGetEver.ToString() + "行政能力\n";
                }
                if (building_data[i].everyMonth.AdminPointGetEver > 0)
                {
                    BuildingText.text += "每月获得" + building_data[i].everyMonth.AdminPointGetEver.ToString() + "行政能力\n";
                }
                if (building_data[i].everyMonth.MoneyPointGetEver < 0)
                {
                    BuildingText.text += "每月消耗" + building_data[i].everyMonth.MoneyPointGetEver.ToString() + "货币\n";
                }
                if (building_data[i].everyMonth.MoneyPointGetEver > 0)
                {
                    BuildingText.text += "每月获得" + building_data[i].everyMonth.MoneyPointGetEver.ToString() + "货币\n";
                }
                // Worker and specialist needs are listed only when positive.
                if (building_data[i].PopNeed > 0)
                {
                    BuildingText.text += "需要" + building_data[i].PopNeed.ToString() + "工人\n";
                }
                if (building_data[i].ProPopNeed > 0)
                {
                    BuildingText.text += "需要" + building_data[i].ProPopNeed.ToString() + "专家\n";
                }
            }
        }
    }

    /// <summary>
    /// Builds a pointer event at the mouse position and raycasts the canvas graphics; any hit means
    /// the cursor is over UI, which makes the selection methods ignore the click.
    /// </summary>
    static bool CheckGuiRaycastObjects()
    {
        // The static raycaster is looked up again on each call, not taken from Awake.
        RaycastInCanvas = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
        PointerEventData eventdata = new PointerEventData(eventsystem);
        eventdata.pressPosition = Input.mousePosition;
        eventdata.position = Input.mousePosition;
        List<RaycastResult> list = new List<RaycastResult>();
        RaycastInCanvas.Raycast(eventdata, list);

        return list.Count > 0;
    }
    // 获取选中地块名字信息
    public void GetLandName(GameObject land, GameObject chunk)
    {
        //判定鼠标是否点在UI上
        if (CheckGuiRaycastObjects())
        {
            // Leaving here keeps all earlier selection state, so clicking through a UI panel does
            // not change the selected tile.
            return;
        }
        LandName = land.name;
        MessageBoxV2.AddMessage($"当前选中：{LandName}", 3);
        // Each click on a "铁矿" tile adds 2 iron to the current eco entry, and "煤炭" adds 2 energy,
        // so three clicks on iron add 6.
        if (LandName == "铁矿")
        {
            global.GetComponent<MapList>().all.data.eco_data[global.GetComponent<GlobalEco>().NowEcoListIndex].ironnum += 2;
            MessageBoxV2.AddMessage("从铁矿中获取了 2 矿物", 3);
        }
        else if (LandName == "煤炭")
        {
            global.GetComponent<MapList>().all.data.eco_data[global.GetComponent<GlobalEco>().NowEcoListIndex].energynum += 2;
            MessageBoxV2.AddMessage("从煤炭中获取了 2 能源", 3);
        }
        // The outline and tile flags are set from the land before Chunk is stored; the preview
        // built during this step is placed from Land.
        SetOutLine(land);
        CheckBuildAble(land);
        Chunk = chunk;
        List<MapList.Planet> planet_data = global.GetComponent<MapList>().all.data.planet_data;
        // Scans the current planet's chunks for one whose chunkindex equals the clicked chunk's
        // name; the last match wins, and with no match the old index stays, so later saves go to
        // the previously selected chunk.
        for (int i = 0; i <= planet_data[global.GetComponent<GlobalEco>().NowMapListIndex].chunk.Count - 1; i++)
        {
            if (chunk.name == planet_data[global.GetComponent<GlobalEco>().NowMapListIndex].chunk[i].chunkindex)
            {
                NowChunkListIndex = i;
                Debug.Log(NowChunkListIndex);
            }
        }
    }
    // 获取选中地块的位置
    public static void GetLandPosition(Vector3 landposition)
    {
        //判定鼠标是否点在UI上
        if (CheckGuiRaycastObjects())
        {
            return;
        }
        // Stored only after the same UI check as GetLandName, so clicks on UI leave the old
        // position.
        LandPosition = landposition;
    }
    // 地形描边
    public static void SetOutLine(GameObject land)
    {
        // Unity's == null also holds for a destroyed object, so after DestoryCube removes the
        // outlined tile the first branch runs and nothing is destroyed twice.
        Land = land;
        if (OutlineObject == null)
        {
            Land.AddComponent<Outline>();
            OutlineObject = Land;
        }
        else
        {
            // DestroyImmediate removes the old Outline at once; clicking the same tile again
            // removes its Outline and then adds a new one.
            DestroyImmediate(OutlineObject.GetComponent<Outline>());
            Land.AddComponent<Outline>();
            OutlineObject = Land;
        }
    }
    // 检查 方块
    public void CheckBuildAble(GameObject land)
    {
        // Every flag is reset so nothing carries over from the previous tile.
        IsABuilding = false;
        IsAUsed = false;
        IsAMine = false;
        IsACoal = false;
        IsAH3 = false;
        IsAGas = false;
        Land = land;
        // Tags other than the four checked here leave every flag false and skip SetIfBuildable, so
        // the verdict text and preview stay as the previous tile left them.
        if (Land.CompareTag("Cube") || Land.CompareTag("Base"))
        {
            Vector3 lpos = Land.transform.position;
            // Casts 0.55 units straight up from the tile's centre against layer mask 256 (layer 8
            // only), counting trigger colliders; any hit marks the tile occupied and returns
            // before the resource flags are set.
            if (Physics.Raycast(new Ray(lpos, Land.transform.up), out _, 0.55f, 256, QueryTriggerInteraction.Collide))
            {
                IsAUsed = true;
                Debug.Log(IsAUsed);
                SetIfBuildable();//we have change a new land,so run this 
                return;
            }

            // Resource flags come from the tile GameObject's name, so a tile only counts as ore,
            // coal, helium or gas while it keeps that exact name.
            if (Land.name == "铁矿")
            {
                IsAMine = true;
            }
            if (Land.name == "煤炭")
            {
                IsACoal = true;
            }
            if (Land.name == "氦-3")
            {
                IsAH3 = true;
            }
            if (Land.name == "瓦斯气泉")
            {
                IsAGas = true;
            }
            SetIfBuildable();//we have change a new land,so run this
            return;
        }
        else if (Land.CompareTag("Building"))
        {
            // A "Building" tile blocks stacking; SetIfBuildable turns this flag into a refusal.
            IsABuilding = true;
            Debug.Log("这是一个不可叠加的建筑!");
            SetIfBuildable();//we have change a new land,so run this
            return;
        }
        else if (Land.CompareTag("CubeAndBuilding"))
        {
            // "CubeAndBuilding" sets no flag, so SetIfBuildable allows building on it subject only
            // to the resource rules.
            Debug.Log("这是一个可以叠加的建筑!");
            SetIfBuildable();//we have change a new land,so run this
            return;
        }
    }
    /// <summary>
    /// Reads the dropdown caption, loads the matching prefab and refreshes the verdict; the
    /// placeholder caption clears the choice instead.
    /// </summary>
    public void ChooseThisBuilding()
    {
        BuildingName = GameObject.Find("BuildingsList").GetComponent<Dropdown>().captionText.text;
        IsBuildable = GameObject.Find("IsBuildable");
        // "未选中" is the caption for no choice; it and a null caption reset Building and BuildAble.
        if (BuildingName != null && BuildingName != "未选中")
        {
            // Resources.Load returns null when no prefab has this name, and then the preview and
            // BuildHere both skip work because Building is null.
            Building = (GameObject)Resources.Load("地表建筑/" + BuildingName);
            IsMine();
            SetIfBuildable();
        }
        else
        {
            Debug.Log("未选中");
            Building = null;
            IsBuildable.GetComponent<Text>().text = "未选中对象";
            BuildAble = false;
        }
    }
    /// <summary>
    /// For the two mine names on a tile not named "铁矿" it clears BuildAble and sets ismine; for
    /// other names ismine becomes false; for those names on "铁矿" both are left as they were.
    /// </summary>
    public void IsMine()
    {
        if (BuildingName == "深邃矿井" || BuildingName == "卷积矿井")
        {
            if (LandName != "铁矿")
            {
                BuildAble = false;
                ismine = true;
            }
        }
        else
        {
            ismine = false;
        }
    }
    /// <summary>
    /// Starts by allowing placement and showing the preview, then each failing rule clears
    /// BuildAble, overwrites the text and destroys the preview.
    /// </summary>
    public void SetIfBuildable()
    {
        IsBuildable = GameObject.Find("IsBuildable");

        BuildAble = true;
        IsBuildable.GetComponent<Text>().text = "可建筑";
        BuildingForseen();
        // Rules run in this order and each overwrites the text, so the last failing rule's message
        // is shown: an occupied non-ore tile with "深邃矿井" shows "位置被占用".
        if (IsABuilding)//现在的地皮是建造吗？
        {
            BuildAble = false;
            IsBuildable.GetComponent<Text>().text = "这是一个建筑";
            DestroyImmediate(GameObject.Find("fakebuilding"));
        }
        // The three drilling buildings need IsAMine, which CheckBuildAble sets only for a tile
        // named "铁矿".
        if (!IsAMine)
        {
            if (BuildingName == "深邃矿井" | BuildingName == "卷积矿井" | BuildingName == "地壳钻井")
            {
                BuildAble = false;
                IsBuildable.GetComponent<Text>().text = "只能建造在矿脉上";
                DestroyImmediate(GameObject.Find("fakebuilding"));
            }
        }
        if (!IsACoal)
        {
            if (BuildingName == "燃煤发电站")
            {
                BuildAble = false;
                IsBuildable.GetComponent<Text>().text = "只能建造在煤炭上";
                DestroyImmediate(GameObject.Find("fakebuilding"));
            }
        }
        if (!IsAH3)
        {
            if (BuildingName == "氦-3萃取站")
            {
                BuildAble = false;
                IsBuildable.GetComponent<Text>().text = "只能建造在氦-3上"; 
                DestroyImmediate(GameObject.Find("fakebuilding"));
            }
        }
        if (!IsAGas)
        {
            if (BuildingName == "瓦斯萃取站")
            {
                BuildAble = false;
                IsBuildable.GetComponent<Text>().text = "只能建造在瓦斯气泉上";
                DestroyImmediate(GameObject.Find("fakebuilding"));
            }
        }
        if (IsAUsed)
        {
            BuildAble = false;
            IsBuildable.GetComponent<Text>().text = "位置被占用";
            DestroyImmediate(GameObject.Find("fakebuilding"));
        }
    }
    // 预览建筑
    public void BuildingForseen()
    {
        // The map's block size sets how far above the tile the preview is placed.
        float size = GameObject.Find("MapGenerator").GetComponent<CreateMap>().size;
        // The previous preview is destroyed first, so at most one "fakebuilding" exists; other
        // methods find it by that name.
        DestroyImmediate(GameObject.Find("fakebuilding"));
        // LandName stays null until a tile has been clicked, so no preview appears before that.
        if (Building != null && LandName != null)
        {
            // A foundation is placed a full size above the tile, as a new block on top, while
            // other buildings sit half a size up; with size 1 and a tile at y 0 these are y 1 and
            // y 0.5.
            if (Building.name == "地基")
            {
                GameObject fakebuilding = Instantiate(Building, new Vector3(Land.transform.position.x, Land.transform.position.y + size, Land.transform.position.z), Quaternion.identity);
                fakebuilding.name = "fakebuilding";
                // The preview gets a Rigidbody with gravity off so it stays where it was placed.
                fakebuilding.AddComponent<Rigidbody>();
                fakebuilding.GetComponent<Rigidbody>().useGravity = false;
                // 更换材质
                MeshRenderer[] meshRenderer = fakebuilding.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer i in meshRenderer)
                {
                    for (int j = 0; j <= i.materials.Length - 1; j++)
                    {
                        // Every material on every child renderer takes myMaterial's properties,
                        // which gives the preview its look.
                        i.materials[j].CopyPropertiesFromMaterial(myMaterial);
                    }
                }
                // The Build component is removed at once, so the preview does not carry that
                // component.
                DestroyImmediate(fakebuilding.GetComponent<Build>());
            }
            else
            {
                // Same preview steps as the foundation branch, only at half a block's height.
                GameObject fakebuilding = Instantiate(Building, new Vector3(Land.transform.position.x
                    , Land.transform.position.y + 0.5f * size
                    , Land.transform.position.z), Quaternion.identity);
                fakebuilding.name = "fakebuilding";
                fakebuilding.AddComponent<Rigidbody>();
                fakebuilding.GetComponent<Rigidbody>().useGravity = false;
                // 更换材质
                MeshRenderer[] meshRenderer = fakebuilding.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer i in meshRenderer)
                {
                    for (int j = 0; j <= i.materials.Length - 1; j++)
                    {
                        i.materials[j].CopyPropertiesFromMaterial(myMaterial);
                    }
                }
                DestroyImmediate(fakebuilding.GetComponent<Build>());
            }
        }
    }
    // 建造建筑(也可以加地块
    public void BuildHere()
    {
        // Costs start at 0, so a building name missing from building_data is built with no
        // resource check that can fail.
        float ironcost = 0;
        float energycost = 0;
        float admincost = 0;
        float moneycost = 0;
        if (BuildAble)
        {
            float size = GameObject.Find("MapGenerator").GetComponent<CreateMap>().size;
            if (Building != null && Land != null)
            {
                List[] building_data = GameObject.Find("Control").GetComponent<BuildingInform>().building_data;
                BuildingName = GameObject.Find("BuildingsList").GetComponent<Dropdown>().captionText.text;
                foreach (List i in building_data)
                {
                    if (i.name == BuildingName)
                    {
                        // Costs are negated gains: IronGet -20 gives ironcost 20, and a positive
                        // gain gives a negative cost that passes the check and adds to the stock
                        // on deduction.
                        ironcost = -i.IronGet;
                        energycost = -i.EnergyGet;
                        admincost = -i.AdminGet;
                        moneycost = -i.MoneyGet;
                    }
                }
                GlobalEco globaleco = global.GetComponent<GlobalEco>();
                // The foundation branch checks and deducts only iron and shows no message when
                // iron is short.
                if (BuildingName == "地基")
                {
                    if (global.GetComponent<MapList>().all.data.eco_data[globaleco.NowEcoListIndex].ironnum >= ironcost)
                    {
                        GameObject Okbuilding = Instantiate(Building, new Vector3(Land.transform.position.x
                            , Land.transform.position.y + size
                            , Land.transform.position.z), Quaternion.identity);
                        Okbuilding.name = BuildingName;
                        global.GetComponent<MapList>().all.data.eco_data[globaleco.NowEcoListIndex].ironnum -= ironcost;
                        // Parenting under the selected chunk keeps the new object in that chunk's
                        // hierarchy.
                        Okbuilding.transform.parent = Chunk.transform;
                        // Re-evaluates the same tile so the verdict and preview reflect the new
                        // object if the upward raycast now finds it.
                        CheckBuildAble(Land);
                        // Saves the name and world position into the chunk at NowChunkListIndex,
                        // which DestoryCube later matches by position.
                        GetInBuildingInList(Okbuilding.name, Okbuilding.transform);
                        GameObject.Find("Control").GetComponent<IndefinBuildingList>().PutInData(BuildingName);
                        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().UpdateResource();
                        Audio.Play();
                    }
                }
                else
                {
                    var eco = global.GetComponent<MapList>().all.data.eco_data[globaleco.NowEcoListIndex];
                    var point = global.GetComponent<MapList>().all.data.point_data;
                    // Iron and energy are checked together; admin and money are checked only when
                    // their cost is positive, so a building that grants admin points is never
                    // refused for lack of them.
                    if (eco.ironnum >= ironcost && eco.energynum >= energycost)
                    {
                        if (admincost >0 && point.admin_point < admincost)
                        {
                            MessageBoxV2.AddMessage("建造失败-行政能力不足", 3);
                            return;
                        }
                        if (moneycost > 0 && point.money_point < moneycost)
                        {
                            MessageBoxV2.AddMessage("建造失败-货币余额不足", 3);
                            return;
                        }
                        GameObject Okbuilding = Instantiate(Building, new Vector3(Land.transform.position.x
                            , Land.transform.position.y + 0.5f * size
                            , Land.transform.position.z), Quaternion.identity);
                        Okbuilding.name = BuildingName;
                        // Deductions happen only after every check has passed, so a refused build
                        // leaves all resources unchanged.
                        eco.ironnum -= ironcost;
                        eco.energynum -= energycost;
                        point.admin_point -= admincost;
                        point.money_point -= moneycost;
                        Okbuilding.transform.parent = Chunk.transform;
                        CheckBuildAble(Land);
                        GetInBuildingInList(Okbuilding.name, Okbuilding.transform);
                        GameObject.Find("Control").GetComponent<IndefinBuildingList>().PutInData(BuildingName);
                        GameObject.Find("GlobalEco").GetComponent<GlobalEco>().UpdateResource();
                        Audio.Play();
                    }
                    else
                    {
                        MessageBoxV2.AddMessage("建造失败-能源或矿物储量不足", 3);
                    }                                 
                }
            }
        }
        else
        {
            // BuildAble was cleared by the last call to SetIfBuildable, ChooseThisBuilding or
            // IsMine.
            MessageBoxV2.AddMessage("建造失败", 3);
        }
    }
    //取消建造
    public void CancleCube()
    {
        // Removes the preview, re-outlines Land when ChooseLand is set, clears the prefab choice,
        // resets the dropdown to its first entry and refreshes the description for that caption.
        DestroyImmediate(GameObject.Find("fakebuilding"));
        if (ChooseLand != null)
        {
            SetOutLine(Land);
            ChooseLand = null;
        }
        IsBuildable = GameObject.Find("IsBuildable");
        Building = null;
        IsBuildable.GetComponent<Text>().text = "未选中对象";
        GameObject.Find("BuildingsList").GetComponent<Dropdown>().value = 0;
        OutPutBD();
    }
    /// <summary>
    /// Appends the building's name and world position to the current planet's chunk at
    /// NowChunkListIndex, so GetLandName must have set that index for the right chunk.
    /// </summary>
    public void GetInBuildingInList(string Buildingname, Transform Transform)
    {
        NowMapListIndex = global.GetComponent<GlobalEco>().NowMapListIndex;
        GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.planet_data[NowMapListIndex].chunk[NowChunkListIndex].building_position.Add(new MapList.Building_Position() { buildingname = Buildingname, transform_x = Transform.position.x, transform_y = Transform.position.y, transform_z = Transform.position.z });
    }
    //移除方块
    public void DestoryCube()
    {
        // Unity's == null is also true after DestroyImmediate, so pressing remove again after a
        // removal does nothing.
        if (Land == null) return;//未选中，或已被移除
        NowMapListIndex = global.GetComponent<GlobalEco>().NowMapListIndex;
        // Buildings are removed from IndefinBuildingList by name, then the first saved entry at
        // exactly the same position is deleted.
        if (Land.tag == "Building" || Land.tag == "CubeAndBuilding")
        {
            BuildingName = Land.name;
            GameObject.Find("Control").GetComponent<IndefinBuildingList>().RemoveData(BuildingName);
            MessageBoxV2.AddMessage($"移除了该建筑：{Land.name}",3);
            List<MapList.Planet> planet_data = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.planet_data;
            foreach (var i in planet_data[NowMapListIndex].chunk[NowChunkListIndex].building_position)
            {
                if (i.transform_x == Land.transform.position.x && i.transform_y == Land.transform.position.y && i.transform_z == Land.transform.position.z)
                {
                    planet_data[NowMapListIndex].chunk[NowChunkListIndex].building_position.Remove(i);
                    // Breaking right after Remove stops the foreach before it moves on through the
                    // changed collection.
                    break;
                }
            }
        }
        else if (Land.tag == "Cube")
        {
            // Plain blocks only lose their saved cube entry at the same position.
            List<MapList.Planet> planet_data = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.planet_data;
            foreach (var i in planet_data[NowMapListIndex].chunk[NowChunkListIndex].cube_position)
            {
                if (i.transform_x == Land.transform.position.x && i.transform_y == Land.transform.position.y && i.transform_z == Land.transform.position.z)
                {
                    planet_data[NowMapListIndex].chunk[NowChunkListIndex].cube_position.Remove(i);
                    break;
                }
            }
        }
        else if (Land.tag == "Water")
        {
            // A water tile loses its cube entry and is replaced by a "地基" foundation at its exact
            // position, which is saved as a building.
            List<MapList.Planet> planet_data = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.planet_data;
            foreach (var i in planet_data[NowMapListIndex].chunk[NowChunkListIndex].cube_position)
            {
                if (i.transform_x == Land.transform.position.x && i.transform_y == Land.transform.position.y && i.transform_z == Land.transform.position.z)
                {
                    planet_data[NowMapListIndex].chunk[NowChunkListIndex].cube_position.Remove(i);
                    GameObject Okbuilding = Instantiate((GameObject)Resources.Load("地表建筑/地基"),new Vector3(Land.transform.position.x
                            ,Land.transform.position.y
                            ,Land.transform.position.z), Quaternion.identity);
                    Okbuilding.name = "地基";
                    Okbuilding.transform.parent = Chunk.transform;
                    // This runs while the water tile still exists, before the DestroyImmediate
                    // below.
                    CheckBuildAble(Land);
                    GetInBuildingInList(Okbuilding.name, Okbuilding.transform);
                    break;
                }
            }
        }
        // Every tag except "Base" is destroyed here, including tags that matched no branch above
        // and had no saved entry removed.
        if (Land.tag != "Base")
        {
            DestroyImmediate(Land);
        }
        else
        {
            MessageBoxV2.AddMessage("无法移除地壳",3);
        }
    }
    public void CreateCube()
    {

    }
}
