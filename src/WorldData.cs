/*
 * Top-level serializable game state: date, player, messages, people and the ids of events that
 * have occurred. The constructor creates only the event id list.
 */
using System.Collections.Generic;

[System.Serializable]
public class WorldData
{
    public DateData dateData;
    public PlayerInfo playerInfo;
    public List<MessageData> messageDatas;
    public int classmate_count;//同学的个数
    public List<PersonData> personDatas;//所有重要人物的信息
    public List<int> event_ids;//已发生事件数组
    public WorldData()
    {
        event_ids = new List<int>();
    }
}
