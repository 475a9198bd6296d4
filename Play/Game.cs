/*
 * The start's host part: it registers the scene builders (Scenes.cs), the blank placeholder prefabs
 * that Resources.Load returns, and holds the small helpers that make objects the way the Inspector
 * would hold them. The game data the scenes hold is in Data.cs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    /// <summary>Registers every scene builder and every placeholder prefab; may run again after Host.Reset().</summary>
    public static void Register()
    {
        Host.RegisterScene("开始菜单", Menu);
        Host.RegisterScene("星球地表", Surface);
        Host.RegisterScene("地球地表", Surface);
        Host.RegisterScene("太空", Space);
        Prefabs();
    }

    // A named object under parent (a scene root when parent is null) with the components given.
    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    static T C<T>(this GameObject go) where T : Component { return go.GetComponent<T>(); }

    static GameObject At(this GameObject go, float x, float y, float z) { go.transform.position = new Vector3(x, y, z); return go; }

    // An object with a Text (and more components) showing text.
    static GameObject Txt(string name, GameObject parent, string text = "", params Type[] components)
    {
        var go = Obj(name, parent, components);
        go.AddComponent<Text>().text = text;
        return go;
    }

    // A Dropdown whose caption is its Label child; the first option is 未选中 unless none given.
    static GameObject Drop(string name, GameObject parent, params string[] options)
    {
        var go = Obj(name, parent);
        var d = go.AddComponent<Dropdown>();
        d.captionText = Txt("Label", go).C<Text>();
        foreach (var o in options) d.options.Add(new Dropdown.OptionData(o));
        d.value = 0;
        if (options.Length > 0) d.captionText.text = options[0];
        return go;
    }

    // A panel with a CanvasGroup that a HidePlane on itself shows and hides.
    static GameObject Panel(string name, GameObject parent, bool hidden)
    {
        var go = Obj(name, parent, typeof(CanvasGroup), typeof(HidePlane));
        go.C<HidePlane>().NeedHide = go;
        go.C<HidePlane>().IsHide = hidden;
        var g = go.C<CanvasGroup>();
        g.alpha = hidden ? 0 : 1; g.interactable = g.blocksRaycasts = !hidden;
        return go;
    }

    static GameObject Setup<T>(this GameObject go, Action<T> set) where T : Component { set(go.C<T>()); return go; }

    static Material Mat(Color c)
    {
        var m = new Material(Shader.Find("Standard"));
        m.color = c;
        return m;
    }

    // A renderer with a material of its own, and a one-quad mesh for the mesh combiners.
    static GameObject Look(this GameObject go, Color c)
    {
        if (!go.C<MeshFilter>()) go.AddComponent<MeshFilter>();
        if (!go.C<MeshRenderer>()) go.AddComponent<MeshRenderer>();
        go.C<MeshFilter>().sharedMesh = Quad;
        go.C<MeshRenderer>().sharedMaterial = Mat(c);
        return go;
    }

    static Mesh quad;
    static Mesh Quad
    {
        get
        {
            if (quad != null) return quad;
            quad = new Mesh();
            quad.vertices = new[] { new Vector3(-.5f, 0, -.5f), new Vector3(.5f, 0, -.5f), new Vector3(-.5f, 0, .5f), new Vector3(.5f, 0, .5f) };
            quad.triangles = new[] { 0, 2, 1, 2, 3, 1 };
            quad.RecalculateNormals();
            return quad;
        }
    }

    // A placeholder prefab registered under its Resources path, named after the path's last part.
    static GameObject Res(string path, string tag, int layer, params Type[] components)
    {
        var go = Host.Prefab(path.Substring(path.LastIndexOf('/') + 1));
        go.tag = tag;
        go.layer = layer;
        foreach (var t in components) go.AddComponent(t);
        Host.AddResource(path, go);
        return go;
    }

    static readonly Type[] Block = { typeof(BoxCollider), typeof(MeshRenderer), typeof(Build) };

    static void Prefabs()
    {
        quad = null;
        Res("通用地形/Chunk", "Untagged", 0);
        Res("通用地形/地基", "Base", 7, Block);
        foreach (var n in new[] { "水", "冰", "液氮" }) Res("通用地形/" + n, "Water", 7, Block);
        foreach (var n in new[] { "灰土", "黄土", "绿地", "沃土", "冻土" })
            foreach (var s in new[] { "", "-", "--" }) Res("通用地形/" + n + s, "Cube", 7, Block);
        foreach (var n in new[] { "地面", "其它", "高地" }) Res("地球地表地形/" + n, "Cube", 7, Block);
        foreach (var n in new[] { "铁矿", "煤炭", "氦-3", "瓦斯气泉" }) Res("通用矿物/" + n, "Cube", 7, Block);
        Res("地表建筑/地基", "CubeAndBuilding", 8, Block).Look(Color.gray);
        foreach (var n in new[] { "树木", "草", "花", "丛林木", "雪松", "枯木" }) Res("地表建筑/" + n, "Building", 8, Block);
        foreach (var b in SurfaceBuildings())
            if (b.name != "地基") Res("地表建筑/" + b.name, "Building", 8, Block).Look(Color.white);
        foreach (var b in OrbitalBuildings()) Res("太空建筑/" + b.name, b.Huge ? "SolarBuildingsHuge" : "SolarBuildings", 0).Look(Color.cyan);
        foreach (var b in StarBuildings()) Res("太空建筑/" + b.name, b.Huge ? "SolarBuildingsHuge" : "SolarBuildings", 0).Look(Color.yellow);
        Res("星球/行星/通用行星", "Untagged", 0).Look(Color.blue);
        Res("星球/行星/通用卫星", "Untagged", 0).Look(Color.gray);
        Res("星球/恒星/黄矮星", "Untagged", 0).Look(Color.yellow);
        Res("星球/恒星/白矮星", "Untagged", 0).Look(Color.white);
        player = Player(Host.Prefab("Player"));
        mapList = Host.Prefab("地表");
        mapList.tag = "Map";
        Obj("Camera", mapList, typeof(Camera));
    }

    static GameObject player, mapList;

    // The player rig: CameraX turns (yaw) the god view and holds CameraY (pitch); OneCamera is the
    // first-person camera, off until Movement.changest.
    static GameObject Player(GameObject p)
    {
        p.tag = "Player";
        var x = Obj("CameraX", p);
        var y = Obj("CameraY", x, typeof(Camera)).At(0, 10, -10);
        var one = Obj("OneCamera", p, typeof(Camera));
        one.SetActive(false);
        var m = p.AddComponent<Movement>();
        m.forwardSpeed = 5; m.backwardSpeed = 3; m.rotateSpeed = 100;
        m.onecarmera = one; m.godcarmera = x; m.CameraX = x.transform; m.CameraY = y.transform;
        var s = p.AddComponent<CameraSwitch>();
        s.CameraX = x.transform; s.CameraY = y.transform;
        return p;
    }
}
