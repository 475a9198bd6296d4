/*
 * Handles a click on a star-system object in the galaxy view. It first moves a shared outline
 * highlight to the clicked object. If the global level read from the GlobalEco MapList meets this
 * object's LevelNeed, it stores the system name on the Control object's SolarGenerator, updates
 * the SolarName label, turns the Galaxy Camera toward the object and calls CheckSolarExist.
 * CheckSolarExist looks up the clicked name in MapList's sun_data and, only when no entry has that
 * name, appends a new star with randomly rolled planets, buffs and satellites. Because this data
 * lives in the shared MapList, a later accepted click on the same name finds the entry and does
 * not roll again. The object named 开普勒 takes a separate path and never gets generated data from
 * this code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Each clickable star-system object carries one of these. The object's name is both the key into
/// sun_data and the prefix of every generated body name, so renaming the object in the scene makes
/// it a different system as far as the data is concerned.
/// </summary>
public class SelectSolar : MonoBehaviour
{
    /// <summary>
    /// Starts false for each component and is set only by the scan in CheckSolarExist. The
    /// generation path does not set it; the next scan finds the new entry by name and sets it then.
    /// </summary>
    bool exist;
    
    /// <summary>
    /// Unity calls this when the mouse button goes down over this object's collider, so the object
    /// needs a Collider for clicks to register. The outline always moves first, even when the level
    /// check later refuses entry, so the highlighted system is not necessarily the one stored on
    /// SolarGenerator. Clicking the already highlighted object destroys its Outline and adds a
    /// fresh one, so it stays outlined.
    /// </summary>
    void OnMouseDown()
    {
        // The level is read on every click, including clicks on 开普勒 where it is never used.
        // GameObject.Find returns null when no object has that name, so this chain throws if
        // GlobalEco or its MapList is absent; the same holds for every Find below.
        int globallevel=GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.science_data.GlobalLevel;//全局科技

        //描边
        if (solar_oldobj == null)
        {
            // This branch is taken on the first click of the session and also when the previously
            // outlined object has been destroyed, because Unity's == null check on a destroyed
            // GameObject also reports null.
            this.gameObject.AddComponent<Outline>();
            // solar_oldobj is static, so one slot is shared by every SelectSolar in the scene.
            // That sharing is what lets a click on one system remove the Outline that a click on
            // another system added.
            solar_oldobj = this.gameObject;
        }
        else
        {

            //清除原来的描边效果
            DestroyImmediate(solar_oldobj.GetComponent<Outline>());
            //给新的物体添加描边组件
            this.gameObject.AddComponent<Outline>();
            //更新描边物体
            solar_oldobj = this.gameObject;
        }

        //处理点击事件
        if (this.gameObject.name != "开普勒") 
        {    
            // Entry is allowed when the level is equal to or above LevelNeed. For example, with
            // LevelNeed 3, a level of 3 passes and a level of 2 is refused. If LevelNeed is left
            // at 0, any non-negative level passes.
            if(globallevel>=LevelNeed)
            {
            // Only this accepted branch writes SolarGenerator.SolarName, so a refused click leaves
            // the previously stored name in place.
            GameObject.Find("Control").GetComponent<SolarGenerator>().SolarName = this.gameObject.name;
            
            // The label reads 当前选中：<name>系. The refused branch builds the same prefix and then
            // appends the level requirement.
            GameObject.Find("SolarName").GetComponent<Text>().text = "当前选中：" + this.gameObject.name + "系";
            // LookAt rotates the camera in place to face this object and does not move it.
            // CheckSolarExist runs after this and only on an accepted click, so a system's data is
            // created the first time the system is entered, not when it is merely clicked.
            GameObject.Find("Galaxy Camera").transform.LookAt(this.transform.position);
            //检查星球数据表中是否存在该星系
            CheckSolarExist();
            }
            else
            {
                // The text tells the player they will really enter the last chosen system. That
                // follows from SolarGenerator.SolarName not being written on this path. LevelNeed
                // appears between < and >, for example <3> when LevelNeed is 3.
                GameObject.Find("SolarName").GetComponent<Text>().text = "当前选中：" + this.gameObject.name + "系"+"\n"+"但是这个星系需要产业等级高于或等于 <" + LevelNeed.ToString() + "> 才能进入,因此你实际上会进入你上次选择的星系!";
                MessageBoxV2.AddMessage("无法进入该恒星系，产业等级过低", 3);
            }

        }
        else
        {

            //处理开普勒星系点击事件
            GameObject.Find("SolarName").GetComponent<Text>().text = "这里是家";
            // 开普勒 skips both the level check and CheckSolarExist. No name is stored on
            // SolarGenerator, the camera does not turn, and no sun_data entry is created for it
            // here.
            MessageBoxV2.AddMessage("任务还未完成", 3);

        }
    }

    /// <summary>
    /// This is the per-object minimum for GlobalLevel. Because it is public, Unity serializes it,
    /// so each system object can be given its own requirement in the Inspector.
    /// </summary>
    public int LevelNeed;
    /// <summary>
    /// This is the object currently carrying the Outline added by this script. It is shared across
    /// all instances and is overwritten on every click.
    /// </summary>
    static GameObject solar_oldobj;

    /// <summary>
    /// Works in two phases. First, a full scan of sun_data sets exist on any name match. Then, if
    /// nothing matched, one star is appended and its planets are filled in by finding that entry
    /// again by name. Every roll below is a separate UnityEngine.Random.Range(0f, 1f) draw, and the
    /// float Range can return both ends, so a test such as &lt;= 0.1f succeeds about 10% of the
    /// time.
    /// </summary>
    void CheckSolarExist()
    {
        //检查星球数据表中是否存在该星系


        foreach (MapList.Sun_List i in GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.sun_data)
        {
            // The match is exact, case-sensitive string equality with the GameObject name. The
            // loop has no break, so it walks the whole list even after finding a match.
            if (i.sun_name == this.gameObject.name)
            {
                // Nothing in this class resets exist. Once this instance has seen its entry, it
                // will not generate again, even if that entry later leaves sun_data.
                exist = true;

            }
        }
        //不存在则创建
        if (!exist)
        {                                                                                                   
            // The Add to sun_data happens outside any foreach over that list; adding inside one
            // would make List<T> throw on the next iteration. Every new star starts as 黄矮星. The
            // radius is 5 to 15; for example, a roll of 0.8 gives sun_r = 8.
            GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.sun_data.Add(new MapList.Sun_List    //创建恒星,半径为0.5-1.5倍的地球半径*10（日地距离被放大了10倍）
            {
                sun_name = this.gameObject.name,
                sun_class = "黄矮星",
                sun_r = UnityEngine.Random.Range(0.5f,1.5f)*10,
            });       
            //随机生成白矮星
            if( UnityEngine.Random.Range(0f, 1f) >= 0.7)
            {
                // About 30% of new stars are reclassified, because the draw must be 0.7 or more
                // out of 0 to 1. Only the class changes, and sun_r keeps its earlier roll. The
                // loop reaches just the entry added above, because this branch runs only when the
                // scan found no entry with this name.
                foreach (MapList.Sun_List i in GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.sun_data)
                {
                    if (i.sun_name == this.gameObject.name)
                    {
                        // This overwrites the 黄矮星 set at creation. It is the only place a
                        // generated star gets a different class.
                        i.sun_class = "白矮星";
                    }
                }
            }
            
            // A third lookup by name reaches the new star. Adding to i.planet_data inside this
            // loop is allowed because only the nested planet list changes, not sun_data, which is
            // being enumerated. A1 is added with no roll, so every generated system has at least
            // one planet. From here on, i.planet_data[i.planet_data.Count - 1] means the planet
            // added most recently. Each planet's buffs and satellites must therefore be added
            // after that planet and before the next one, or they attach to the wrong planet.
            foreach (MapList.Sun_List i in GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.sun_data)
            {if(i.sun_name == this.gameObject.name)
                {
                    //创建一个坏星球，必然存在
                    i.planet_data.Add(new MapList.Planet_List
                    {
                        planet_name = this.gameObject.name + "A1",
                        planet_class = "真空陆地星",
                        planet_r = UnityEngine.Random.Range(0.5f,1.5f),
                        planet_d = UnityEngine.Random.Range(50f,200f),
                        planet_speed=UnityEngine.Random.Range(0f,10f)
                    });
                    //随机生成属性
                    if(UnityEngine.Random.Range(0f,1f) <= 0.1f)
                    {
                        // The three 10% buff rolls for A1 are independent, so the buffs can appear
                        // in any combination. None of the three appears about 0.9 × 0.9 × 0.9 ≈
                        // 73% of the time.
                        i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                        {
                            BuffName = "陨石撞击",
                            BuffActive = true,
                            BuffDiscribe = "由于没有大气保护，陨石能够直接撞击在星球表面。",
                        });

                    }
                    // Count - 1 still points to A1 here, because no other planet has been added in
                    // this branch yet.
                    if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                    {
                        i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                        {
                            BuffName = "氦-3",
                            BuffActive = true,
                            BuffDiscribe = "这颗星球具有一种非常高效的能源。",
                        });

                    }
                    // This is the third of A1's independent 10% rolls. It uses the same last-index
                    // lookup and does not depend on the two rolls above.
                    if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                    {
                        i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                        {
                            BuffName = "生命痕迹",
                            BuffActive = true,
                            BuffDiscribe = "这颗星球地底也许存在生命。",
                        });
                    }

                        // A single 1% roll adds two buffs together, so 中空地壳 and 决战兵器 either both
                        // appear on A1 or neither does. Counting this roll, A1 can hold from zero
                        // to five buffs.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.01f)
                    {
                        i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                        {
                            BuffName = "中空地壳",
                            BuffActive = true,
                            BuffDiscribe = "这颗星球竟然是中空的，曾经有智慧生命在此生活。",
                        });
                        // This is the second buff of the same 1% roll. Both buffs land on the same
                        // A1 entry, because nothing is added to planet_data between them.
                        i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                        {
                            BuffName = "决战兵器",
                            BuffActive = true,
                            BuffDiscribe = "该星球内部被完全掏空，使其成为了一颗行星级武器。",
                        });

                    }
                    //有没有卫星呢？使用随机数实现
                    //生成真实行星
                    if (UnityEngine.Random.Range(0f, 1f) <= 0.8f)
                    {
                        // B1 exists in about 80% of systems. Every later planet, C1 through E4, is
                        // added inside this same branch, so the roughly 20% of systems without B1
                        // end up with only A1. The expected planet count is 1 + 0.8 × (1 + 12 ×
                        // 0.1) = 2.76.
                        i.planet_data.Add(new MapList.Planet_List
                        {
                            planet_name = this.gameObject.name + "B1",
                            planet_class = "碳气陆地星",
                            planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                            planet_d = UnityEngine.Random.Range(50f, 200f),
                            planet_speed = UnityEngine.Random.Range(0f, 10f)
                        });
                        //随机生成属性
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            // B1's buff rolls follow A1's pattern. They target B1 because it is
                            // the planet added last.
                            i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                            {
                                BuffName = "碳素大气",
                                BuffActive = true,
                                BuffDiscribe = "这颗星球的大气层非常浓厚，但可惜没有氧气",
                            });

                        }
                        // This is B1's second independent 10% buff roll. B1 can therefore have
                        // zero, one or two rolled buffs, and has both about 1% of the time.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                            {
                                BuffName = "液化天然气",
                                BuffActive = true,
                                BuffDiscribe = "一种落后的化石能源。",
                            });

                        }
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            
                            // Satellites go into the last planet's satellite_data, not into
                            // planet_data, so they do not change which planet Count - 1 points to.
                            // A satellite's radius (0.2 to 0.5) and distance (20 to 40) come from
                            // narrower ranges than a planet's.
                            i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                            {
                                satellite_name = this.gameObject.name + "B1-卫1",
                                satellite_class = "真空陆地星",
                                satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                satellite_d = UnityEngine.Random.Range(20f, 40f),
                                satellite_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                        }
                        // The two satellite rolls are independent. A planet can get 卫1 only, 卫2
                        // only, both or neither, so 卫2 can exist without 卫1 despite the numbering.
                        // Both appear about 1% of the time.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                            {
                                satellite_name = this.gameObject.name + "B1-卫2",
                                satellite_class = "碳气陆地星",
                                satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                satellite_d = UnityEngine.Random.Range(20f, 40f),
                                satellite_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                        }
                        // Twelve optional planets follow: C1 to C4, D1 to D4 and E1 to E4. Each
                        // has its own independent 10% roll, so any subset can appear. They are
                        // appended in code order no matter which are skipped, so list position
                        // stops matching the suffix once some are missing. For example, with C1
                        // skipped, C2 sits at index 2 right after B1.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            // Every optional planet follows one template. The planet is added
                            // first, then two buff rolls and two satellite rolls target it through
                            // Count - 1, all before the next planet roll.
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "C1",
                                planet_class = "温带陆地星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // C1's buffs rely on C1 being the last entry. Any satellites added
                                // to C1 below do not disturb that, because they go into its own
                                // satellite_data.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "平平无奇",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球非常普通，没有研究价值。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "晶矿洞穴",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球存在着很多充满矿物的洞穴。",
                                });
                            }
                            // A satellite name joins the object name, the host planet's suffix and
                            // 卫1 or 卫2; for an object named X, this gives XC1-卫1. The host suffix
                            // is typed by hand in each block. A copied block used for a new planet
                            // needs that suffix changed in the planet name and in both satellite
                            // names, or bodies end up sharing a name.
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {

                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "C1-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            // This is C1's second satellite roll, with the same ranges as the
                            // first. The two satellites differ only in suffix and class.
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "C1-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                        }
                        // C2 appears in about 8% of systems overall: 80% for B1 times 10% for its
                        // own roll. The same 8% holds for every optional planet from here to E4.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "C2",
                                planet_class = "温带大洲星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // C2's buffs depend only on C2 being present. Whether C1 or its
                                // buffs were rolled has no effect, because every draw is separate.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "奔流大河",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的河流汹涌而难以约束。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "大江东去",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的所有河流都流向东方。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "C2-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "C2-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                        }
                        // Like every optional planet, C3's roll does not depend on whether C1 or
                        // C2 were added. Its block is self-contained: the planet, two buffs and
                        // two satellites.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "C3",
                                planet_class = "温带群岛星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // This uses the same 10% buff pattern. It targets C3 through Count
                                // - 1 because nothing has been appended to planet_data since C3.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "迷雾之岛",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球上的岛屿大多终日弥漫着迷雾，使人迷失方向。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f,1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "宝藏之岛",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球上的岛屿大多埋藏着宝藏，虽然大多数只是一些贵金属，但也有很多具有研究价值的文物。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "C3-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "C3-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                        }
                        // C4 closes the C group. Given B1, the chance that none of the twelve
                        // optional planets appears is 0.9^12 ≈ 28%.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "C4",
                                planet_class = "温带海洋星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // C4's buffs are rolled the same way as C3's. Only the texts and
                                // the target planet differ.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "无处落脚",
                                    BuffActive = true,
                                    BuffDiscribe = "大海啊，你全是水。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "淡水海洋",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的海水含盐量极少，可以直接引用。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "C4-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "C4-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }

                        }
                        // The D group repeats the C template with different classes and buff
                        // texts. The ranges are unchanged: radius 0.5 to 1.5, distance 50 to 200
                        // and speed 0 to 10.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "D1",
                                planet_class = "热带森林星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // D1's first buff is another separate 10% draw. It lands on D1
                                // because D1 was appended immediately before.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "吸水根系",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的水分几乎被根系发达的植物吸收一空。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "此处有熊",
                                    BuffActive = true,
                                    BuffDiscribe = "这里有熊，但是他们很可爱。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "D1-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "D1-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                        }
                        // planet_d is rolled separately for each planet, so two planets can draw
                        // equal or out-of-order distances. Nothing here sorts planet_data by
                        // distance or checks spacing between orbits.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "D2",
                                planet_class = "热带雨林星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // D2's buffs, like all rolled buffs here, are created with
                                // BuffActive already true.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "绿色沙漠",
                                    BuffActive = true,
                                    BuffDiscribe = "人们将热带雨林称之为绿色沙漠，而这颗星球的沙漠更多。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "昆虫天堂",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的氧气含量极高，因此生活在这里的昆虫也极其巨大。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "D2-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "D2-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                        }
                        // Each planet's scalar fields are set in its object initializer. buff_data
                        // and satellite_data are never assigned in this method but are added to
                        // right after creation, so this code relies on MapList.Planet_List giving
                        // each new entry its own non-null lists.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "D3",
                                planet_class = "热带群岛星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // D3's two buff rolls run before its satellite rolls. Either order
                                // would attach to the same planet, since neither adds to
                                // planet_data.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "孤立的海岛",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的岛屿之间远隔重洋万里，这给工业活动带来了很大难度。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "可口的水果",
                                    BuffActive = true,
                                    BuffDiscribe = "真的很甜。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "D3-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "D3-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                        }
                        // D4 ends the D group. Each optional planet carries on average 0.2 rolled
                        // buffs and 0.2 satellites, from two 10% rolls of each kind.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "D4",
                                planet_class = "热带海洋星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // D4's buff draws use the same <= 0.1f threshold as the rest of
                                // the D group.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "风暴",
                                    BuffActive = true,
                                    BuffDiscribe = "强烈的热带飓风无时无刻不在该星球的海洋上生成。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "二维海洋文明",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的海洋深处存在一个由海绵、海星、章鱼等物种构成的文明，但我们却不能和他们交流，因为我们与之处在不同的维度。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "D4-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "D4-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                }); ;
                            }
                        }
                        // E1 to E4 come last. Whenever present, they sit at the end of
                        // planet_data, after any C and D planets that were rolled.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "E1",
                                planet_class = "寒带陆地星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // E1's buffs and satellites follow the same template, each a
                                // separate 10% draw.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "冻结的地下水",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的地下水完全冻结了，这使得该星球的水资源更加拮据。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "化石遗骸",
                                    BuffActive = true,
                                    BuffDiscribe = "有证据表明，这颗星球曾经拥有比当前更多的水和丰富的生命形态。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "E1-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "E1-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                        }
                        // The chance that E2 is present with both of its buffs is 0.8 × 0.1 × 0.1
                        // × 0.1 = 0.08% of systems.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "E2",
                                planet_class = "寒带大洲星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                // This is E2's first buff roll. It is independent of E2's second
                                // buff and of both satellite rolls below.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "冰河世纪",
                                    BuffActive = true,
                                    BuffDiscribe = "该星球正处于冰期，气温比往年更低。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "长毛哺乳类",
                                    BuffActive = true,
                                    BuffDiscribe = "星球上生活着一些群居的长毛哺乳动物，但已处于灭绝的边缘。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "E2-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "E2-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                        }
                        // E3 keeps the template but uses a higher chance for its first buff; the
                        // rest of its rolls stay at 10%.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "E3",
                                planet_class = "寒带湖泊星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.3f)
                            {
                                // The 0.3f threshold makes 咸水湖 three times as likely as the other
                                // rolled buffs. About 30% of E3 planets get it, which is 0.8 × 0.1
                                // × 0.3 = 2.4% of all systems.
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "咸水湖",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的湖泊都是被冻结的盐水，不经过蒸馏无法饮用。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "无机盐结晶",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球各处散落着因凝固而析出的无机盐，这将有利于工业生产。",
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "E3-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "E3-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                        }
                        // E4 gets 千里冰封 as soon as it is added, with no roll. That makes it the
                        // only optional planet that always has at least one buff.
                        if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                        {
                            i.planet_data.Add(new MapList.Planet_List
                            {
                                planet_name = this.gameObject.name + "E4",
                                planet_class = "寒带冰封星",
                                planet_r = UnityEngine.Random.Range(0.5f, 1.5f),
                                planet_d = UnityEngine.Random.Range(50f, 200f),
                                planet_speed = UnityEngine.Random.Range(0f, 10f)
                            });
                            //随机生成属性
                            i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                            {
                                BuffName = "千里冰封",
                                BuffActive = true,
                                BuffDiscribe = "这颗星球完全被冰雪覆盖，几乎没有可用的陆地。",
                            });
                            // Count - 1 is still E4 here, because the fixed buff went into
                            // buff_data, not planet_data. 冰下生命 remains an ordinary 10% roll.
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].buff_data.Add(new MapList.Planet_Buff
                                {
                                    BuffName = "冰下生命",
                                    BuffActive = true,
                                    BuffDiscribe = "这颗星球的冰层下方生活着一些适应能力极强的生物。",
                                });
                            }
                            // E4's satellites are the last bodies generated. When this block ends,
                            // the method returns with exist still false for this call, and the new
                            // sun_data entry is the only record that generation ran.
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "E4-卫1",
                                    satellite_class = "真空陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                });
                            }
                            // Every roll here draws from Unity's shared UnityEngine.Random state.
                            // A generated system therefore depends on all earlier draws in the
                            // session and is not tied to the system's name.
                            if (UnityEngine.Random.Range(0f, 1f) <= 0.1f)
                            {
                                i.planet_data[i.planet_data.Count - 1].satellite_data.Add(new MapList.Satellite_List
                                {
                                    satellite_name = this.gameObject.name + "E4-卫2",
                                    satellite_class = "碳气陆地星",
                                    satellite_r = UnityEngine.Random.Range(0.2f, 0.5f),
                                    satellite_d = UnityEngine.Random.Range(20f, 40f),
                                    satellite_speed = UnityEngine.Random.Range(0f, 10f)
                                }); ;
                            }
                        }

                    }
                }
            }       
        }
                                                                                                           
    }
}
