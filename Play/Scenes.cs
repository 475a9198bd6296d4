/*
 * The scenes as code: the objects the scripts find by name, path and tag, their components and the
 * Inspector values those components read. 地球地表 (EnterPlant) has the layout of 星球地表.
 */
using SoldeRel.QuantumDialogue;
using SoldeRel.QuantumDialogue.Demo;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    // Save-1..Save-3, each with the child Text SaveAndLoad.CheeckIfSaveExist writes.
    static void Slots(GameObject parent)
    {
        // Each slot's Button is made before its Text child, so the label starts as 存档 plus the
        // slot number (1 to 3) until something rewrites it.
        for (int i = 1; i <= 3; i++) Txt("Text", Obj("Save-" + i, parent, typeof(Button)), "存档" + i);
    }

    static void Menu()
    {
        // GlobalSystem is a scene root carrying DontDeleteWhenChangeScreen; the economy, save,
        // music, error and message objects are all made under it.
        var system = Obj("GlobalSystem", null, typeof(DontDeleteWhenChangeScreen));
        Obj("GlobalEco", system, typeof(MapList), typeof(GlobalEco)).Setup<GlobalEco>(e =>
        {
            // 999: no map or economy entry yet; EnterPlant goes straight to Earth's surface.
            e.NowMapListIndex = e.NowMapSolarListIndex = e.NowEcoListIndex = e.NowEcoSolarListIndex = 999;
            // Both names are registered to the Surface builder, so entering either one builds the
            // same surface layout.
            e.NowWhereAre = "星球地表"; e.NowWhereAreAcutally = "地球地表";
        });
        Obj("SaveAndLoad", system, typeof(SaveAndLoad));
        var music = Obj("Music", system, typeof(AudioSource));
        // The Volume slider below also starts at 0.5, so the slider and the music agree before any
        // change.
        music.C<AudioSource>().volume = 0.5f;
        var log = Obj("ErrorDisplay", system, typeof(ErrorDisplay));
        Txt("MessageBox", system, "", typeof(MessageBoxV2));

        // The GraphicRaycaster on the Canvas lets the buttons, toggles and slider under it receive
        // clicks.
        var canvas = Obj("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster));
        Obj("NewGame", canvas, typeof(Button), typeof(ChangeScreen));
        Obj("Continue", canvas, typeof(Button), typeof(ChangeScreen));
        Slots(canvas);
        var setting = Obj("Setting", canvas, typeof(Setting));
        var volume = Obj("Volume", setting, typeof(Slider));
        volume.C<Slider>().value = 0.5f;
        var science = Obj("ScienceMode", setting, typeof(Toggle));
        var debug = Obj("DebugMode", setting, typeof(Toggle));
        // Setting is given whole objects and controls made just above, so they must exist before
        // this call; the Music object and the ErrorDisplay object come from the GlobalSystem tree.
        setting.Setup<Setting>(s =>
        {
            s.volume = music; s.DebugMode = log; s.Changevolume = volume;
            s.ChangeScienceMode = science; s.ChangeDebugMode = debug;
        });
        Obj("EnterPlant", canvas, typeof(Button), typeof(EnterPlant));
    }

    static void Surface()
    {
        // This builder serves both 星球地表 and 地球地表.
        var canvas = Obj("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster));
        var res = Txt("PlanetResources", canvas, "", typeof(CanvasGroup));
        var simple = Txt("SimplePlanetResources", canvas, "", typeof(CanvasGroup));
        // The detailed resource view starts shown and the simple one hidden; ChangeResourcevisual
        // gets both so it can swap their alphas.
        res.C<CanvasGroup>().alpha = 1;
        simple.C<CanvasGroup>().alpha = 0;
        Obj("ResourceVisual", canvas, typeof(Button), typeof(ChangeResourcevisual))
            .Setup<ChangeResourcevisual>(c => { c.normal = res; c.simple = simple; });
        Txt("TimeLine", canvas, "", typeof(TimeLine));

        // The build panel starts visible (hidden is false); the HideBuildPanel button has a
        // HidePlane of its own that points at this panel.
        var build = Panel("BuildPanel", canvas, false);
        Obj("HideBuildPanel", canvas, typeof(Button), typeof(HidePlane)).Setup<HidePlane>(h => h.NeedHide = build);
        // Only 未选中 is listed here; the BuildingInform on Control appends the unlocked building
        // names to this dropdown.
        var list = Drop("BuildingsList", build, "未选中");
        Txt("IsBuildable", build, "未选中对象");
        // The nested objects give the path BuildingScrollView/Viewport/Content/Text.
        Txt("Text", Obj("Content", Obj("Viewport", Obj("BuildingScrollView", build))));
        Obj("CreateMap", canvas, typeof(Button));
        // MapGenerator.GenerateMap finds the object named InputSeed and reads the seed from its
        // TranslateSeed.
        Obj("InputField", Obj("InputSeed", canvas, typeof(TranslateSeed)), typeof(InputField));
        // Where is a registered scene name (太空), and Where_Actually is 宇宙.
        Obj("ToSpace", canvas, typeof(Button), typeof(ChangeScreen))
            .Setup<ChangeScreen>(c => { c.Where = "太空"; c.Where_Actually = "宇宙"; });

        // ScienceLab: a ScienceBtn per building; children 0 name, 1/0 lock, 2/0 output, 3/0 saving, 4 cost.
        var lab = Obj("ScienceLab", canvas, typeof(CanvasGroup));
        // The lab starts invisible (alpha 0).
        lab.C<CanvasGroup>().alpha = 0;
        // Names yields 5 surface, 3 orbital and 3 star buildings, so 11 research buttons are made,
        // each tagged ScienceBtn.
        foreach (var n in Names())
        {
            var b = Obj("研究-" + n, lab, typeof(Button), typeof(DevelopBuildingLevel));
            b.tag = "ScienceBtn";
            // Each button costs 100 science points and 10 bytes.
            b.Setup<DevelopBuildingLevel>(d => { d.SciencePointCost = ResearchScience; d.BytePointCost = ResearchBytes; });
            Txt("Name", b, n);
            // Creation order sets the child indices: Name is 0, Unlock 1, Output 2, Consume 3 and
            // Cost 4. Reordering these lines changes the indices the layout above relies on.
            foreach (var s in new[] { "Unlock", "Output", "Consume" }) Txt("Text", Obj(s, b, typeof(Button)));
            Txt("Cost", b);
        }
        // Raising the industry level costs 1 science point and 0 bytes.
        Txt("GlobalLevel", canvas, "", typeof(DevelopGlobalLevel))
            .Setup<DevelopGlobalLevel>(d => { d.SciencePointCost = LevelScience; d.BytePointCost = LevelBytes; });

        Obj("Variable Joystick", canvas, typeof(VariableJoystick));
        var mini = Obj("MiniMap", canvas, typeof(RectTransform), typeof(Change_MM_Panel));
        var view = Obj("MiniMapView", mini);
        // The minimap view starts inactive; Change_MM_Panel gets both the panel and the view.
        view.SetActive(false);
        mini.Setup<Change_MM_Panel>(m => { m.plane = mini; m.MMV = view; });
        mini.C<RectTransform>().sizeDelta = new Vector2(80, 210);
        var height = Obj("MiniMapHeight", mini, typeof(Slider), typeof(ChangeMiniMapHeight)).C<Slider>();
        // The height slider ranges from 5 to 100 and starts at 20.
        height.minValue = 5; height.maxValue = 100; height.value = 20;

        // The world: cameras, the Map-tagged surface root, the player, the preview objects.
        var miniCam = Obj("MiniMapCamera", null, typeof(Camera)).At(0, 50, 0);
        // The minimap camera starts disabled and is handed to Hidden on Control.
        miniCam.C<Camera>().enabled = false;
        Obj("Camera", null, typeof(Camera)).At(0, 20, -20);
        // The name matches how Instantiate names a copy of the 地表 prefab, and the Map tag marks it
        // as the surface root.
        Obj("地表(Clone)", null).tag = "Map";
        // Player builds the camera rig on this object, which is then placed at (0, 10, 0) and
        // turned 45 degrees about y.
        var p = Player(Obj("Player", null)).At(0, 10, 0);
        p.transform.Rotate(0, 45, 0);
        // Look gives CubePre a quad mesh and a green material, and it sits at y = -100.
        Obj("CubePre", null).Look(Color.green).At(0, -100, 0);

        var control = Obj("Control", null, typeof(AudioSource), typeof(BuildingList), typeof(BuildingInform),
            typeof(IndefinBuildingList), typeof(ChooseBuildings), typeof(Hidden));
        // SurfaceBuildings returns fresh records each call, so IndefinBuildingList's in-place
        // scaling never touches another scene's copy.
        control.Setup<BuildingInform>(b => { b.building_data = SurfaceBuildings(); b.BuildingsList = list; });
        // The selection material is green with alpha 0.5.
        control.Setup<ChooseBuildings>(c => { c.Audio = control.C<AudioSource>(); c.myMaterial = Mat(new Color(0, 1, 0, 0.5f)); });
        control.Setup<Hidden>(h => h.Camera = miniCam);

        // MapPreview and MeshPreview are the texture and mesh targets that MapDisplay draws on,
        // placed at y = -50 and y = -60.
        var preview = Obj("MapPreview", null).Look(Color.white).At(0, -50, 0);
        var mesh = Obj("MeshPreview", null).Look(Color.white).At(0, -60, 0);
        var gen = Obj("MapGenerator", null, typeof(CreateMap), typeof(MapGenerator), typeof(MapDisplay), typeof(CubeGenerator));
        // player and mapList are the prefab objects made in Prefabs, not the Player made above.
        // Register must run first, or these fields are null.
        gen.Setup<CreateMap>(c => { c.Player = player; c.Map_List = mapList; });
        gen.Setup<MapDisplay>(d =>
        {
            d.textureRender = preview.C<MeshRenderer>();
            d.meshFilter = mesh.C<MeshFilter>(); d.meshRenderer = mesh.C<MeshRenderer>();
        });
    }

    static System.Collections.Generic.IEnumerable<string> Names()
    {
        // Surface names come first, then orbital, then star, which sets the order of the research
        // buttons.
        foreach (var b in SurfaceBuildings()) yield return b.name;
        foreach (var b in OrbitalBuildings()) yield return b.name;
        foreach (var b in StarBuildings()) yield return b.name;
    }

    static void Space()
    {
        var canvas = Obj("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster));
        Txt("TimeLine", canvas, "", typeof(TimeLine));
        Txt("PointResources", canvas);
        Txt("SolarName", canvas);
        Txt("PlanetInformation", canvas);
        Slots(canvas);
        Obj("OpenPlantView", canvas, typeof(Button), typeof(ChangeScreen))
            .Setup<ChangeScreen>(c => { c.Where = "星球地表"; c.Where_Actually = "地球地表"; });

        // The three panels FocusPlanet shows and hides.
        var starPanel = Panel("星系建筑", canvas, false);
        // Only the star panel starts visible; FocusPlanet switches between the three panels.
        var orbitPanel = Panel("轨道建造", canvas, true);
        var culturePanel = Panel("星球文明", canvas, true);
        var starList = Drop("SolarBuildingsList", starPanel, "未选中");
        var starText = Txt("OrbitBuildings_Solar", starPanel);
        var pic = Obj("SolarBuildingPicture", starPanel);
        var list = Drop("BuildingsList", orbitPanel, "未选中");
        var orbitText = Txt("OrbitBuildings", orbitPanel);
        var built = Txt("OrbitBuildingsList", orbitPanel);
        // No options are given, so the caption stays empty until cultures are added.
        var cultures = Drop("CulturesList", culturePanel);
        var culturePlane = Obj("Culturesplane", culturePanel);
        // Culturesplane starts inactive; CultureInform gets it along with the dropdown.
        culturePlane.SetActive(false);
        var vide = Obj("Vide", null, typeof(VIDE_Assign));

        // Galaxy: the star systems, each clickable; 开普勒 is home and can't be entered.
        var galaxy = Obj("Galaxy", null);
        // Each tuple holds a name, the level needed, and x and z. 太阳 needs 0, 半人马 needs 2 and 天狼
        // needs 20.
        foreach (var (n, need, x, z) in new[] { ("太阳", 0, 0f, 0f), ("开普勒", 0, 30f, 0f), ("半人马", 2, -30f, 20f), ("天狼", 20, 0f, 40f) })
        {
            var s = Obj(n, galaxy, typeof(SphereCollider), typeof(SelfCycle), typeof(SelectSolar)).Look(Color.yellow).At(x, 0, z);
            s.C<SelectSolar>().LevelNeed = need;
            // The stars are scaled up threefold.
            s.transform.localScale = new Vector3(3, 3, 3);
        }
        Obj("Galaxy Camera", null, typeof(Camera)).At(0, 60, -60);
        var solar = Obj("Solar", null);
        var mid = Obj("mid", solar);
        Txt("SolarResources", solar);
        var mainCam = Obj("Solar Camera", solar, typeof(Camera)).At(0, 150, -150);
        // The Solar tree with its mid anchor starts inactive; SolarGenerator gets Galaxy, Solar
        // and mid.
        solar.SetActive(false);
        var focus = Obj("Focus Camera", null, typeof(Camera));
        // The focus camera starts inactive and is handed to FocusPlanet together with the solar
        // camera.
        focus.SetActive(false);

        // Mesh combining on start.
        var nebula = Obj("星云", null, typeof(Faster)).At(0, -30, 0);
        var belt = Obj("小行星带", null, typeof(CombineMesh)).At(0, -40, 0);
        // Three children are made for each group, at x = 0, 5 and 10. Look gives each its own quad
        // mesh and material, which the Faster and CombineMesh components combine.
        for (int i = 0; i < 3; i++)
        {
            Obj("星云" + i, nebula).Look(Color.magenta).At(i * 5, -30, 0);
            Obj("小行星" + i, belt).Look(Color.gray).At(i * 5, -40, 0);
        }

        // BackControl is not named Control, so its BuildingInform only holds its own fresh copy of
        // the orbital catalogue.
        Obj("BackControl", null, typeof(BuildingInform)).C<BuildingInform>().building_data = OrbitalBuildings();
        var control = Obj("Control", null, typeof(SolarGenerator), typeof(ChooseSolarBuilding), typeof(SolarBuilding),
            typeof(FocusPlanet), typeof(IndefinBuildingList), typeof(BuildingList), typeof(BuildingListSolar),
            typeof(BuildingInform), typeof(BuildingInformSolar), typeof(CultureInform), typeof(CultureIf));
        control.Setup<SolarGenerator>(s => { s.Galaxy = galaxy; s.Solar = solar; s.mid = mid; });
        control.Setup<ChooseSolarBuilding>(c =>
        {
            c.OrbitBuildings = orbitText; c.OrbitBuildings_Solar = starText;
            c.BuildingListText = list; c.BuildingListText_Solar = starList; c.BuildingListPic_Solar = pic;
        });
        control.Setup<SolarBuilding>(s => { s.OrbitBuildingsList = built; s.desk = mid; });
        control.Setup<FocusPlanet>(f =>
        {
            f.MainCamera = mainCam; f.Camera = focus;
            f.星系建筑 = starPanel; f.轨道建造 = orbitPanel; f.星球文明 = culturePanel;
        });
        // Control gets a second, separate copy of the orbital records, and the star catalogue goes
        // to BuildingInformSolar.
        control.Setup<BuildingInform>(b => { b.building_data = OrbitalBuildings(); b.BuildingsList = list; });
        control.Setup<BuildingInformSolar>(b => { b.building_data_Solar = StarBuildings(); b.BuildingsList = starList; });
        control.Setup<CultureInform>(c => { c.CulturesList = cultures; c.Culturesplane = culturePlane; c.Vide = vide; c.data = Cultures(); });
        control.Setup<CultureIf>(c => { c.Vide = vide; c.Control = control; });

        // The dialogue is built under the culture panel, using the CulturesList dropdown and the
        // Vide object made above.
        Dialogue(culturePanel, cultures, vide);
    }
}

public static partial class Game
{
    // The culture talk: ListenTalk reads the dialogue line in its own Text (the TalkInput field
    // writes it there, as the dialogue would), the handler holds the dialogue's conversations, and
    // the choice buttons report to the demo controller.
    static void Dialogue(GameObject parent, GameObject cultures, GameObject vide)
    {
        // The ListenTalk object holds the Text, the dialogue handler and ListenTalk together, so
        // each of them can find the others on one object.
        var talk = Txt("ListenTalk", parent, "", typeof(QD_DialogueHandler), typeof(ListenTalk));
        var newList = Obj("NewList", talk);
        // NewList starts inactive.
        newList.SetActive(false);
        // QD_Dialogue derives from UnityEngine.Object and is made with new, holding two
        // conversation names.
        var dialogue = new QD_Dialogue();
        dialogue.name = "文明对话";
        dialogue.Conversations.AddRange(new[] { "初次训练", "详细说明" });
        var handler = talk.C<QD_DialogueHandler>();
        handler.dialogue = dialogue;
        talk.Setup<ListenTalk>(l => { l.text = talk.C<Text>(); l.NewList = newList; l.CulturesList = cultures; l.handler = handler; l.Vide = vide; });
        // Typing into TalkInput copies the string into the ListenTalk Text, where ListenTalk reads
        // the line.
        Obj("TalkInput", talk, typeof(InputField)).C<InputField>().onValueChanged.AddListener(s => talk.C<Text>().text = s);
        var demo = Obj("QD_ChoiceButtons", parent, typeof(QD_DialogueDemo)).C<QD_DialogueDemo>();
        demo.handler = handler;
        for (int i = 0; i < 2; i++)
        {
            // Each QD_ChoiceButton gets its own number, 0 or 1, and reports to the demo
            // controller.
            int n = i;
            Txt("Choice" + i, demo.gameObject, "选项" + i, typeof(Button), typeof(QD_ChoiceButton))
                .Setup<QD_ChoiceButton>(b => { b.number = n; b.demo = demo; });
        }
    }
}
