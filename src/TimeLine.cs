/*
 * Writes the current in-game date, the global industry level and five point totals from
 * GlobalEco's MapList into this object's Text each time ChangeTime is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeLine : MonoBehaviour
{
    GameObject globaleco;

    void Awake()
    {
        // GameObject.Find only sees active objects, so GlobalEco must be active at Awake for
        // ChangeTime to work.
        globaleco=GameObject.Find("GlobalEco");
    }

    public void ChangeTime(){
        MapList.Time t=globaleco.GetComponent<MapList>().all.data.time_data;
        int l=globaleco.GetComponent<MapList>().all.data.science_data.GlobalLevel;
        MapList.Point p=globaleco.GetComponent<MapList>().all.data.point_data;

        // Each point value is cast to int, which truncates it, so 12.9 is shown as 12.
        GetComponent<Text>().text = t.time_year.ToString()+"年 "+t.time_month.ToString()+"月 "+t.time_day.ToString()+"日 "
        +"产业等级: < "+l.ToString()+" >\n科技点数："+((int)p.science_point).ToString()+"比特点数："
        +((int)p.byte_point).ToString()+"合金点数："+((int)p.alloy_point).ToString()
        +"行政点数："+((int)p.admin_point).ToString()+"货币点数："+((int)p.money_point).ToString();
    }

}
