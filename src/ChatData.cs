using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ChatData
{
    /// <summary>
    /// 玩家聊天对话
    /// </summary>
    public List<string> player_chats;
    /// <summary>
    /// AI回复
    /// </summary>
    public List<string> other_chats;
    /// <summary>
    /// 对话开始
    /// </summary>
    public string begin;

    /// <summary>
    /// Both lists start empty. begin stays null until set.
    /// </summary>
    public ChatData()
    {
        player_chats = new List<string>();
        other_chats = new List<string>();
    }
}
