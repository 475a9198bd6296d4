/*
 * Reacts to the text shown in a UI Text element. Check posts that text to a message box, then
 * compares it with two exact command strings. One match shows a list object; the other stops a
 * handler coroutine and switches the conversation. OpenCultureTalk reads a dropdown's caption and
 * writes it into a VIDE_Assign component.
 */
using SoldeRel.QuantumDialogue;
using UnityEngine;
using UnityEngine.UI;

namespace SoldeRel.QuantumDialogue.Demo
{
    /// <summary>
    /// Listens to dialogue text and runs the commands it contains.
    /// </summary>
    public class ListenTalk : MonoBehaviour
    {
        public Text text;
        public GameObject NewList;
        public GameObject CulturesList;
        public QD_DialogueHandler handler;
        public GameObject Vide;

        // Start is called before the first frame update
        void Start()
        {
           
        }

        // Update is called once per frame
        void Update()
        {

        }
        public void  Check() {
            Debug.Log("获取");
            MessageBoxV2.AddMessage(text.text,8);
            // The comparison is exact, so any other text is only posted to the message box and
            // logged.
            if ( text.text == "执行命令[0]") {
                Debug.Log(text.text);
                NewList.SetActive(true);
            }
            if(text.text == "执行命令[详细说明]")
            {
                // StopCoroutine with a name only stops coroutines that this handler started with
                // the same string name.
                handler.StopCoroutine("初次训练");
                Debug.Log(text.text);
                handler.SetConversation("详细说明");
            }
        }
        public void OpenCultureTalk() {
            string str = CulturesList.GetComponent<Dropdown>().captionText.text;
            if (str == "周")
            {
                Vide.GetComponent<VIDE_Assign>().assignedDialogue = "Zhou";
            }
            // The alias is set for every caption, but the assigned dialogue changes only for 周, so
            // other captions keep the dialogue assigned before.
            Vide.GetComponent<VIDE_Assign>().alias = str;
            
            Debug.Log(str);
        }
    }
}
