/*
 * One test for each job of PROJECT.md, through the program as a player reaches it: Play's scene
 * builders, the stand-in's loop and the typed commands.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test walks one feature through scene changes and typed commands. It then checks scene
/// objects, the in-memory game data and the files under DataDir.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void Job01_NewGameLandsOnEarth_ContinueLoadsTheChosenSlot()
    {
        NewGame();
        // A new game places the player on 地球地表 with the seed input shown, before any map is
        // generated.
        Assert.Equal("地球地表", Eco.NowWhereAreAcutally);
        Assert.NotNull(GameObject.Find("InputSeed"));

        var saved = new MapList.Alldata();
        saved.time_data.time_year = 1500; saved.time_data.time_month = 6;
        saved.science_data.GlobalLevel = 7;
        // The slot file is written straight into DataDir with year 1500, month 6 and level 7.
        // Restart then drops all in-memory state, so only loading that file can bring these values
        // back.
        Directory.CreateDirectory(Path.Combine(DataDir, "Save"));
        File.WriteAllText(Path.Combine(DataDir, "Save", "Save2.json"), JsonConvert.SerializeObject(saved));
        Restart();
        Menu();
        // SetIndex picks slot 2 before CallLoad reads it. After StartGame, waiting 1.2 seconds
        // lets a day pass, so the time line reads 1500年 6月 2日 at level 7.
        Do("call SaveAndLoad SaveAndLoad.SetIndex 2", "call SaveAndLoad SaveAndLoad.CallLoad",
           $"call {ContinueButton} ChangeScreen.StartGame", "wait 1.2");
        Assert.Equal("太空", Scene);
        Assert.Equal(7, Data.science_data.GlobalLevel);
        Assert.StartsWith("1500年 6月 2日 产业等级: < 7 >", TextOf("TimeLine"));
    }

    [Fact]
    public void Job02_SaveToASlot_TheMenuShowsWhichSlotsAreUsed()
    {
        Space();
        Data.science_data.GlobalLevel = 3;
        // Save 1 writes Save1.json from the live data, so the level just set must come back when
        // the file is deserialized.
        Do("call Control SolarGenerator.Save 1");
        string slot = Path.Combine(DataDir, "Save", "Save1.json");
        Assert.True(File.Exists(slot));
        Assert.Equal(3, JsonConvert.DeserializeObject<MapList.Alldata>(File.ReadAllText(slot)).science_data.GlobalLevel);
        // CheeckIfSaveExist sets the first child text of each slot button: 已存在1 for the slot just
        // written and 空存档位置2 for a slot with no file.
        Do("call Control SolarGenerator.ToMain", "call SaveAndLoad SaveAndLoad.CheeckIfSaveExist");
        Assert.Equal("开始菜单", Scene);
        Assert.Equal("已存在1", Obj("Save-1").transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("空存档位置2", Obj("Save-2").transform.GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void Job03_DaysPass_EachMonthTheEconomyRuns()
    {
        NewSurface();
        MapList.Eco earth = Data.eco_data[Eco.NowEcoListIndex];
        Eco.time_day = 28;                               // late in the month
        // Each wait 1 is one game day: 28 becomes 29, then 30, then the month turns to 1453-2-1
        // and the economy runs.
        Do("wait 1");
        Assert.Equal(29, Eco.time_day);
        Assert.StartsWith("1453年 1月 29日 产业等级: < 1 >", TextOf("TimeLine"));
        Do("wait 1");
        // On day 30 the month has not yet turned, so popnum is still 0.
        Assert.Equal(0, earth.popnum);
        Do("wait 1");
        Assert.Equal((1453, 2, 1), (Eco.time_year, Eco.time_month, Eco.time_day));
        Assert.Equal(1, earth.popnum);                  // at least one person
        Assert.Equal(-0.2f, earth.foodnum, 4);          // who eats 0.2 a month
        // Iron stays at 500, which the panel below also shows as its cap.
        Assert.Equal(500, earth.ironnum);
        Do("wait 1");                                   // the panel shows the day's figures the next day
        Assert.Contains("铁:500.00/500.00\n能源:500.00/500.00\n食物:-0.20/500.00\n人口:1.00/5.00", TextOf("PlanetResources"));
    }

    [Fact]
    public void Job04_TheSeedMakesTheSurface_SameSeedSameSurface()
    {
        NewSurface(1234);
        // The typed seed reaches MapGenerator.seed and the generate button is removed. The 100
        // chunks hold 100 × 100 = 10000 地基 cube records, and the Map object has one child per
        // chunk.
        Assert.Equal(1234, Get<MapGenerator>("MapGenerator").seed);
        Assert.Null(GameObject.Find("CreateMap"));      // the generate button goes
        MapList.Planet earth = Data.planet_data[Eco.NowMapListIndex];
        Assert.Equal("地球地表", earth.planetname);
        Assert.Equal(100 * 100, earth.chunk.Sum(c => c.cube_position.Count(p => p.cubename == "地基")));
        Assert.Equal(100, GameObject.FindWithTag("Map").transform.childCount);
        // The planet record is serialized, the host restarted and the same seed generated again.
        // Equal JSON means every chunk record comes out identical for the same seed.
        string first = JsonConvert.SerializeObject(earth);

        Restart();
        NewSurface(1234);
        Assert.Equal(first, JsonConvert.SerializeObject(Data.planet_data[Eco.NowMapListIndex]));
    }

    [Fact]
    public void Job05_BackOnTheSurface_ItIsRebuiltFromTheSave()
    {
        NewSurface();
        // One 地基 is built so the save holds a building as well as cubes, and saved counts both
        // kinds of record across all chunks.
        Select(Tile("铁矿"));
        Choose("地基");
        Do("call Control ChooseBuildings.BuildHere");
        MapList.Planet before = Data.planet_data[Eco.NowMapListIndex];
        int saved = before.chunk.Sum(c => c.cube_position.Count + c.building_position.Count);

        // Leaving for space and returning to Earth rebuilds the surface scene from the saved
        // records.
        Do("call ToSpace ChangeScreen.GototheScreen");
        Assert.Equal("太空", Scene);
        Do("call OpenPlantView ChangeScreen.GototheScreen");   // back to Earth, the default target
        Assert.Equal("星球地表", Scene);
        GameObject map = GameObject.Find("地表(Clone)");
        int built = 0, hidden = 0;
        // Counts every object under each chunk, and among them the Base-tagged pieces whose
        // renderer is disabled.
        foreach (Transform chunk in map.transform)
            foreach (Transform t in chunk) { built++; if (t.CompareTag("Base") && !t.GetComponent<Renderer>().enabled) hidden++; }
        Assert.Equal(saved, built);
        Assert.True(hidden > 0, "isHiddenFirst hides the crust that is covered all round");
        // The rebuilt surface also restores the 地基 count to 1.
        Assert.Equal(1, Get<BuildingList>("Control").all.data.Single(b => b.buildingname == "地基").builidingcount);
    }

    [Fact]
    public void Job06_ClickATile_ItIsSelectedOutlinedAndMined()
    {
        NewSurface();
        MapList.Eco earth = Data.eco_data[Eco.NowEcoListIndex];
        float iron = earth.ironnum;
        // Selecting 铁矿 records its name and position, adds an Outline and mines it for 2 iron.
        // Selecting 地面 next moves the Outline and adds no iron.
        GameObject ore = Select(Tile("铁矿"));
        Assert.Equal("铁矿", ChooseBuildings.LandName);
        Assert.Equal(ore.transform.position, ChooseBuildings.LandPosition);
        Assert.NotNull(ore.GetComponent<Outline>());
        Assert.Equal(iron + 2, earth.ironnum);
        GameObject ground = Select(Tile("地面"));
        Assert.Null(ore.GetComponent<Outline>());
        Assert.NotNull(ground.GetComponent<Outline>());
        Assert.Equal(iron + 2, earth.ironnum);
    }

    [Fact]
    public void Job07_ChooseABuilding_DescriptionVerdictAndPreview()
    {
        NewSurface();
        GameObject ore = Select(Tile("铁矿"));
        Choose("深邃矿井");
        // OutPutBD fills the description while the fakebuilding preview sits half a unit above the
        // selected tile.
        Do("call Control ChooseBuildings.OutPutBD");
        Assert.Equal("可建筑", TextOf("IsBuildable"));
        GameObject preview = Obj("fakebuilding");
        Assert.Equal(ore.transform.position + new Vector3(0, 0.5f, 0), preview.transform.position);
        Assert.Null(preview.GetComponent<Build>());
        List mine = Get<BuildingInform>("Control").building_data.Single(b => b.name == "深邃矿井");
        string text = TextOf("BuildingScrollView/Viewport/Content/Text");
        // The description starts with the building's introduction line and contains its cost as
        // 消耗, IronGet, 矿物.
        Assert.StartsWith(mine.introuduce + "\n", text);
        Assert.Contains("消耗" + mine.IronGet + "矿物", text);
    }

    [Fact]
    public void Job08_BuildRemoveAndCancelOnTheSurface()
    {
        NewSurface();
        Do("call Control ChooseBuildings.DestoryCube");              // nothing selected: nothing happens
        MapList.Eco earth = Data.eco_data[Eco.NowEcoListIndex];
        GameObject ore = Select(Tile("铁矿"));
        Choose("深邃矿井");
        float iron = earth.ironnum;
        // Building moves the iron stock by the mine's IronGet and places the mine under the ore
        // tile's chunk parent. It also counts the mine once and adds one saved building record.
        Do("call Control ChooseBuildings.BuildHere");
        GameObject mine = Obj("深邃矿井");
        List info = Get<BuildingInform>("Control").building_data.Single(b => b.name == "深邃矿井");
        Assert.Equal(iron + info.IronGet, earth.ironnum);
        Assert.Same(ore.transform.parent, mine.transform.parent);
        Assert.Equal(1, Get<BuildingList>("Control").all.data.Single(b => b.buildingname == "深邃矿井").builidingcount);
        var chunks = Data.planet_data[Eco.NowMapListIndex].chunk;
        Assert.Single(chunks.SelectMany(c => c.building_position), p => p.buildingname == "深邃矿井");

        // The mine is clicked and removed, Hidden.isHidden runs, and remove is pressed again with
        // nothing left. Do fails on any exception, and afterwards the object, the count and the
        // record must all be gone.
        Do("click 深邃矿井", "call Control ChooseBuildings.DestoryCube", "call Control Hidden.isHidden",
           "call Control ChooseBuildings.DestoryCube");             // pressed again: it is gone already
        Assert.Null(GameObject.Find("深邃矿井"));
        Assert.Equal(0, Get<BuildingList>("Control").all.data.Single(b => b.buildingname == "深邃矿井").builidingcount);
        Assert.DoesNotContain(chunks.SelectMany(c => c.building_position), p => p.buildingname == "深邃矿井");

        Select(ore);
        Choose("深邃矿井");
        Assert.NotNull(GameObject.Find("fakebuilding"));
        // CancleCube drops the preview, resets the verdict to 未选中对象 and returns the building
        // dropdown to its first entry.
        Do("call Control ChooseBuildings.CancleCube");
        Assert.Null(GameObject.Find("fakebuilding"));
        Assert.Equal("未选中对象", TextOf("IsBuildable"));
        Assert.Equal(0, Get<Dropdown>("BuildingsList").value);
    }

    [Fact]
    public void Job09_ResearchUnlocksAndLevelsABuilding_AndRaisesTheIndustryLevel()
    {
        NewGame();
        // Both point stocks are set high so that no cost can block the steps.
        Data.point_data.science_point = Data.point_data.byte_point = 100000;
        GameObject btn = Obj("研究-住宅");                       // 住宅 starts locked
        string name = "住宅";
        var cost = btn.GetComponent<DevelopBuildingLevel>();
        // GetBtnDown opens the science panel, where the button still shows 住宅 as locked.
        Do($"call {btn.name} DevelopBuildingLevel.GetBtnDown");
        Assert.Equal(1, Get<CanvasGroup>("ScienceLab").alpha);
        Assert.Equal("未解锁", btn.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        // unlock then DevOutPut unlocks 住宅 and raises its output level to 2. The two calls
        // together take twice SciencePointCost from the science points.
        Do($"call {btn.name} DevelopBuildingLevel.unlock", $"call {btn.name} DevelopBuildingLevel.DevOutPut");
        MapList.BuildingScience science = Data.science_data.buildingsciences.Single(s => s.BuildingName == name);
        Assert.True(science.Unlock);
        Assert.Equal(2, science.OutputLevel);
        Assert.Equal("产能LV:2", btn.transform.GetChild(2).GetChild(0).GetComponent<Text>().text);
        Assert.Equal(100000 - 2 * cost.SciencePointCost, Data.point_data.science_point);

        // Develop raises the industry level from 1 to 2, and the GlobalLevel text shows the new
        // value.
        Do("call GlobalLevel DevelopGlobalLevel.Develop");
        Assert.Equal(2, Data.science_data.GlobalLevel);
        Assert.StartsWith("产业等级: < 2 >", TextOf("GlobalLevel"));
    }

    [Fact]
    public void Job10_SettingsAreKept_TheLogShowsOnScreenInDebugMode()
    {
        Menu();
        // The slider value goes through ChangeVolume into both the 音量 preference and the Music
        // source's volume.
        Do("slide Volume 0.25", "call Setting Setting.ChangeVolume Volume");
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("音量"));
        Assert.Equal(0.25f, Get<AudioSource>("Music").volume);

        // With debug mode off and confirmed, a logged line must not appear in the gui output. Only
        // output written after offset at is searched, so earlier lines do not count.
        Do("toggle DebugMode off", "call Setting Setting.ChangeDebug DebugMode", "call Setting Setting.OK");
        Debug.Log("看不见的一行");
        int at = Out.ToString().Length;
        Do("gui");
        Assert.DoesNotContain("看不见的一行", Out.ToString().Substring(at));

        // With debug mode turned on and confirmed, the same logged line is drawn.
        Do("toggle DebugMode on", "call Setting Setting.ChangeDebug DebugMode", "call Setting Setting.OK");
        at = Out.ToString().Length;
        Do("gui");
        Assert.Contains("看不见的一行", Out.ToString().Substring(at));

        // After Restart only the data folder remains, so the menu controls must read both settings
        // back from the stored preferences.
        Restart();
        Menu();                                          // the next start reads them back
        Assert.Equal(0.25f, Get<Slider>("Volume").value);
        Assert.True(Get<Toggle>("DebugMode").isOn);
    }

    [Fact]
    public void Job11_HudPanelsAndTheMinimap()
    {
        NewGame();
        CanvasGroup panel = Get<CanvasGroup>("BuildPanel");
        // Hide toggles the build panel: hidden means alpha 0 with raycasts no longer blocked, and
        // a second call restores alpha 1.
        Do("call HideBuildPanel HidePlane.Hide");
        Assert.Equal(0, panel.alpha);
        Assert.False(panel.blocksRaycasts);
        Do("call HideBuildPanel HidePlane.Hide");
        Assert.Equal(1, panel.alpha);

        float full = Get<CanvasGroup>("PlanetResources").alpha;
        // Change swaps the two resource panels: the full panel's alpha becomes 1 − full and the
        // simple panel takes full.
        Do("call ResourceVisual ChangeResourcevisual.Change");
        Assert.Equal(1 - full, Get<CanvasGroup>("PlanetResources").alpha);
        Assert.Equal(full, Get<CanvasGroup>("SimplePlanetResources").alpha);

        // The first Change opens the minimap at 280 × 210 with its camera and view on. The height
        // slider then sets the camera's orthographic size, and a second Change switches the camera
        // off.
        Do("call MiniMap Change_MM_Panel.Change");
        Assert.Equal(new Vector2(280, 210), Get<RectTransform>("MiniMap").sizeDelta);
        Assert.True(Get<Camera>("MiniMapCamera").enabled);
        Assert.True(Obj("MiniMapView").activeSelf);
        Do("slide MiniMapHeight 42", "call MiniMapHeight ChangeMiniMapHeight.Change");
        Assert.Equal(42, Get<Camera>("MiniMapCamera").orthographicSize);
        Do("call MiniMap Change_MM_Panel.Change");
        Assert.False(Get<Camera>("MiniMapCamera").enabled);
    }

    [Fact]
    public void Job12_TheStickMovesThePlayer_TheMouseTurnsTheView()
    {
        NewGame();
        Movement player = Get<Movement>("Player");
        Vector3 start = player.transform.position;
        // One second of forward stick must move the player about forwardSpeed, within 10 percent,
        // and within 1 degree of the player's facing.
        Do("stick 0 1", "wait 1", "stick 0 0");
        Vector3 moved = player.transform.position - start;
        Assert.InRange(moved.magnitude, player.forwardSpeed * 0.9f, player.forwardSpeed * 1.1f);
        Assert.InRange(Vector3.Angle(moved, player.transform.forward), 0, 1);

        Do("call MiniMap Change_MM_Panel.ChangeGodToOne");           // first person: sideways only turns
        Vector3 eye = player.onecarmera.transform.position;
        Quaternion facing = player.onecarmera.transform.rotation;
        // In first person a sideways stick leaves the eye in place and only changes the camera's
        // rotation.
        Do("stick 1 0", "wait 1", "stick 0 0");
        Assert.Equal(eye, player.onecarmera.transform.position);
        Assert.NotEqual(facing, player.onecarmera.transform.rotation);

        CameraSwitch look = Get<CameraSwitch>("Player");
        Quaternion yaw = look.CameraX.rotation;
        // Dragging the mouse with the button held must change the rotation of CameraX.
        Do("mouse 10 10", "mouse down", "mouse 60 10", "mouse up");
        Assert.NotEqual(yaw, look.CameraX.rotation);
    }

    [Fact]
    public void Job13_PickAStarSystem_EnterLeaveAndQuit()
    {
        Space();
        const string star = "太阳";
        // Clicking a star names the selected system, and its first saved planet carries the star's
        // name plus A1.
        Do($"click {star}");
        Assert.Equal("当前选中：" + star + "系", TextOf("SolarName"));
        MapList.Sun_List sun = Data.sun_data.Single(s => s.sun_name == star);
        Assert.Equal(star + "A1", sun.planet_data[0].planet_name);

        // ToSolar removes the Galaxy, puts the star as mid's first child, and makes the system
        // both the current place and the current eco record. After a second, a planet with nonzero
        // speed must have moved.
        Do("call Control SolarGenerator.ToSolar");
        Assert.Null(GameObject.Find("Galaxy"));
        Transform mid = Get<SolarGenerator>("Control").mid.transform;
        Assert.Equal(star, mid.GetChild(0).name);
        GameObject a1 = Obj(star + "A1");
        Assert.Equal(star, Eco.NowWhereAreAcutally);
        Assert.Equal(star, Data.eco_data[Eco.NowEcoSolarListIndex].planetname);
        Vector3 at = a1.transform.position;
        Do("wait 1");
        Assert.True(sun.planet_data[0].planet_speed == 0 || a1.transform.position != at, "planets orbit");

        // ToGalaxy empties mid and brings the Galaxy back, and ToMain then returns to the menu
        // scene.
        Do("call Control SolarGenerator.ToGalaxy");
        Assert.Equal("宇宙", Eco.NowWhereAreAcutally);
        Assert.Equal(0, mid.childCount);
        Assert.NotNull(GameObject.Find("Galaxy"));
        Do("call Control SolarGenerator.ToMain");
        Assert.Equal("开始菜单", Scene);
    }

    [Fact]
    public void Job14_SelectAPlanet_FocusOnIt_LandOnIt()
    {
        Space();
        Data.science_data.GlobalLevel = 16;                      // 真空陆地星 needs 80, a fifth at 太阳
        EnterSystem("太阳");
        // Clicking 太阳A1 shows its information and sets its first material's alpha to 0.5. FocusOn
        // activates the focus camera as the planet's child, and landing passes the planet class to
        // the surface building list.
        Do("click 太阳A1");
        Assert.StartsWith("当前选中：太阳A1\n星球类型：真空陆地星", TextOf("PlanetInformation"));
        Assert.Equal(0.5f, Obj("太阳A1").GetComponent<MeshRenderer>().materials[0].color.a);
        Do("call Control FocusPlanet.FocusOn");
        GameObject cam = Get<FocusPlanet>("Control").Camera;
        Assert.True(cam.activeSelf);
        Assert.Same(Obj("太阳A1").transform, cam.transform.parent);
        Do("call OpenPlantView ChangeScreen.GototheScreen");
        Assert.Equal("星球地表", Scene);
        Assert.Equal("太阳A1地表", Eco.NowWhereAreAcutally);
        Assert.Equal("真空陆地星", Get<IndefinBuildingList>("Control").PlanetClass);
    }

    [Fact]
    public void Job15_OrbitalAndStarBuildings()
    {
        Space();
        Data.science_data.GlobalLevel = 16;
        EnterSystem("太阳");
        MapList.Eco solar = Data.eco_data[Eco.NowEcoSolarListIndex];
        solar.ironnum = solar.energynum = 100000;
        Data.point_data.byte_point = Data.point_data.alloy_point = Data.point_data.admin_point = Data.point_data.money_point = 100000;
        Do("click 太阳A1");
        string orbital = Get<Dropdown>("BuildingsList").options.Select(o => o.text).First(t => t != "未选中");
        // The first orbital building other than 未选中 is described, chosen and built. It must then
        // appear in the planet's saved records, as the planet's last child and in the orbit list
        // text.
        Do($"pick BuildingsList {orbital}", "call Control ChooseSolarBuilding.OutPutBD",
           "call Control ChooseSolarBuilding.ChooseThisBuilding", "call Control ChooseSolarBuilding.BuildHere");
        MapList.Planet_List a1 = Data.sun_data.Single(s => s.sun_name == "太阳").planet_data.Single(p => p.planet_name == "太阳A1");
        Assert.Contains(a1.building_data, b => b.BuildingName == orbital);
        Assert.Equal(orbital, Obj("太阳A1").transform.Cast<Transform>().Last().name);
        Assert.Equal(orbital + ">", TextOf("OrbitBuildingsList"));
        Assert.StartsWith(Get<BuildingInform>("Control").building_data.Single(b => b.name == orbital).introuduce, TextOf("OrbitBuildings"));

        string starBuilding = Get<Dropdown>("SolarBuildingsList").options.Select(o => o.text).First(t => t != "未选中");
        // A star building built the same way must join the star's records and be counted once in
        // BuildingListSolar.
        Do($"pick SolarBuildingsList {starBuilding}", "call Control ChooseSolarBuilding.ChooseThisBuilding_solar",
           "call Control ChooseSolarBuilding.BuildHere_solar");
        Assert.Contains(Data.sun_data.Single(s => s.sun_name == "太阳").building_data, b => b.BuildingName == starBuilding);
        Assert.Equal(1, Get<BuildingListSolar>("Control").all.data.Single(b => b.buildingname == starBuilding).builidingcount);
    }

    [Fact]
    public void Job16_ACultureIsMetThroughItsStagedDialogues()
    {
        Space();
        // Opening 周's talk assigns alias 周 and the plain Zhou dialogue, and Seen then starts
        // ZhouFirst.
        Do("call Control CultureInform.OpenCulture", "pick CulturesList 周", "call ListenTalk ListenTalk.OpenCultureTalk");
        VIDE_Assign vide = Get<VIDE_Assign>("Vide");
        Assert.Equal(("周", "Zhou"), (vide.alias, vide.assignedDialogue));
        Do("call Control CultureIf.Seen");
        Assert.Equal("ZhouFirst", vide.assignedDialogue);
        // Raising like by 2 before finishing makes it 3, so the next Seen picks the peace dialogue
        // for stage two. The saved record holds the finished stage 1.
        Do("call Control CultureIf.ChangeAttitude 2", "call Control CultureIf.FinshFirstSeen", "call Control CultureIf.Seen");
        Assert.Equal("ZhouPeaceSec", vide.assignedDialogue);
        MapList.OtherCultureAttitude saved = Data.culture_data.Single(c => c.CultureName == "周");
        Assert.Equal((1f, 3), (saved.CultureStage, saved.CultureLike));   // 周 starts at like 1

        // Typing 执行命令[0] opens NewList. Typing 执行命令[详细说明] and pressing the first choice button
        // sets that conversation and records choice 1.
        Do("type TalkInput 执行命令[0]", "call ListenTalk ListenTalk.Check");
        Assert.True(Get<SoldeRel.QuantumDialogue.Demo.ListenTalk>("ListenTalk").NewList.activeSelf);
        Do("type TalkInput 执行命令[详细说明]", "call ListenTalk ListenTalk.Check", "call Choice1 QD_ChoiceButton.Select");
        Assert.Equal("详细说明", Get<SoldeRel.QuantumDialogue.QD_DialogueHandler>("ListenTalk").currentConversation);
        Assert.Equal(1, Get<SoldeRel.QuantumDialogue.QD_DialogueDemo>("QD_ChoiceButtons").choice);
    }

    [Fact]
    public void Job17_MapPreviews()
    {
        NewGame();
        MapGenerator gen = Get<MapGenerator>("MapGenerator");
        MapDisplay display = Get<MapDisplay>("MapGenerator");
        Do("type InputSeed 99", "call InputSeed TranslateSeed.translate_seed");
        // In noise mode the texture is 100 × 100 and each pixel's red channel carries that cell's
        // noise, for example noise[3, 5] at pixel (3, 5).
        gen.drawMode = MapGenerator.DrawMode.NoiseMap;
        Do("call MapGenerator MapGenerator.GenerateMap");
        var tex = (Texture2D)display.textureRender.sharedMaterial.mainTexture;
        Assert.Equal((100, 100), (tex.width, tex.height));
        Assert.Equal(MapGenerator.noise[3, 5], tex.GetPixel(3, 5).r, 3);

        // The mesh has one vertex per cell and two triangles per square between cells: 99 × 99 × 6
        // = 58806 indices. Vertex y × 100 + x takes noise[x, y] as its height, so index 503 holds
        // noise[3, 5].
        gen.drawMode = MapGenerator.DrawMode.Mesh;
        Do("call MapGenerator MapGenerator.DrawMap");
        Mesh mesh = display.meshFilter.sharedMesh;
        Assert.Equal(100 * 100, mesh.vertices.Length);
        Assert.Equal(99 * 99 * 6, mesh.triangles.Length);
        Assert.Equal(MapGenerator.noise[3, 5], mesh.vertices[5 * 100 + 3].y);

        gen.drawMode = MapGenerator.DrawMode.Cube;                // a block per level passed: 0.2, 0.5, 0.8
        Do("call MapGenerator MapGenerator.DrawMap", "wait 1");   // the template CubePre goes after 0.5 s
        // The expected blocks are one per cell plus one per level exceeded, so a height of 0.6
        // gives 1 + 1 + 1 = 3.
        int blocks = MapGenerator.noise.Cast<float>().Sum(h => 1 + (h > 0.2 ? 1 : 0) + (h > 0.5 ? 1 : 0) + (h > 0.8 ? 1 : 0));
        Assert.Null(GameObject.Find("CubePre"));
        Assert.Equal(blocks, gen.transform.childCount);
    }

    [Fact]
    public void Job18_MeshesCombine_TheGlobalSystemStays_MessagesShowAndGo()
    {
        // The GlobalSystem object found on the menu must be the very same instance after entering
        // space.
        Menu();
        GameObject global = Obj("GlobalSystem");
        Do($"call {ContinueButton} ChangeScreen.StartGame");
        Assert.Same(global, Obj("GlobalSystem"));

        // For each combining group, the combined mesh has exactly as many vertices as its parts
        // together. Every part's renderer is off, and the group's materials follow the parts in
        // order.
        foreach (Component group in new Component[] { Get<Faster>("星云"), Get<CombineMesh>("小行星带") })
        {
            MeshFilter[] parts = group.GetComponentsInChildren<MeshFilter>().Where(f => f.gameObject != group.gameObject).ToArray();
            Assert.NotEmpty(parts);
            Assert.Equal(parts.Sum(f => f.sharedMesh.vertexCount), group.GetComponent<MeshFilter>().mesh.vertexCount);
            Assert.All(parts, f => Assert.False(f.GetComponent<MeshRenderer>().enabled));
            Assert.Equal(parts.Select(f => f.GetComponent<MeshRenderer>().sharedMaterial), group.GetComponent<MeshRenderer>().sharedMaterials);
        }

        GameObject belt = new GameObject("大星带");                  // over 65535 vertices: CombineMesh's 32-bit indices
        for (int i = 0; i < 2; i++)
        {
            GameObject rock = new GameObject("岩" + i);
            rock.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[40000] };
            rock.AddComponent<MeshRenderer>();
            rock.transform.parent = belt.transform;
        }
        belt.AddComponent<CombineMesh>();
        // The wait lets CombineMesh run on the new belt, giving 2 × 40000 = 80000 vertices in one
        // mesh.
        Do("wait 0.1");
        Assert.Equal(80000, belt.GetComponent<MeshFilter>().mesh.vertexCount);

        // Clicking 开普勒 shows 这里是家 and posts 任务还未完成, and after 3.5 seconds the message box no
        // longer shows it.
        Do("click 开普勒");
        Assert.Equal("这里是家", TextOf("SolarName"));
        Assert.Contains("任务还未完成", TextOf("MessageBox"));
        Do("wait 3.5");
        Assert.DoesNotContain("任务还未完成", TextOf("MessageBox"));
    }
}
