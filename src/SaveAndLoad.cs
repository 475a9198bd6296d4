/*
 * Writes the Alldata held by the GlobalEco object's MapList to JSON under persistentDataPath/Save
 * and reads it back. SetIndex picks a slot file such as Save2.json, while Save.json is a default
 * copy rewritten on every CallSave. Load reads whichever fileName is current. Start must run first
 * to set path.
 */
using UnityEngine;
using System.IO;
using Newtonsoft.Json;
using UnityEngine.UI;

public class SaveAndLoad : MonoBehaviour
{
    //获取文件名
    public string fileName;

    //获取文件
    public string path;

    //获取存档位置
    public string Index;

    //设置文件名和文件
    void Start() 
    {
        fileName ="Save.json";
        // Only set here, so Save and Load depend on Start having run.
        path = Application.persistentDataPath + "/Save";
    }

    public void CallSave(string Where)
    {
        // Slot save first, then the default copy; DefaultSave leaves fileName as Save.json, so a
        // Load without a new SetIndex reads that copy.
        Save();
        DefaultSave();
    }
    //呼唤方法,读取存档
    public void CallLoad()
    {
        Load();
    }
    private void Update()
    {

    }

    public void CheeckIfSaveExist()
    {

        // Probes the three fixed slots and relabels UI objects Save-1 to Save-3, whose first child
        // must hold a Text.
        for (int i = 1; i <= 3; i++)
        {
            string slotPath = path + "/Save"+i.ToString()+ ".json";

            Debug.Log(slotPath);
            //如果文件存在
            if (File.Exists(slotPath))
            {
              GameObject.Find("Save-"+i.ToString()).transform.GetChild(0).GetComponent<Text>().text="已存在"+i.ToString();
            }
            else
            {
              GameObject.Find("Save-"+i.ToString()).transform.GetChild(0).GetComponent<Text>().text="空存档位置"+i.ToString();
            }
        }
    }

    //转换为default类型用于读取，实际类型由于切换便捷性，目前用于方法保存到Save
    public void SetIndexDefault()
    {
        fileName ="Save.json";
    }

    //改变存档位置的同时改变fullname
    public void SetIndex(string index)
    {
        Index = index;
        // Index 2 gives Save2.json, the name CheeckIfSaveExist probes.
        fileName="Save" + Index + ".json";
    }


    private string JsonPath()
    {
        return Application.persistentDataPath + "/Save";
    }

    public void Save() 
    {
        if(Index!="")
        {
            fileName="Save" + Index + ".json";

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            if (!File.Exists(Path.Combine(path, fileName))) //如果无Save
            {
                // File.Create returns an open stream, closed at once so the later write can open
                // the file.
                File.Create(Path.Combine(path, fileName)).Close();
            }

            //返回引用类型
            MapList.Alldata getdata = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data;

            //验证有物体和有数据
            if (getdata!= null&& GameObject.Find("GlobalEco"))
            {
                //Json data
                string msg = JsonConvert.SerializeObject(getdata);

                //像文件中写入Json格式
                File.WriteAllText(Path.Combine(path, fileName), msg);
                Debug.Log("保存成功-位于"+fileName);
            }
        }
    }

    //另存一次以避免过时或错误的数据，编录初始值
    public void DefaultSave()
    {
       SetIndexDefault();

       if (!Directory.Exists(path))
       {
            Directory.CreateDirectory(path);
       }

       if (!File.Exists(Path.Combine(path, fileName))) //如果无Save
       {
            File.Create(Path.Combine(path, fileName)).Close();
       }

       //返回引用类型
       MapList.Alldata getdata = GameObject.Find("GlobalEco").GetComponent<MapList>().all.data;

       //验证有物体和有数据
       if (getdata!= null&& GameObject.Find("GlobalEco"))
       {
            //Json data
            string msg = JsonConvert.SerializeObject(getdata);

            //像文件中写入Json格式
            File.WriteAllText(Path.Combine(path, fileName), msg);
            Debug.Log("保存成功-自动");
       }
    }

    //Save to var
    public void Load() 
    {
        // When the file is missing the error is logged and the current state stays untouched.
        if (!File.Exists(Path.Combine(path, fileName))) //如果无Save
        {
            Debug.LogError("读取的文件不存在！");
            return;
        }
        //从文件读取Json格式
        string msg = File.ReadAllText(Path.Combine(path, fileName));

        // Replaces the whole Alldata instance, so lists held elsewhere, such as SelectPlanet's
        // buffdata, keep pointing at the old data.
        if (msg != null)
        {
            //反序列化
            GameObject.Find("GlobalEco").GetComponent<MapList>().all.data=JsonConvert.DeserializeObject<MapList.Alldata>(msg);
        }

    }
}
