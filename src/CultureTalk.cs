using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class CultureTalk : MonoBehaviour
{
    public string CultureName;
    public GameObject Culture_Name;
    public string CultureWord;
    public GameObject Culture_Word;
}
