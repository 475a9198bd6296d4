/*
 * Shows and raises the global industry level kept in the science data on GlobalEco. The next
 * upgrade costs each base value times the square of the current level, so with a science base of
 * 10, level 3 costs 90 and level 4 costs 160.
 */
using UnityEngine;
using UnityEngine.UI;

public class DevelopGlobalLevel : MonoBehaviour
{
    public int SciencePointCost;
    public int BytePointCost;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void ShowLevel()
    {

        GameObject global = GameObject.Find("GlobalEco");


        GameObject levelText = GameObject.Find("GlobalLevel");
        int level = global.GetComponent<MapList>().all.data.science_data.GlobalLevel;

        levelText.GetComponent<Text>().text = "产业等级: < " + level.ToString() + " >\n升级到下一级需要科研点："+(SciencePointCost*level*level).ToString() + "\n升级到下一级需要比特：" + (BytePointCost * level * level).ToString();

    }

    public void Develop()
    {
        GameObject global = GameObject.Find("GlobalEco");
        //数据读写
        MapList.Point Point = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.point_data;


        int level = global.GetComponent<MapList>().all.data.science_data.GlobalLevel;
        // The cap works as it does for building upgrades: any level below 100 can be raised, and
        // any level at all can be raised when the PlayerPrefs float under this key is 0 or
        // missing.
        if (level < 100 || PlayerPrefs.GetFloat("科研瓶颈") == 0)
        {
            if (Point.science_point >= SciencePointCost * level * level && Point.byte_point >= BytePointCost * level * level)
            {
                Point.science_point -= SciencePointCost * level * level;
                Point.byte_point -= BytePointCost * level * level;
                level++;
                // level is a local copy of the int field, so the new value must be written back
                // before ShowLevel reads it.
                global.GetComponent<MapList>().all.data.science_data.GlobalLevel = level;
                ShowLevel();
            }
        }

    }


}
