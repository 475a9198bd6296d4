/*
 * Handles a click on a planet or moon: it finds the clicked object's record by name in the saved
 * sun data, computes the industry level needed to enter it, and either points the surface view,
 * camera focus and building tools at this object or shows a refusal. On success it fades the
 * chosen body to half opacity, restores the previous one and writes the body's details and active
 * buffs into the PlanetInformation text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SelectPlanet : MonoBehaviour
{
    private bool exist = false;
    //只会有一个obj
    static GameObject oldobj;

    private string sunname;
    private string planetclass;
    private float planet_r;
    private float planet_d;
    private int satellite_count;

    //Add 
    public List<MapList.Planet_Buff> buffdata;

    private Color hideColor = new Color(1, 1, 1, 0.5f);
    private Color showColor = new Color(1, 1, 1, 1);

    public float LevelNeed = 0;

    public float LevelNeedIndex=1;

    private void OnMouseDown()
    {
        GameObject global= GameObject.Find("GlobalEco");
        int sciencelevel = global.GetComponent<MapList>().all.data.science_data.GlobalLevel;


        // Matches this GameObject's name against planet and satellite names; if nothing matches,
        // the fields keep this object's values from its previous click or their defaults.
        foreach (var sun in global.GetComponent<MapList>().all.data.sun_data)
        {
            foreach (var planet in sun.planet_data)
            {
                if (planet.planet_name == this.name)
                {
                    //保存临时变量
                    planetclass = planet.planet_class;
                    planet_r= planet.planet_r;
                    planet_d= planet.planet_d;
                    satellite_count= planet.satellite_data.Count;
                    sunname=sun.sun_name;
                    // Keeps a reference to the saved list rather than a copy.
                    buffdata=planet.buff_data;
                    break;
                }
                foreach(var satellite in planet.satellite_data){
                    if (satellite.satellite_name == this.name)
                    {
                        planetclass = satellite.satellite_class;
                        planet_r= satellite.satellite_r;
                        planet_d= satellite.satellite_d;
                        satellite_count= 0;
                        sunname=sun.sun_name;
                        buffdata=satellite.buff_data;
                        break;
                    }
                }
            }
        }
         //验证条件
          if(sunname=="太阳")
          {
              // Bodies of the sun named 太阳 need a fifth of the normal level: a 寒带陆地星 needs 40
              // elsewhere but 8 here.
              LevelNeedIndex=0.2f;
          }else{
              LevelNeedIndex=1;
          }

          // Temperate land and continent classes need no level; any class not listed, including an
          // unmatched one, falls to the last branch and needs 100 times the index.
          if(planetclass =="温带陆地星" ||planetclass =="温带大洲星"){
              LevelNeed=0;
          }else if(planetclass =="温带群岛星" || planetclass =="温带海洋星"){
              LevelNeed=10*LevelNeedIndex;
          }else if(planetclass =="热带森林星" ||planetclass =="热带雨林星" ){
              LevelNeed=20*LevelNeedIndex;
          }else if(planetclass =="热带群岛星" || planetclass =="热带海洋星"){
              LevelNeed=30*LevelNeedIndex;
          }else if(planetclass =="寒带陆地星" ||planetclass =="寒带大洲星" ){
              LevelNeed=40*LevelNeedIndex;
          }else if(planetclass =="寒带湖泊星" || planetclass =="寒带冰封星"){
              LevelNeed=50*LevelNeedIndex;
          }else if(planetclass =="真空陆地星" || planetclass =="碳气陆地星"){
              LevelNeed=80*LevelNeedIndex;
          }else{
              LevelNeed=100*LevelNeedIndex;
          }

          //如果足够解锁
          if(sciencelevel>=LevelNeed ){
        // Tells the screen switcher which surface to open: this object's name plus 地表.
        GameObject.Find("OpenPlantView").GetComponent<ChangeScreen>().Where_Actually=this.name+"地表";

        //设置挂接
        GameObject.Find("Control").GetComponent<FocusPlanet>().Where = this.name;

        //查询物体
        GameObject.Find("Control").GetComponent<ChooseSolarBuilding>().Mid = this.gameObject;
        GameObject.Find("Control").GetComponent<SolarBuilding>().Mid = this.gameObject;

        //渐变不透明度使其避免遮挡行星

        //之前的星球恢复不透明
        if(oldobj!=null){
           // The previous body returns to full alpha while staying in Fade mode.
           for (int i = 0; i < oldobj.GetComponent<MeshRenderer>().materials.Length; i++)
           {
              ChangeRender.SetMaterialRenderingMode(oldobj.GetComponent<MeshRenderer>().materials[i], ChangeRender.RenderingMode.Fade);
              //设置不透明度
              oldobj.GetComponent<MeshRenderer>().materials[i].color = new Color(oldobj.GetComponent<MeshRenderer>().materials[i].color.r, oldobj.GetComponent<MeshRenderer>().materials[i].color.g,
                                                             oldobj.GetComponent<MeshRenderer>().materials[i].color.b, 1);

           }
        }

        //然后设置新的星球
        for (int i = 0; i < GetComponent<MeshRenderer>().materials.Length; i++)
        {
            // The 0.5 alpha only shows because each material is first switched to Fade mode.
            ChangeRender.SetMaterialRenderingMode(GetComponent<MeshRenderer>().materials[i], ChangeRender.RenderingMode.Fade);
            //设置不透明度
            GetComponent<MeshRenderer>().materials[i].color = new Color(GetComponent<MeshRenderer>().materials[i].color.r, GetComponent<MeshRenderer>().materials[i].color.g,
                                                           GetComponent<MeshRenderer>().materials[i].color.b, 0.5f);
        }
        //星球使用
        oldobj = this.gameObject;
        //加载信息文件

        Text info = GameObject.Find("PlanetInformation").GetComponent<Text>();

        //更改信息文件

        info.text = "当前选中：" + this.name + "\n" + "星球类型：" + planetclass + "\n" + 
        "星球面积：" + planet_r.ToString() + "\n" + "星球轨道半径："  +planet_d.ToString() + "\n" + 
        "星球卫星数：" + satellite_count.ToString()+ "\n";

        //验证是否为空
        if(buffdata!=null){
           //buff列表
           foreach (var buff in buffdata) {

              // Only buffs with BuffActive set are appended, one per line.
              if(buff.BuffActive)
              {
                 info.text+=buff.BuffName+":"+buff.BuffDiscribe+"\n";
              }
           }   
       }
          }else{
           // A refusal leaves the surface target, focus and highlight unchanged, so the earlier
           // selection stays in effect; the text reports the required level.
           GameObject.Find("PlanetInformation").GetComponent<Text>().text="当前选中:"+this.name+"\n"
            +"但是这个星球需要产业等级高于或等于 <"+LevelNeed.ToString()+"> 才能进入,因此你实际上会进入你上次选择的星球!";
         //弹窗确认
         MessageBoxV2.AddMessage("无法进入这个星球，产业等级过低",3);
          }
    }  
}
