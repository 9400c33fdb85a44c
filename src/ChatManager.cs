/*
 * Runs scripted two-option conversations between the player and other people. ThrowChat checks the
 * date, grades, looks and friendliness, writes a pending chat id into people's curChat, and then
 * ChatHaveJudge updates the chat marker. ChatInit picks a chat id for one person, loads its
 * ChatData and starts the ChatCor coroutine. ChatCor shows the other side's lines and waits for
 * ChatContinue to report the chosen option. Each visited index is added to chat_log, which ChatEnd
 * compares with fixed strings to apply outcomes; text goes to personRootActive when ChatInit got
 * one, otherwise to chatRootActive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatManager : MonoSingleton<ChatManager>
{
    public ChatRootActive chatRootActive;
    public UpRootActive upRootActive;
    public ChatPersonRootActive chatPersonRootActive;
    /// <summary>
    /// Set by ChatHaveJudge: true when any person in worldData.personDatas has a nonzero curChat.
    /// </summary>
    public bool have_chat;

    private ChatData chatData;
    /// <summary>
    /// The id returned by ChatJudge; it also becomes the first characters of chat_log.
    /// </summary>
    private int cur_chat_id;
    /// <summary>
    /// The other_chats index that option 1 (or option 2 for next_chat_2) leads to; "-1" ends the
    /// chat.
    /// </summary>
    private string next_chat_1;
    private string next_chat_2;
    /// <summary>
    /// While true, ChatCor keeps waiting; ChatContinue clears it to pass on the player's choice.
    /// </summary>
    private bool isplayerturn;
    private int option_index;
    private PlayerInfo playerInfo;
    private PersonData personData;
    private WorldData worldData;
    /// <summary>
    /// People that ThrowChat explicitly collected, so the next ThrowChat can reset their curChat
    /// before clearing the list.
    /// </summary>
    private List<PersonData> personDatas;
    /// <summary>
    /// Chat id followed by every visited index, joined with no separator, e.g. id 7 then indices 1,
    /// 2, 3, 4 gives "71234".
    /// </summary>
    private string chat_log;
    /// <summary>
    /// The player_chats indices on the two option buttons, added to chat_log when chosen.
    /// </summary>
    private string num_1;
    private string num_2;
    /// <summary>
    /// Optional output target set by ChatInit; null routes text to chatRootActive.
    /// </summary>
    private PersonRootActive personRootActive;

    //发起对话
    public void ThrowChat()
    {
        //初始化
        if(playerInfo != GameManager.Instance.playerInfo)
        {
            // The cached references are refreshed from GameManager so later reads use its current
            // player and world.
            playerInfo = GameManager.Instance.playerInfo;
        }
        if(worldData != GameManager.Instance.worldData)
        {
            worldData = GameManager.Instance.worldData;
        }
        if (personDatas == null)
        {
            personDatas = new List<PersonData>();
        }

        // Pending ids of people collected last time are reset before the list is cleared; in the
        // other order they would be lost and never reset.
        foreach (PersonData personData in personDatas)
        {
            personData.curChat = 0;
        }

        personDatas.Clear();

        bool force_chat = false;
        //一年级十月开始检测部长
        if (worldData.dateData.term == 1 && worldData.dateData.mouth == 10)
        {
            // In term 1, month 10, unless the player is "部长", every person with that identity gets
            // chat 3.
            if(playerInfo.identity != "部长")
            {
                foreach (PersonData personData in worldData.personDatas)
                {
                    if (personData.identity == "部长")
                    {
                        personData.curChat = 3;
                    }
                }
            }
        }

        //绩点不达标
        if (worldData.dateData.term >= 2 && worldData.dateData.term < 4)
        {
            // Term t reads termGradeDatas[t - 2], so term 2 checks entry 0 and term 3 checks entry
            // 1.
            if(playerInfo.gradeData.termGradeDatas[worldData.dateData.term - 2].grade < 60)
            {
                //被导员发现，检查挂科情况

                foreach (PersonData personData in worldData.personDatas)
                {
                    if (personData.identity == "导员")
                    {
                        // Only the first "导员" gets chat 6, and it is tracked in personDatas so the
                        // next ThrowChat resets it.
                        personData.curChat = 6;
                        personDatas.Add(personData);
                        break;
                    }
                }
            }
        }

        //考试月
        if (MathHelper.ExamMouthJudge(worldData))
        {
            //作弊小纸条答案正确
            if(playerInfo.abilityData.completion > 80)
            {
                // Random.Range with int bounds excludes the maximum, so the index is 0 to 15.
                int classmate_index = Random.Range(0, 16);   //随机同学
                personDatas.Add(worldData.personDatas[classmate_index]);
                worldData.personDatas[classmate_index].curChat = 7;
                force_chat = true;
            }


            //不及格
            if(playerInfo.gradeData.GPA <= 2.0f)
            {

            }
        }

        //高三
        if(worldData.dateData.term == 6)
        {
            //死亡凝视小纸条
            foreach(PersonData personData in worldData.personDatas)
            {
                // In term 6 the first "导员" gets chat 8.
                if (personData.identity == "导员")
                {
                    personData.curChat = 8;
                    force_chat = true;
                    break;
                }
            }
        }

        //外貌>80
        if(playerInfo.looks >= 80)
        {
            //异性有概率找你搞暧昧
            int roll = Random.Range(1, 101);
            // Roll is 1 to 100, so values 71 to 100 pass, 30 out of 100.
            if (roll > 70)
            {
                foreach (PersonData personData in worldData.personDatas)
                {
                    // Only the first person of the other sex with friendliness above 70 gets chat
                    // 9.
                    if (personData.sex != playerInfo.sex && personData.friendliness > 70)
                    {
                        personData.curChat = 9;
                        force_chat = true;
                        break;
                    }
                }
            }
        }

        //首次召开班会
        if(worldData.dateData.term == 1 && worldData.dateData.mouth == 9)
        {
            // In term 1, month 9, every "导员" gets chat 11.
            foreach (PersonData personData in worldData.personDatas)
            {
                if (personData.identity == "导员")
                {
                    personData.curChat = 11;
                }
            }
        }

        //毕业直降事件
        if(worldData.dateData.term == 6 && worldData.dateData.mouth == 6)
        {
            // Index runs from 0 to classmate_count - 1.
            int classmate_index = Random.Range(0, worldData.classmate_count);
            worldData.personDatas[classmate_index].curChat = 13;
        }

        //第8学期6月，友好度高的人话术不同
        if(worldData.dateData.term == 8 && worldData.dateData.mouth == 6)
        {
            // Count starts at 1 and stops at classmate_count, so only the first classmate_count -
            // 1 entries are checked, e.g. 16 checks indices 0 to 14.
            int count = 1;
            foreach(PersonData personData in worldData.personDatas)
            {
                if(count >= worldData.classmate_count)
                {
                    break;
                }
                // Only people who already have a nonzero chat id and friendliness of at least 70
                // are switched to chat 15.
                if(personData.friendliness >= 70 && personData.curChat != 0)
                {
                    personData.curChat = 15;
                }
                count++;
            }
        }

        //第3、5、7学期9月，外貌高时友好度高的人找你
        if(worldData.dateData.mouth == 9)
        {
            if(worldData.dateData.term == 3 || worldData.dateData.term == 5 || worldData.dateData.term == 7)
            {
                if(playerInfo.looks >= 80)
                {
                    int count = 1;
                    foreach(PersonData personData in worldData.personDatas)
                    {
                        if(count >= worldData.classmate_count)
                        {
                            break;
                        }
                        // Same bound as above; the first match with friendliness of at least 80
                        // and a pending chat gets 16, and the search stops.
                        if(personData.friendliness >= 80 && personData.curChat != 0)
                        {
                            personData.curChat = 16;
                            break;
                        }
                        count++;
                    }
                }
            }
        }

        //第8学期5月，绩点达标时同学找你
        if(worldData.dateData.mouth == 5 && worldData.dateData.term == 8 && worldData.playerInfo.gradeData.GPA >= 2.5f)
        {
            // The GPA condition above reads worldData.playerInfo; here the first "同学" with
            // friendliness of at least 75 gets chat 17.
            foreach(PersonData personData in worldData.personDatas)
            {
                if(personData.friendliness >= 75 && personData.identity == "同学")
                {
                    personData.curChat = 17;
                    break;
                }
            }
        }

        // Rules run in this order, so a later rule overwrites an id set earlier on the same
        // person.
        ChatHaveJudge();
    }

    //判断是否有对话可以进行
    private void ChatHaveJudge()
    {
        // Scans every person; a single nonzero curChat is enough to show the marker.
        bool found = false;
        foreach (PersonData personData in worldData.personDatas)
        {
            if (personData.curChat != 0)
            {
                found = true;
            }
        }
        have_chat = found;
        if (found == true)
        {
            upRootActive.FreshChatPoint(true);
        }
        else
        {
            upRootActive.FreshChatPoint(false);
        }
    }

    //选择选项后继续
    public void ChatContinue(int index)
    {
        // Expects 0 or 1; clearing isplayerturn releases ChatCor's wait loop.
        option_index = index;
        isplayerturn = false;
    }

    
    /// <summary>
    /// ChatJudge returns -1 when there is nothing to say; 0 is a valid id (a classmate in term 1,
    /// month 9) and is loaded.
    /// </summary>
    public void ChatInit(PersonData personData, PersonRootActive personRootActive = null)
    {
        this.personData = personData;
        this.personRootActive = personRootActive;
        int chat_id = ChatJudge();
        cur_chat_id = chat_id;
        if (chat_id >= 0)
        {
            // chatData must be loaded before the coroutine starts because ChatCor reads it at
            // once.
            chatData = SourceManager.LoadChat(chat_id);
            StartCoroutine(ChatCor());
        }
        else
        {
            FreshOption("(无对话)", "(无对话)");
        }
    }

    /// <summary>
    /// 判断使用哪个对话，返回id
    /// </summary>
    /// <returns></returns>
    private int ChatJudge()
    {
        if (worldData != GameManager.Instance.worldData)
        {
            worldData = GameManager.Instance.worldData;
        }
        if (playerInfo != GameManager.Instance.playerInfo)
        {
            playerInfo = GameManager.Instance.playerInfo;
        }


        // A pending id from ThrowChat wins over the classmate defaults below.
        if(personData.curChat != 0)
        {
            return personData.curChat;
        }

        //获取随机对话id
        if (personData.identity == "同学")
        {
            if (worldData.dateData.term == 1 && worldData.dateData.mouth == 9)
            {
                return 0;
            }

            //检测高增
            if(playerInfo.playerGoodDatas.Exists(item =>
            {
                if (item.goodData.gid == 8)
                {
                    return true;
                }
                return false;
            }))
            {
                //对话出现
                GoodManager.Instance.UseGood(8);
                AchievementRootActive.Instance.UnLockAchievement(14);
                return 18;
            }

            return 14;
        }
        if (personData.identity == "导员")
        {
        }
        if (personData.identity == "班长")
        {
        }

        if (personData.identity == "部长")
        {
        }

        if (personData.identity == "主席")
        {
        }
        if (personData.identity == "老师")
        {
        }

        // Other identities with no pending id get -1, so ChatInit shows "(无对话)" on both options.
        return -1;
    }

    private IEnumerator ChatCor()
    {
        //首对话
        chat_log = cur_chat_id.ToString();
        // begin is "player|a,b", giving two player_chats indices, or any other first part with
        // "|n", giving one other_chats index.
        string[] begin = chatData.begin.Split('|');
        if (begin[0] == "player")
        {
            //玩家先说话
            string[] s = begin[1].Split(',');
            isplayerturn = true;
            // Each player_chats entry is "text|next", where next is an other_chats index or -1.
            string[] s1 = chatData.player_chats[int.Parse(s[0])].Split('|');
            next_chat_1 = s1[1];
            string[] s2 = chatData.player_chats[int.Parse(s[1])].Split('|');
            next_chat_2 = s2[1];

            num_1 = s[0];
            num_2 = s[1];

            FreshOption(s1[0], s2[0]);
        }
        else
        {
            //对方先说话
            chat_log += "0";
            isplayerturn = true;
            // Each other_chats entry is "text|a,b" with the next two player_chats indices; when
            // the other side opens, chat_log gets "0" whatever begin[1] is.
            string[] s = chatData.other_chats[int.Parse(begin[1])].Split('|');

            string[] s4 = s[1].Split(',');
            num_1 = s4[0];
            num_2 = s4[1];
            AddChat(s[0]);
            // HandlePlayerChat also sets next_chat_1 and next_chat_2, so this call prepares both
            // branches.
            FreshOption(HandlePlayerChat(chatData.player_chats[int.Parse(s4[0])], 1), HandlePlayerChat(chatData.player_chats[int.Parse(s4[1])], 2));

        }

        // Each pass polls every 0.5 s until a choice arrives, pauses another 0.5 s, then plays the
        // chosen branch.
        while (true)
        {
            while (isplayerturn == true)
            {
                yield return new WaitForSeconds(0.5f);
            }
   
            yield return new WaitForSeconds(0.5f);

            // Set again before processing so the next pass waits for a new choice.
            isplayerturn = true;
            //选择第一个选项
            if (option_index == 0)
            {          
                // Trace for chat 7: choosing index 1 whose next is 2 logs "712"; a reply offering
                // "3,x" and a choice of 3 with next 4 gives "71234".
                chat_log += num_1;
                // A next of -1 ends the chat after the choice is logged, before any reply is
                // shown.
                if (int.Parse(next_chat_1) == -1)
                {
                    //结束对话
                    ChatEnd();
                    break;
                }
                chat_log += next_chat_1;
                string[] type1_s1 = chatData.other_chats[int.Parse(next_chat_1)].Split('|');

                AddChat(type1_s1[0]);

                string[] type1_s2 = type1_s1[1].Split(',');
                // A reply whose option list starts with "-1" ends the chat after the reply is
                // shown.
                if (type1_s2[0] == "-1")
                {
                    ChatEnd();
                    break;
                }

                num_1 = type1_s2[0];
                num_2 = type1_s2[1];

                FreshOption(HandlePlayerChat(chatData.player_chats[int.Parse(type1_s2[0])], 1), HandlePlayerChat(chatData.player_chats[int.Parse(type1_s2[1])], 2));
                
            }
            //选第二个选项
            if (option_index == 1)
            {
                // Same steps as option 0, using num_2 and next_chat_2.
                chat_log += num_2;
                if (int.Parse(next_chat_2) == -1)
                {
                    //结束对话
                    ChatEnd();
                    break;
                }
                chat_log += next_chat_2;
                string[] type2_s1 = chatData.other_chats[int.Parse(next_chat_2)].Split('|');
                AddChat(type2_s1[0]);

                string[] type2_s2 = type2_s1[1].Split(',');
                if (type2_s2[0] == "-1")
                {
                    ChatEnd();
                    break;
                }

                num_1 = type2_s2[0];
                num_2 = type2_s2[1];

                FreshOption(HandlePlayerChat(chatData.player_chats[int.Parse(type2_s2[0])], 1), HandlePlayerChat(chatData.player_chats[int.Parse(type2_s2[1])], 2));
            }
        }
    }



    /// <summary>
    /// 对话结束后执行
    /// </summary>
    private void ChatEnd()
    {
        //作弊小纸条触发成功
        if(chat_log == "71234")
        {
            // The "71234" path of chat 7 sets the exam mode to help_zuobi.
            playerInfo.examModelEnum = ExamModelEnum.help_zuobi;
        }

        // Chat 9 opened by the other side ("0"), then indices 0 and 2: friendliness goes up by 10.
        if(chat_log == "9002")
        {
            personData.friendliness += 10;
            NoticeRootActive.Instance.ShowPink("友好度上升");
        }


        // The pending id is cleared before ChatHaveJudge so the marker reflects this finished
        // chat.
        personData.curChat = 0;
        ChatHaveJudge();
        chatPersonRootActive.Fresh();
    }

    private string HandlePlayerChat(string text, int index)
    {
        // Returns the text before '|' and stores the part after it as the next index for slot 1,
        // or slot 2 for any other index.
        string[] s = text.Split('|');
        if(index == 1)
        {
            next_chat_1 = s[1];
        }
        else
        {
            next_chat_2 = s[1];
        }
        return s[0];
    }

    /// <summary>
    /// 刷新按键文本
    /// </summary>
    private void FreshOption(string option1, string option2)
    {
        if(playerInfo != GameManager.Instance.playerInfo)
        {
            playerInfo = GameManager.Instance.playerInfo;
        }
        // Options are filled with the player's placeholders, while AddChat below uses the other
        // person's.
        if (personRootActive != null)
        {
            personRootActive.FreshOption(ChatTextConvert(playerInfo, option1), ChatTextConvert(playerInfo, option2));
            return;
        }
        chatRootActive.FreshOption(ChatTextConvert(playerInfo, option1), ChatTextConvert(playerInfo, option2));    
    }

    private void AddChat(string text)
    {
        if (personRootActive != null)
        {
            personRootActive.AddChat(false, ChatTextConvert(personData, text));
            return;
        }
        chatRootActive.AddChat(false, ChatTextConvert(personData, text));
    }

    public void ChatDone()
    {
        // Stopping here skips ChatEnd, so the person's curChat and chat_log outcomes are left as
        // they are.
        StopAllCoroutines();
    }

    private string ChatTextConvert(PersonData personData, string text)
    {
        // Placeholders are plain substring replacements; "random" becomes 1 to 4 because the
        // maximum of 5 is excluded.
        string rtext = text.Replace("name", personData.name);
        rtext = rtext.Replace("sid", personData.sid.ToString());
        rtext = rtext.Replace("random", Random.Range(1, 5).ToString());
        return rtext;
    }

    private string ChatTextConvert(PlayerInfo playerInfo, string text)
    {
        // The player version also replaces "gpa" with the current GPA.
        string rtext = text.Replace("name", playerInfo.name);
        rtext = rtext.Replace("sid", playerInfo.sid);
        rtext = rtext.Replace("gpa", playerInfo.gradeData.GPA.ToString());
        return rtext;
    }
}
