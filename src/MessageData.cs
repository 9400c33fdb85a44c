/*
 * Serializable record of one message: who it came from, its text and its send time, which is kept
 * as a plain string rather than a date type.
 */
using System;

[System.Serializable]
public class MessageData
{
    public string source;//source 来自于哪，比如来自“10086”，或者来自“我”
    public string main_text;//main_text 消息内容
    public string dateTime;//消息的发送时间      

    public MessageData(string source, string main_text,string dateTime)
    {
        this.source = source;
        this.main_text = main_text;
        this.dateTime = dateTime;
    }
}
