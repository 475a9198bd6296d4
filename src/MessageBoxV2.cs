/*
 * On-screen message box. AddMessage keeps a message for the given number of seconds; the
 * component, on a UI object with a Text, writes the messages still in time into that Text each
 * frame, one a line, and drops those whose time has run out. Messages are static, so they can be
 * added from anywhere and outlive scene changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxV2 : MonoBehaviour
{
    private class Message
    {
        public string text;
        public float endtime;//到期时间
    }
    private static List<Message> messages = new List<Message>();//当前消息
    private Text text;

    void Awake()
    {
        text = GetComponent<Text>();
    }
    //添加一条消息，显示 seconds 秒
    public static void AddMessage(string message, float seconds)
    {
        messages.Add(new Message { text = message, endtime = Time.time + seconds });
    }
    void Update()
    {
        messages.RemoveAll(m => m.endtime <= Time.time);
        List<string> lines = new List<string>();
        foreach (Message m in messages)
        {
            lines.Add(m.text);
        }
        text.text = string.Join("\n", lines);
    }
}
