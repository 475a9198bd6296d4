/*
 * Drives each culture's staged dialogue through a VIDE_Assign component. Seen switches the
 * assigned dialogue to the variant for the culture's current stage. The Finsh methods, run when
 * that dialogue ends, advance the stage, mirror it into the saved culture records on the GlobalEco
 * MapList and point the assigned dialogue back at the English name. ChangeAttitude and the buff
 * methods act on whichever culture the VIDE_Assign alias names.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using VIDE_Data;

public class CultureIf : MonoBehaviour
{
    public GameObject Vide;
    public GameObject Control;
    public string buffname,buffdis;

    void Start()
    {
        // Cultures without a saved record keep the values they already have in the CultureInform
        // list, while a matching record overwrites their stage, like and power.
        List<CultureList> data = Control.GetComponent<CultureInform>().data;
        List<MapList.OtherCultureAttitude> CultureInfo = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.culture_data;
        foreach (CultureList item in data)
        {
            foreach (MapList.OtherCultureAttitude it in CultureInfo)
            {
                if (item.name == it.CultureName)
                {
                    item.stage = it.CultureStage;
                    item.att.like = it.CultureLike;
                    item.att.power = it.CulturePower;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Seen()
    {
        Debug.Log("111");
        foreach (CultureList item in Control.GetComponent<CultureInform>().data)
        {
            // Matching is by English name, so a culture is found only while the assigned dialogue
            // is its bare English name. After a stage method renames the dialogue, nothing matches
            // until a Finsh method restores the name.
            if (item.engname == Vide.GetComponent<VIDE_Assign>().assignedDialogue)
            {
                // The stage picks the method: 0 gives FirstSeen, 1 gives SecendSeen and 2 gives
                // ThrSeen, each called after the coroutines on the VIDE_Assign are stopped. Any
                // other stage changes nothing.
                if (item.stage == 0)
                {
                    Vide.GetComponent<VIDE_Assign>().StopAllCoroutines();
                    FirstSeen(item);
                }
                else if (item.stage == 1)
                {
                    Vide.GetComponent<VIDE_Assign>().StopAllCoroutines();
                    SecendSeen(item);
                }
                else if (item.stage == 2)
                {
                    Vide.GetComponent<VIDE_Assign>().StopAllCoroutines();
                    ThrSeen(item);
                }
            }
        }
    }
    public void FirstSeen(CultureList obj)
    {
        Debug.Log(obj.engname + "First");
        Vide.GetComponent<VIDE_Assign>().assignedDialogue = obj.engname + "First";
    }
    public void FinshFirstSeen()
    {
        Debug.Log("结束第一次接触");

        foreach (CultureList item in Control.GetComponent<CultureInform>().data)
        {
            // The Finsh methods match the display name against the VIDE_Assign alias, not the
            // English name, so the alias must hold the culture's display name.
            if (item.name == Vide.GetComponent<VIDE_Assign>().alias)
            {
                item.stage = 1;
                // Each call adds a new saved record without checking for an existing one with the
                // same name.
                GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.culture_data.Add(new MapList.OtherCultureAttitude { CultureName = item.name, CultureLike = item.att.like, CultureStage = item.stage, CulturePower = item.att.power, CulturePlace = item.place });
                // Restoring the bare English name lets the next Seen call find this culture again.
                Vide.GetComponent<VIDE_Assign>().assignedDialogue = item.engname;
            }
        }
    }
    public void SecendSeen(CultureList obj)
    {
        Debug.Log("第二次接触");
        // Only a positive like chooses the peace variant. A like of 0 or below gives the English
        // name plus WarSec.
        if (obj.att.like > 0)
        {
            Vide.GetComponent<VIDE_Assign>().assignedDialogue = obj.engname + "PeaceSec";
        }
        else
        {
            Vide.GetComponent<VIDE_Assign>().assignedDialogue = obj.engname + "WarSec";
        }
    }
    public void FinshSecendSeen()
    {
        Debug.Log("结束第二次接触");

        foreach (CultureList item in Control.GetComponent<CultureInform>().data)
        {
            if (item.name == Vide.GetComponent<VIDE_Assign>().alias)
            {
                // This step updates the existing saved record instead of adding one, so a culture
                // with no saved record changes only in memory.
                item.stage = 2;
                foreach (MapList.OtherCultureAttitude it in GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.culture_data)
                {
                    if(it.CultureName==item.name)
                    {
                        it.CultureLike = item.att.like;
                        it.CulturePower = item.att.power;
                        it.CultureStage = item.stage;
                    }
                }
                Vide.GetComponent<VIDE_Assign>().assignedDialogue = item.engname;
            }
        }
    }
    public void ThrSeen(CultureList obj)
    {
        Debug.Log("第三次接触");
        if (obj.att.like > 0)
        {
            Vide.GetComponent<VIDE_Assign>().assignedDialogue = obj.engname + "PeaceThr";
        }
        else
        {
            Vide.GetComponent<VIDE_Assign>().assignedDialogue = obj.engname + "WarThr";
        }

    }
    public void FinshThrSeen()
    {
        Debug.Log("结束第三次接触");

        foreach (CultureList item in Control.GetComponent<CultureInform>().data)
        {
            if (item.name == Vide.GetComponent<VIDE_Assign>().alias)
            {
                // Seen has no branch for stage 3, so on later contacts the assigned dialogue stays
                // the bare English name.
                item.stage = 3;
                foreach (MapList.OtherCultureAttitude it in GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.culture_data)
                {
                    if (it.CultureName == item.name)
                    {
                        it.CultureLike = item.att.like;
                        it.CulturePower = item.att.power;
                        it.CultureStage = item.stage;
                    }
                }
                Vide.GetComponent<VIDE_Assign>().assignedDialogue = item.engname;
            }
        }
    }
    public void ChangeAttitude(int num)
    {
        foreach (CultureList item in Control.GetComponent<CultureInform>().data)
        {
            if (item.name == Vide.GetComponent<VIDE_Assign>().alias)
            {
                // num is added as given, so a negative value lowers like, and the sign of like
                // later decides between the peace and war variants. The change stays in the
                // CultureInform list until a Finsh method copies it into the saved record.
                item.att.like += num;
            }
        }
    }
    /// <summary>
    /// The value is kept until the next GiveBuff or RemoveBuff call. Both reset it to null, so it
    /// must be set again before each call.
    /// </summary>
    public void SetBuffName(string name)
    {
        buffname = name;
    }
    public void SetBuffDis(string dis)
    {
        buffdis = dis;
    }
    public void GiveBuff()
    {
        List<MapList.OtherCultureAttitude> CultureInfo = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.culture_data;
        List< MapList.Sun_List> suns= GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.sun_data;
        // The flag is declared once for the whole scan and is reset only right after an add. Once
        // an existing buff with this name is found, no later planet or satellite in the scan
        // receives the buff.
        bool found = false;
        foreach (MapList.OtherCultureAttitude it in CultureInfo)
        {
            if (it.CultureName == Vide.GetComponent<VIDE_Assign>().alias)
            {
                foreach (MapList.Sun_List sun in suns)
                {
                    foreach (MapList.Planet_List item in sun.planet_data)
                    {
                        // The culture's place is compared with planet names here and with each
                        // planet's satellite names below, so the place can be either kind of body.
                        if (item.planet_name == it.CulturePlace)
                        {                           
                            foreach (MapList.Planet_Buff buff in item.buff_data)
                            {
                                if (buff.BuffName == buffname)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found == false)
                            {
                                item.buff_data.Add(new MapList.Planet_Buff { BuffName = buffname, BuffActive = true, BuffDiscribe = buffdis });
                                found = false;
                                // This break leaves the current sun's planet loop. After adding to
                                // a planet, that planet's satellites and the sun's remaining
                                // planets are skipped, but other suns are still scanned.
                                break;
                            }
                        }
                        foreach (MapList.Satellite_List satellite in item.satellite_data)
                        {
                            if (satellite.satellite_name == it.CulturePlace)
                            {
                                foreach (MapList.Planet_Buff buff in satellite.buff_data)
                                {
                                    if (buff.BuffName == buffname)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (found == false)
                                {
                                    satellite.buff_data.Add(new MapList.Planet_Buff { BuffName = buffname, BuffActive = true, BuffDiscribe = buffdis });
                                    found = false;
                                    // Here the break leaves only the satellite loop of the current
                                    // planet.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        buffname = null;
        buffdis = null;

    }
    public void RemoveBuff()
    {
        List<MapList.OtherCultureAttitude> CultureInfo = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.culture_data;
        List<MapList.Sun_List> suns = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data.sun_data;
        foreach (MapList.OtherCultureAttitude it in CultureInfo)
        {
            if (it.CultureName == Vide.GetComponent<VIDE_Assign>().alias)
            {
                foreach (MapList.Sun_List sun in suns)
                {
                    foreach (MapList.Planet_List item in sun.planet_data)
                    {
                        if (item.planet_name == it.CulturePlace)
                        {
                            foreach (MapList.Planet_Buff buff in item.buff_data)
                            {
                                if (buff.BuffName == buffname)
                                {
                                    // Breaking right after Remove is required, because continuing
                                    // a foreach over a list that was just changed throws
                                    // InvalidOperationException. It also means only the first buff
                                    // with this name is removed from each place.
                                    item.buff_data.Remove(buff);
                                    break;
                                }
                            }
                        }
                        foreach (MapList.Satellite_List satellite in item.satellite_data)
                        {
                            if (satellite.satellite_name == it.CulturePlace)
                            {
                                foreach (MapList.Planet_Buff buff in satellite.buff_data)
                                {
                                    if (buff.BuffName == buffname)
                                    {
                                        satellite.buff_data.Remove(buff);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        buffname = null;
        buffdis = null;
    }
}
