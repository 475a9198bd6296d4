/*
 * Loads three settings from PlayerPrefs on start and mirrors them into a music AudioSource, a
 * slider, two toggles and an ErrorDisplay's Log flag. The Change* handlers are called from UI
 * controls. They only write PlayerPrefs, except ChangeVolume, which also applies the volume at
 * once. OK then reads the stored debug and science values back and applies them, so those two
 * toggles take effect only when OK runs. Every value is stored as a float, and 1 means on.
 */
using UnityEngine;
using UnityEngine.UI;
public class Setting : MonoBehaviour
{
    public GameObject volume; public GameObject DebugMode;
    public GameObject Changevolume;
    public GameObject ChangeScienceMode;
    public GameObject ChangeDebugMode;
    // Start is called before the first frame update
    void Start()
    {
        // On first run the default is only written to PlayerPrefs; the AudioSource and slider keep
        // the values they have in the scene.
        if(!PlayerPrefs.HasKey("音量")){
            PlayerPrefs.SetFloat("音量",0.5f);
        }else{
            volume.GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("音量");
            Changevolume.GetComponent<Slider>().value= PlayerPrefs.GetFloat("音量");
        }

        if(!PlayerPrefs.HasKey("科研瓶颈")){
            PlayerPrefs.SetFloat("科研瓶颈",0f);
        }else if(PlayerPrefs.GetFloat("科研瓶颈")==1){
            ChangeScienceMode.GetComponent<Toggle>().isOn=true;
        }else{
            ChangeScienceMode.GetComponent<Toggle>().isOn=false;
        }

        if(!PlayerPrefs.HasKey("调试模式")){
            // Debug mode defaults to 1 (on) when the key is missing, and ErrorDisplay.Log and the
            // toggle then keep their scene values.
            PlayerPrefs.SetFloat("调试模式",1f);
        }else if(PlayerPrefs.GetFloat("调试模式")==1){
            DebugMode.GetComponent<ErrorDisplay>().Log=true;
            ChangeDebugMode.GetComponent<Toggle>().isOn=true;
        }else{
            DebugMode.GetComponent<ErrorDisplay>().Log=false;
            ChangeDebugMode.GetComponent<Toggle>().isOn=false;
        }

    }

    //接收设置数据
    public void OK(){
        //调试模式
        if(PlayerPrefs.GetFloat("调试模式")==1){
            DebugMode.GetComponent<ErrorDisplay>().Log=true;
        }else{
            DebugMode.GetComponent<ErrorDisplay>().Log=false;
        }

        //科研瓶颈
        if(PlayerPrefs.GetFloat("科研瓶颈")==1){
            ChangeScienceMode.GetComponent<Toggle>().isOn=true;
        }else{
            ChangeScienceMode.GetComponent<Toggle>().isOn=false;
        }
        //背景音乐音量
        volume.GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("音量");
    }

    //音量调节组件接收函数
    public void ChangeVolume(GameObject obj){
        // Stores the slider value first, then reads it back, so the AudioSource gets exactly the
        // value that was saved.
        PlayerPrefs.SetFloat("音量",obj.GetComponent<Slider>().value);
        volume.GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("音量");
    }

    //是否开启科研瓶颈
    public void ChangeScience(GameObject obj){
        if(obj.GetComponent<Toggle>().isOn==true){
            PlayerPrefs.SetFloat("科研瓶颈",1f);
            Debug.Log("科研瓶颈开启");
        }else{
            PlayerPrefs.SetFloat("科研瓶颈",0f);
            Debug.Log("科研瓶颈关闭");
        }
    }

    //是否开启调试模式
    public void ChangeDebug(GameObject obj){
        if(obj.GetComponent<Toggle>().isOn==true){
            PlayerPrefs.SetFloat("调试模式",1f);
            Debug.Log("调试模式开启");
        }else{
            PlayerPrefs.SetFloat("调试模式",0f);
            Debug.Log("调试模式关闭");
        }
    }
}
