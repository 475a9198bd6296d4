/*
 * Holds the serializable records for alien cultures (display name, English name, stage, home place
 * and attitude) and fills a dropdown with their display names when the culture panel opens. A
 * first talk reads the dropdown's shown caption and passes it to Talk as the culture name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[Serializable]
public class CultureList
{
    public string name = "";
    public string engname = "";
    public string introuduce = "";
    public float stage;
    public string place="";
    public Attitude att = new Attitude();
}
[Serializable]
public class Attitude
{
    public int like;
    public float power;
}
[Serializable]
public class CultureInform : MonoBehaviour
{

    public GameObject CulturesList;
    public GameObject Culturesplane;
    public GameObject Vide;
    public List<CultureList> data = new List<CultureList>();


    public void OpenCulture()
    {
        Culturesplane.SetActive(true);
        List<Dropdown.OptionData> dataoption = CulturesList.GetComponent<Dropdown>().options;
        // The options are cleared first so that reopening the panel does not add every name a
        // second time.
        dataoption.Clear();
        foreach (CultureList item in data)
        {
            dataoption.Add(new Dropdown.OptionData(item.name));
        }
    }
    public void FirstTalk()
    {
        string str=CulturesList.GetComponent<Dropdown>().captionText.text;
        Talk(str, "欢迎");

    }
    public void Talk(string culturename,string storyname)
    {
        foreach (CultureList item in data)
        {
            if (item.name == culturename)
            {
                Vide.GetComponent<VIDE_Assign>().alias = item.name;
                Vide.GetComponent<VIDE_Assign>().assignedDialogue = item.engname;
            }
        }
    }
}
