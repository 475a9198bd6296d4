/*
 * Runs a building research button. It shows or hides the shared research panel and spends science
 * and byte points to unlock a building or raise its output or saving level. Each button names its
 * building by the text of child 0, which must equal a BuildingName in the science data, and keeps
 * its lock state in the text under child 1, which the unlock and upgrade methods read and write.
 * Costs come from this component's two base values.
 */
using UnityEngine;
using UnityEngine.UI;

public class DevelopBuildingLevel : MonoBehaviour
{
    public int SciencePointCost;
    public int BytePointCost;


    public void GetBtnDown()
    {
        // The panel's alpha works as its open flag: exactly 1 means it is shown, so this call
        // toggles between Close and ShowLevel.
        if(GameObject.Find("ScienceLab").GetComponent<CanvasGroup>().alpha==1)
        {
            this.Close();
        }
        else
        {
            this.ShowLevel();
        }

    }
    public void ShowLevel()
    {

        //自己的面板
        GameObject plane = GameObject.Find("ScienceLab");
        plane.GetComponent<CanvasGroup>().alpha = 1;
        plane.GetComponent<CanvasGroup>().interactable = true;
        plane.GetComponent<CanvasGroup>().blocksRaycasts = true;
        //数据读写
        MapList.Science Science = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.science_data;
        // Every tagged button is refreshed, and each shows the base costs from its own component
        // rather than those of the button that opened the panel.
        foreach (GameObject item in GameObject.FindGameObjectsWithTag("ScienceBtn"))
        {
            foreach (MapList.BuildingScience item1 in Science.buildingsciences)
            {
                if (item1.BuildingName == item.transform.GetChild(0).GetComponent<Text>().text)
                {
                    if (item1.Unlock)
                    {
                        item.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "已解锁";
                        item.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "产能LV:" + item1.OutputLevel;
                        item.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "节能LV:" + item1.ConsumeLevel;
                        item.transform.GetChild(4).GetComponent<Text>().text = "科研基数：" + item.GetComponent<DevelopBuildingLevel>().SciencePointCost.ToString() + " 比特基数：" + item.GetComponent<DevelopBuildingLevel>().BytePointCost;

                    }
                    else
                    {
                        item.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "未解锁";
                        item.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "产能LV:" + item1.OutputLevel;
                        item.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "节能LV:" + item1.ConsumeLevel;
                        item.transform.GetChild(4).GetComponent<Text>().text = "科研基数：" + item.GetComponent<DevelopBuildingLevel>().SciencePointCost.ToString() + " 比特基数：" + item.GetComponent<DevelopBuildingLevel>().BytePointCost;
                    }
                }
            }
        }

        // 3D text meshes stay hidden while the panel is open, and Close turns them back on.
        foreach (GameObject item in GameObject.FindGameObjectsWithTag("3DText"))
        {
            item.GetComponent<MeshRenderer>().enabled = false;
        }

    }
    public void Close()
    {

        GameObject plane = GameObject.Find("ScienceLab");
        plane.GetComponent<CanvasGroup>().alpha = 0;
        plane.GetComponent<CanvasGroup>().interactable = false;
        plane.GetComponent<CanvasGroup>().blocksRaycasts = false;
        foreach (GameObject item in GameObject.FindGameObjectsWithTag("3DText"))
        {
            item.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    public void unlock()
    {

        MapList.Point Point = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.point_data;
        MapList.Science Science = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.science_data;
        // Unlocking depends on the displayed lock text, not on the Unlock flag. It costs a flat
        // base amount of each point type, and both balances must cover that amount.
        if (transform.GetChild(1).GetChild(0).GetComponent<Text>().text == "未解锁" && Point.science_point >= SciencePointCost && Point.byte_point >= BytePointCost)
        {
            // Points are deducted before the name lookup, so if no BuildingName matches the text
            // of child 0, the points are spent and nothing unlocks.
            Point.science_point -= SciencePointCost;
            Point.byte_point -= BytePointCost;
            foreach (MapList.BuildingScience item in Science.buildingsciences)
            {
                if (item.BuildingName == transform.GetChild(0).GetComponent<Text>().text)
                {
                    item.Unlock = true;
                    transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "已解锁";
                }
            }

        }
    }
    public void DevOutPut()
    {
        MapList.Point Point = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.point_data;
        MapList.Science Science = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.science_data;
        if (transform.GetChild(1).GetChild(0).GetComponent<Text>().text == "已解锁")
        {
            foreach (MapList.BuildingScience item in Science.buildingsciences)
            {
                // The cap of 100 applies only while the PlayerPrefs float under this key is
                // non-zero. GetFloat returns 0 for a missing key, so with no saved value the
                // levels have no cap.
                if (item.OutputLevel < 100 || PlayerPrefs.GetFloat("科研瓶颈") == 0)
                {
                    // The cost grows with the current level. With a science base of 50 and
                    // OutputLevel 3, the upgrade costs 150 science points and leaves the level at
                    // 4. A level of 0 costs nothing.
                    if (item.BuildingName == transform.GetChild(0).GetComponent<Text>().text && Point.science_point >= SciencePointCost * item.OutputLevel && Point.byte_point >= BytePointCost * item.OutputLevel)
                    {
                        Point.science_point -= SciencePointCost * item.OutputLevel;
                        Point.byte_point -= BytePointCost * item.OutputLevel;
                        item.OutputLevel++;
                        transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "产能LV:" + item.OutputLevel;
                    }
                }
            }
        }

    }
    public void DevConsume()
    {
        MapList.Point Point = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.point_data;
        MapList.Science Science = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.science_data;
        if (transform.GetChild(1).GetChild(0).GetComponent<Text>().text == "已解锁")
        {
            foreach (MapList.BuildingScience item in Science.buildingsciences)
            {
                if (item.ConsumeLevel < 100 || PlayerPrefs.GetFloat("科研瓶颈") == 0)
                {
                    // The saving level follows the same rule: each base value times ConsumeLevel,
                    // with both balances checked before either one is deducted.
                    if (item.BuildingName == transform.GetChild(0).GetComponent<Text>().text && Point.science_point >= SciencePointCost * item.ConsumeLevel && Point.byte_point >= BytePointCost * item.ConsumeLevel)
                    {
                        Point.science_point -= SciencePointCost * item.ConsumeLevel;
                        Point.byte_point -= BytePointCost * item.ConsumeLevel;
                        item.ConsumeLevel++;
                        transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "节能LV:" + item.ConsumeLevel;
                    }
                }
            }
        }

    }



}
