/*
 * Applies the result of the player's choice on an event card to the game state, then decides which
 * card comes next. EventInfluence first caches the world data, the player and the card root in
 * static fields, which most of the helpers below read, so those helpers depend on EventInfluence
 * having run first. It branches on the event id range, then on the exact id and option index, and
 * changes stats through the Fresh helpers. It may also queue a specific follow-up card. A branch
 * either returns early, leaving the follow-up to whatever it queued or scheduled, or falls through
 * to a shared tail that re-runs buffs, redraws the top bar and, unless a card was already queued,
 * draws the default next card.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class EventManager
{

    /// <summary>
    /// Set on every EventInfluence call from the GameManager world data; the stat helpers below
    /// reach the player only through this field.
    /// </summary>
    public static PlayerInfo playerInfo;

    /// <summary>
    /// Card root of the most recent EventInfluence call; helpers use it to reach the top bar and
    /// its sliders.
    /// </summary>
    public static EventCardRoot eventCardRoot;

    /// <summary>
    /// World data captured at the start of EventInfluence; the identity-based friendship helpers
    /// iterate its personDatas.
    /// </summary>
    public static WorldData worldData;

    static System.Action fb;

    /// <summary>
    /// Resolves option option_num of eventData. There are blocks for 1-49, 50-99, 100-149, 150-199,
    /// 200-249, 250-299 and 300-349, and every id of 1000 or more, including the 2000s, falls into
    /// the last block. Ids from 350 to 999 match no branch and only reach the tail. An option index
    /// an event does not handle changes nothing for that event.
    /// </summary>
    public static void EventInfluence(EventCardRoot eventCardRoot, EventData eventData, int option_num)
    {

        // Refreshed on every call, so the helpers act on the current world rather than one cached
        // from an earlier card.
        worldData = MonoSingleton<GameManager>.Instance.worldData;
        EventManager.eventCardRoot = eventCardRoot;
        playerInfo = worldData.playerInfo;
        // Set by branches that already queued or scheduled their own follow-up card; the tail then
        // still applies buffs and redraws the top bar but skips the default NextEvent.
        bool needShowNextEvent = false;


        //常规事件
        if (eventData.id >= 1 && eventData.id < 50)
        {
            //社团周例会
            if (eventData.id == 1 && option_num == 0)
            {
                // The community panel's close callback repeats the buff pass and top-bar refresh
                // and only then draws the next card. Because the tail of this call also runs
                // BuffControl and the refresh right away, both run twice for this choice.
                eventCardRoot.communityRootActive.Show(worldData, () =>
                {
                    BuffManager.BuffControl(worldData);
                    eventCardRoot.upRootActive.Fresh();
                    eventCardRoot.NextEvent();
                });
                needShowNextEvent = true;
            }

            //健身
            if (eventData.id == 2)
            {
                if (option_num == 0)
                {
                    // Energy is stored on the card root, not on the player. Every energy change in
                    // this method is bounded by MathHelper.Limit to 0 and 100 and then redraws the
                    // energy slider; option 1 also raises both happiness and pressure by 5.
                    eventCardRoot.energy = (int)MathHelper.Limit(eventCardRoot.energy - 20, 0, 100);
                    eventCardRoot.energySliderActive.Fresh(eventCardRoot.energy);
                }
                if (option_num == 1)
                {
                    playerInfo.statusData.happy = (int)MathHelper.Limit(playerInfo.statusData.happy + 5, 0, 100);
                    playerInfo.statusData.perssure = (int)MathHelper.Limit(playerInfo.statusData.perssure + 5, 0, 100);

                    eventCardRoot.energy = (int)MathHelper.Limit(eventCardRoot.energy - 20, 0, 100);
                    eventCardRoot.energySliderActive.Fresh(eventCardRoot.energy);
                }
            }

            //打游戏
            if (eventData.id == 3)
            {
                if (option_num == 0)
                {
                    // Money has no lower bound: with 30 on hand, this choice leaves -20.
                    FreshMoney(-50);
                }
            }

            //收班费
            if (eventData.id == 4)
            {
                if (option_num == 0)
                {
                    // The fee is charged per classmate: with classmate_count 40, option 0 adds
                    // 2000 and option 1 adds 800.
                    FreshMoney(worldData.classmate_count * 50);
                }
                if (option_num == 1)
                {
                    FreshMoney(worldData.classmate_count * 20);
                }
            }

            //选班长
            if (eventData.id == 5)
            {
                if (option_num == 0)
                {
                    // Unity's integer Random.Range excludes the upper bound, so rand is 0..99 and
                    // the check passes for speech + 1 of the 100 values; speech 30 wins 31 percent
                    // of the time. A win queues card 1003 and a loss queues 1004.
                    int rand = Random.Range(0, 100);
                    if (rand <= worldData.playerInfo.speech)
                    {
                        eventCardRoot.NextEvent(1003);
                    }
                    else
                    {
                        eventCardRoot.NextEvent(1004);
                    }
                    needShowNextEvent = true;
                }
                if (option_num == 1)
                {
                    // Declining gives the title to a random entry among the first classmate_count
                    // people in personDatas, so that list must hold at least that many.
                    worldData.personDatas[Random.Range(0, worldData.classmate_count)].identity = "班长";
                }
            }

            //班级活动
            if (eventData.id == 6)
            {
                if(option_num == 0)
                {
                    // Returning straight away skips the buff pass and top-bar refresh; card 1000
                    // then runs the willpower roll.
                    eventCardRoot.NextEvent(1000);
                    return;
                }
            }

            //学分选择
            if (eventData.id == 7)
            {
                if (option_num == 0)
                {
                    // Only stores the credit load chosen for the next term: 30, 20 or 10 for
                    // options 0, 1 and 2.
                    playerInfo.next_credit = 30;
                }
                if (option_num == 1)
                {
                    playerInfo.next_credit = 20;
                }
                if (option_num == 2)
                {
                    playerInfo.next_credit = 10;
                }
            }

            //社团社费
            if (eventData.id == 8)
            {
                //收取
                if (option_num == 0)
                {
                    FreshProbase(5);
                }
                //不收取
                if (option_num == 1)
                {
                    FreshProbase(-5);
                }
            }

            //社团成员申请
            if (eventData.id == 9)
            {
                //同意
                if (option_num == 0)
                {
                    FreshProbase(5);
                }
                //拒绝
                if (option_num == 1)
                {
                    FreshProbase(-5);
                }
            }

            //社团指导
            if (eventData.id == 10 && option_num == 0)
            {
                FreshProbase(5);
            }

            //社团 - 竞选部长
            if (eventData.id == 21)
            {
                //竞选
                if (option_num == 0)
                {
                    // rand is 1..120. A roll at or under speech wins (1025) first. Otherwise a
                    // roll above 100 leads to 1027, which rolls again, and anything else is a loss
                    // (1026). With speech 60, rand 45 gives 1025, 110 gives 1027 and 80 gives
                    // 1026.
                    int rand = Random.Range(1, 121);
                    if (rand <= playerInfo.speech)
                    {
                        eventCardRoot.NextEvent(1025);
                    }
                    else if (rand > 100)
                    {
                        eventCardRoot.NextEvent(1027);
                    }
                    else
                    {
                        eventCardRoot.NextEvent(1026);
                    }
                    // The return skips the tail; the result cards apply their community changes
                    // when they are themselves resolved.
                    return;
                }

                //放弃
                if (option_num == 1)
                {
                    // Giving up leaves the community through FreshCommunity(-1), which records the
                    // post held as experience.
                    FreshCommunity(-1);
                }
            }

            //社团 - 竞选主席
            if (eventData.id == 22)
            {
                if (option_num == 0)
                {
                    // Same 1..120 roll as the minister election but without the above-100 branch:
                    // rand at or under speech gives 1030, otherwise 1031.
                    int rand = Random.Range(1, 121);
                    if (rand <= playerInfo.speech)
                    {
                        eventCardRoot.NextEvent(1030);
                    }
                    else
                    {
                        eventCardRoot.NextEvent(1031);
                    }
                    return;
                }
                if (option_num == 1)
                {
                    FreshCommunity(-1);
                }
            }

            //考试

            if (eventData.id == 23)
            {
                // The exam continues in the barrage fight started from the transition callback;
                // the return leaves the rest of this card's follow-up to that flow.
                MonoSingleton<UIManager>.Instance.gameTransitActive.Show(2, () =>
                {
                    MonoSingleton<BarrageRootActive>.Instance.StartFight(BarrageTypeEnum.exam);
                });
                return;
            }

            //考研
            if (eventData.id == 24)
            {
                // Only shows a notice; the buff pass and the next card come from the tail.
                MonoSingleton<NoticeRootActive>.Instance.Show("考研复习计划 添加");
            }

            //英语四级报名
            if (eventData.id == 25 && option_num == 0)
            {
                FreshMoney(-90);

                // The 90 fee above is charged whether or not the exam is passed. Passing needs
                // english_time of at least 100 and sets english_exam_level to 4.
                if (playerInfo.abilityData.english_time >= 100)
                {
                    playerInfo.english_exam_level = 4;
                    MonoSingleton<AchievementRootActive>.Instance.UnLockAchievement(9);
                    MonoSingleton<NoticeRootActive>.Instance.ShowAbility("通过四级考试");
                }
                else
                {
                    MonoSingleton<NoticeRootActive>.Instance.Show("四级考试失败", true);
                }
            }

            //英语六级报名
            if (eventData.id == 26 && option_num == 0)
            {
                FreshMoney(-90);

                // Same flow as card 25 but with a threshold of 300 on english_time; both exams
                // unlock achievement 9.
                if (playerInfo.abilityData.english_time >= 300)
                {
                    playerInfo.english_exam_level = 6;
                    MonoSingleton<AchievementRootActive>.Instance.UnLockAchievement(9);
                    MonoSingleton<NoticeRootActive>.Instance.ShowAbility("通过六级考试");
                }
                else
                {
                    MonoSingleton<NoticeRootActive>.Instance.Show("六级考试失败", true);
                }
            }

            //考研 - 准备
            if (eventData.id == 27)
            {
                //调剂
                if (option_num == 0)
                {
                    // Only records the choice in isKaoYan.
                    playerInfo.isKaoYan = true;
                }
                //不调剂
                if (option_num == 1)
                {
                    playerInfo.isKaoYan = false;
                }
            }

            //考研 - 出分数
            if (eventData.id == 28)
            {
                // The score is computed from the whole world data by MathHelper.KaoyanScore and
                // stored before it is shown. Card 37 later calls DisAppear on the card root's
                // selectRootActive before the admission result.
                playerInfo.kaoyanScore = MathHelper.KaoyanScore(worldData);

                MonoSingleton<NoticeRootActive>.Instance.Show("考研分数：" + playerInfo.kaoyanScore);
                MonoSingleton<SelectRootActive>.Instance.Appear();
            }
            
            //社会实践
            if (eventData.id == 30)
            {
                // Hands over to card 1033 directly, skipping the tail's buff pass and refresh.
                eventCardRoot.NextEvent(1033);
                return;
            }

            //社会实践 - 投简历
            if (eventData.id == 31)
            {
                // rand is 0..100, which is 101 values, and the test is strict, so power 40 passes
                // on 40 of 101 rolls. A failure takes 10 happiness here, and card 1035 takes more
                // when it is resolved.
                int rand = Random.Range(0, 101);
                if (rand < playerInfo.communityData.power)
                {
                    eventCardRoot.NextEvent(1034);
                }
                else
                {
                    eventCardRoot.NextEvent(1035);
                    FreshHappy(-10);
                }
                needShowNextEvent = true;
            }

            //毕业
            if(eventData.id == 32)
            {
                // Tiers are checked from the top: GP_time of 240 or more gives 2005, 130 to 239
                // gives 2006 and anything lower gives 2007. For example, GP_time 150 lands on
                // 2006.
                if(playerInfo.abilityData.GP_time >= 240)
                {
                    eventCardRoot.NextEvent(2005);
                    return;
                }

                if (playerInfo.abilityData.GP_time >= 130)
                {
                    eventCardRoot.NextEvent(2006);
                    return;
                }

                eventCardRoot.NextEvent(2007);
                return;
            }

            //班级活动 - 活动
            if (eventData.id == 34)
            {
                // Dispatches on the class activity string stored on the player. A value matching
                // none of these four falls through to the tail and its default next card.
                if(worldData.playerInfo.class_huodong == "聚餐")
                {
                    eventCardRoot.NextEvent(1036);
                    return;
                }
                if (worldData.playerInfo.class_huodong == "KTV")
                {
                    eventCardRoot.NextEvent(1037);
                    return;
                }
                if (worldData.playerInfo.class_huodong == "轰趴")
                {
                    eventCardRoot.NextEvent(1038);
                    return;
                }
                if (worldData.playerInfo.class_huodong == "课后辅导")
                {
                    eventCardRoot.NextEvent(1039);
                    return;
                }
            }
            //社团活动 - 活动
            if (eventData.id == 35)
            {
                // Same string dispatch for the community activity; an unmatched value also falls
                // through to the tail.
                if (worldData.playerInfo.shetuan_huodong == "聚餐")
                {
                    eventCardRoot.NextEvent(1055);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "KTV")
                {
                    eventCardRoot.NextEvent(1056);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "声音训练")
                {
                    eventCardRoot.NextEvent(1040);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "编曲学习")
                {
                    eventCardRoot.NextEvent(1041);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "活动策划")
                {

                    // The follow-up depends on the community name. The return below runs whichever
                    // name matched, so the tail is skipped in every case.
                    if (worldData.playerInfo.communityData.communityName == "音乐社")
                    {
                        eventCardRoot.NextEvent(1043);
                    }

                    if (worldData.playerInfo.communityData.communityName == "动漫社")
                    {
                        eventCardRoot.NextEvent(1057);
                    }

   
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "社费收取")
                {
                    eventCardRoot.NextEvent(1045);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "CTF训练")
                {
                    eventCardRoot.NextEvent(1046);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "入侵/防御训练")
                {
                    eventCardRoot.NextEvent(1047);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "编程训练")
                {
                    eventCardRoot.NextEvent(1048);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "入侵策划")
                {
                    eventCardRoot.NextEvent(1050);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "绘画练习")
                {
                    eventCardRoot.NextEvent(1053);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "参加漫展")
                {
                    eventCardRoot.NextEvent(1054);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "技能培训")
                {
                    eventCardRoot.NextEvent(1058);
                    return;
                }

                if (worldData.playerInfo.shetuan_huodong == "活动赞助")
                {
                    eventCardRoot.NextEvent(1059);
                    return;
                }
            }

            //能力访谈
            if(eventData.id == 36)
            {
                //优秀班干部
                if(playerInfo.class_points >= 100)
                {
                    // A class_points total of 100 or more earns card 2003; those points come from
                    // the class activity cards through FreshClassPoints.
                    eventCardRoot.NextEvent(2003);
                }
                else
                {
                    eventCardRoot.NextEvent(2004);
                }

                return;
            }

            //考研录取
            if(eventData.id == 37)
            {
                // MathHelper.KaoyanLuqu decides between admission (1060) and rejection (1061)
                // after the score panel is hidden.
                eventCardRoot.selectRootActive.DisAppear();

                if (MathHelper.KaoyanLuqu(worldData))
                {
                    eventCardRoot.NextEvent(1060);
                }
                else
                {
                    eventCardRoot.NextEvent(1061);
                }
                return;
            }

        }

        //50 - 100 : 考试
        if (eventData.id >= 50 && eventData.id < 100)
        {
            int credit = playerInfo.cur_credit * 4;

            //上课考试
            if (eventData.id == 50)
            {
                if (option_num == 0)
                {
                    // Pressure changes go through FreshPerssure, which bounds them to 0..100 and
                    // shows no notice.
                    FreshPerssure(-20);
                }

                if (option_num == 1)
                {
                    FreshPerssure(10);
                }
            }

            //社团录新人考核
            if (eventData.id == 53)
            {
                if (option_num == 0)
                {
                    FreshPerssure(-10);
                }
                if (option_num == 1)
                {
                    credit -= 40;

                    // Random.Range(1, 101) is 1..100, so values 51..100 give 1023 and 1..50 give
                    // 1024, an even split.
                    if (Random.Range(1, 101) > 50)
                    {
                        eventCardRoot.NextEvent(1023);
                    }
                    else
                    {
                        eventCardRoot.NextEvent(1024);
                    }

                    needShowNextEvent = true;
                }
            }

            //社团竞赛
            if (eventData.id == 55)
            {
                if (option_num == 0)
                {
                    FreshHappy(-10);
                    FreshPerssure(-10);
                }
                if (option_num == 1)
                {
                    FreshHappy(10);
                    FreshPerssure(10);
                }
            }

            //常规考试
            if (eventData.id == 56)
            {
                // Below 60 completion the regular grade drops by 5, floored at 0: a grade of 3
                // ends at 0.
                if (playerInfo.abilityData.completion < 60)
                {
                    playerInfo.abilityData.regular_grade -= 5;

                    if (playerInfo.abilityData.regular_grade < 0)
                    {
                        playerInfo.abilityData.regular_grade = 0;
                    }
                }
            }


        }


        //100 - 150 : 打工
        if (eventData.id >= 100 && eventData.id < 150)
        {
            //五金店打工
            if (eventData.id == 101)
            {
                if (option_num == 0)
                {
                    playerInfo.statusData.happy = (int)MathHelper.Limit(playerInfo.statusData.happy - 10, 0, 100);
                    playerInfo.statusData.perssure = (int)MathHelper.Limit(playerInfo.statusData.perssure + 10, 0, 100);
                }
            }
        }


        //150 - 200 : 校园生活
        if (eventData.id >= 150 && eventData.id < 200)
        {
            //迎新晚会
            if (eventData.id == 150 && option_num == 0)
            {
                // Random.Range(1, 3) yields 1 or 2, which is passed to the paper panel. The next
                // card is drawn only from the panel's callback, and the return skips the tail.
                int rand = Random.Range(1, 3);

                eventCardRoot.paperRoot.Show(rand, () =>
                {
                    eventCardRoot.NextEvent();
                });
                return;
            }

            //图书馆
            if (eventData.id == 151)
            {
                if (option_num == 1)
                {
                    // Only option 1 has an effect: +15 happiness written directly, so no happiness
                    // notice appears.
                    playerInfo.statusData.happy = (int)MathHelper.Limit(playerInfo.statusData.happy + 15, 0, 100);

                }
            }

            //抄作业
            if (eventData.id == 153)
            {
                if (option_num == 0)
                {
                    //被发现
                    int rand = Random.Range(1, 101);

                    // rand is 1..100. Values 61..100 (40 percent) mean being caught (1020), and
                    // 1..60 (60 percent) mean not being caught (1021).
                    if (rand > 60)
                    {
                        eventCardRoot.NextEvent(1020);

                    }
                    //没被发现
                    else
                    {
                        eventCardRoot.NextEvent(1021);
                    }
                }

                if (option_num == 1)
                {
                    FreshHappy(-5);
                    eventCardRoot.NextEvent(1022);
                }

                // Set because both options have already queued their outcome card.
                needShowNextEvent = true;
            }

            //写信
            if (eventData.id == 154 && option_num == 0)
            {
                eventCardRoot.NextEvent(1032);
                return;
            }

            //暑期实践
            if(eventData.id == 156 && option_num == 0)
            {
                // Raises friendliness by 10 for every person whose identity equals "同学" exactly.
                FreshFriendShip(10, "同学");
            }

            //参加绘画比赛一等奖
            if(eventData.id == 158 && option_num == 0)
            {
                // Achievement 17 is shared by both drawing prizes; cards 158 and 159 differ only
                // in the money and draw_time they grant.
                MonoSingleton<AchievementRootActive>.Instance.UnLockAchievement(17);
                FreshMoney(400);
                playerInfo.abilityData.draw_time += 20;
            }
            if (eventData.id == 159 && option_num == 0)
            {
                MonoSingleton<AchievementRootActive>.Instance.UnLockAchievement(17);
                FreshMoney(2000);

                playerInfo.abilityData.draw_time += 50;
            }

            //参加编程比赛一等奖
            if (eventData.id == 160 && option_num == 0)
            {
                // Same pattern as the drawing prizes but without an achievement: 500 and +20
                // code_time, or 3000 and +50.
                FreshMoney(500);
                playerInfo.abilityData.code_time += 20;
            }
            if (eventData.id == 161 && option_num == 0)
            {
                FreshMoney(3000);
                playerInfo.abilityData.code_time += 50;
            }

            //solo排位赛 老6 二级
            if(eventData.id == 162)
            {
                // Applies whatever option was picked, and game_time has no upper bound here.
                worldData.playerInfo.abilityData.game_time += 20;
            }

            //参加solo 线上赛
            if(eventData.id == 163 && option_num == 0)
            {
                // rand is 0..99. Values 91..99 (9 percent) give 2009, 71..90 (20 percent) give
                // 2008 and 0..70 (71 percent) give 2010.
                int rand = Random.Range(0, 100);
                if (rand > 90)
                {
                    eventCardRoot.NextEvent(2009);
                }
                else if (rand > 70)
                {
                    eventCardRoot.NextEvent(2008);
                }
                else
                {
                    eventCardRoot.NextEvent(2010);
                }
                return;
            }

            //加入游戏战队
            if(eventData.id == 164 && option_num == 0)
            {
                FreshMoney(4000);
                worldData.playerInfo.experienceDatas.Add(new ExperienceData("加入游戏战队", 40));
            }
        }


        //200 - 250 : 学生生活
        if (eventData.id >= 200 && eventData.id < 250)
        {
            //社团成员总数
            if (eventData.id == 200)
            {
                // These cards carry the person involved in eventData.personData, which must be
                // set. Agreeing adds 5 friendliness and refusing takes 5.
                if (option_num == 0)
                    FreshFriendShip(eventData.personData, 5);
                if (option_num == 1)
                    FreshFriendShip(eventData.personData, -5);
            }

            //班干部审批申请
            if (eventData.id == 201)
            {
                if (option_num == 0)
                    FreshFriendShip(eventData.personData, 5);
                if (option_num == 1)
                    FreshFriendShip(eventData.personData, -5);
            }

            //社团成员建议
            if (eventData.id == 205)
            {
                if (option_num == 0)
                {
                    // Applies to every person whose identity equals "部长" exactly.
                    FreshFriendShip(10, "部长");
                }
            }

            //课后辅导被放鸽子
            if (eventData.id == 206)
            {
                // Charged whatever option is picked.
                FreshMoney(-20);
            }

            //社团内部矛盾
            if (eventData.id == 207)
            {
                if (option_num == 0)
                {
                    // playerGrade changes without bounds, and communityData must be non-null
                    // because it is dereferenced.
                    playerInfo.communityData.playerGrade += 10;
                }

                if (option_num == 1)
                {
                    playerInfo.communityData.playerGrade -= 10;
                }
            }

        }


        //250 - 300 : 社会实践
        if (eventData.id >= 250 && eventData.id < 300)
        {
            //跳⭐
            if (eventData.id == 250)
            {
                if (option_num == 0)
                {
                    // friendliness is changed directly here, so unlike FreshFriendShip it is
                    // neither bounded to 0..100 nor announced.
                    eventData.personData.friendliness += 10;
                }
                if (option_num == 1)
                {
                    eventData.personData.friendliness -= 10;
                }
            }

            //聚会选项
            if (eventData.id == 251)
            {

                if (option_num == 0)
                {
                    // Both options cost 20 energy. Option 0 also lowers happiness by 10, and
                    // option 1 raises both happiness and pressure by 10.
                    playerInfo.statusData.happy = (int)MathHelper.Limit(playerInfo.statusData.happy - 10, 0, 100);
                    eventCardRoot.energy = (int)MathHelper.Limit(eventCardRoot.energy - 20, 0, 100);
                    eventCardRoot.energySliderActive.Fresh(eventCardRoot.energy);
                }

                if (option_num == 1)
                {
                    playerInfo.statusData.happy = (int)MathHelper.Limit(playerInfo.statusData.happy + 10, 0, 100);
                    playerInfo.statusData.perssure = (int)MathHelper.Limit(playerInfo.statusData.perssure + 10, 0, 100);

                    eventCardRoot.energy = (int)MathHelper.Limit(eventCardRoot.energy - 20, 0, 100);
                    eventCardRoot.energySliderActive.Fresh(eventCardRoot.energy);
                }

            }

            //很帅
            if (eventData.id == 252)
            {
                if (option_num == 0)
                {
                    // The happiness and friendliness notices both appear only for the positive
                    // changes in option 0.
                    FreshHappy(5);
                    FreshFriendShip(eventData.personData, 10);
                }
                if (option_num == 1)
                {
                    FreshFriendShip(eventData.personData, -10);
                }
            }
        }


        //300 - 350: 恋爱
        if (eventData.id >= 300 && eventData.id < 350)
        {
            //接受聚会邀请
            FreshInspiration(10);

            // Every card in 300..349 has already gained 10 inspiration above, before the id and
            // option are examined.
            if (eventData.id == 300)
            {
                if (option_num == 0)
                {
                    FreshFriendShip(eventData.personData, 10);
                    FreshHappy(10);
                }

                if (option_num == 1)
                {
                    FreshFriendShip(eventData.personData, -10);
                }
            }

        }


        //1000 - 1999 : 临时事件
        if (eventData.id >= 1000)
        {
            //成为班长
            if(eventData.id == 1003 && option_num == 0)
            {
                // Besides the identity change, the player's activity icons are refreshed and a
                // message from "导员" is appended to worldData.messageDatas.
                worldData.playerInfo.identity = "班长";
                MonoSingleton<NoticeRootActive>.Instance.Show("成为 班长");
                // The class meeting plays the won election's vote over the deck.
                eventCardRoot.gatherRootActive.Show(SourceManager.LoadGatherData("banzhang"));
                MonoSingleton<UpRootActive>.Instance.FreshHuodong();
                worldData.messageDatas.Add(new MessageData("导员", "恭喜你成为班长了,一定要安排好时间,对同学们负责。", "1月"));
            }

            //竞选班长失败
            if (eventData.id == 1004 && option_num == 0)
            {
                MonoSingleton<NoticeRootActive>.Instance.Show("竞选失败", false);

                // Reads the list through GameManager again, the same source the cached worldData
                // came from. As at card 5, the index is drawn among the first classmate_count
                // people.
                List<PersonData> personDatas = MonoSingleton<GameManager>.Instance.worldData.personDatas;
                personDatas[Random.Range(0, MonoSingleton<GameManager>.Instance.worldData.classmate_count)].identity = "班长";
            }

            //班级集合
            if (eventData.id == 1000 && option_num == 0)
            {
                // rand is 0..99 and is checked against willpower: willpower 50 passes on 51 of 100
                // rolls (1001), and otherwise the card is 1002.
                int rand = Random.Range(0, 100);
                if (rand <= worldData.playerInfo.willpower)
                {
                    eventCardRoot.NextEvent(1001);
                }
                else
                {
                    eventCardRoot.NextEvent(1002);
                }
                return;
            }

            //1023:上课抽中

            if(eventData.id == 1023)
            {
                // Outcome cards of the even roll at card 53.
                FreshHappy(-10);
                FreshPerssure(5);
            }

            //1024 :社团竞赛得奖
            if (eventData.id == 1024)
            {
                FreshHappy(10);
            }

            //1025:社团竞选部长成功
            if (eventData.id == 1025)
            {
                // FreshCommunity(0) clears the community's buzhang and sets the player's identity
                // to "部长".
                FreshCommunity(0);


                MonoSingleton<NoticeRootActive>.Instance.Show("升为 部长");
            }
            //竞选部长失败
            if(eventData.id == 1026)
            {
                // A lost election also ends membership: FreshCommunity(-1) records the post as
                // experience and sets communityData to null.
                FreshCommunity(-1);

                MonoSingleton<NoticeRootActive>.Instance.Show("竞选 部长 失败", true);
            }
            //升为主席
            if(eventData.id == 1027)
            {
                // rand is 1..100 and is checked against speech: speech 70 leads to 1028 on 70 of
                // 100 rolls, and otherwise to 1029.
                int rand = Random.Range(1, 101);
                if(rand <= playerInfo.speech)
                {
                    eventCardRoot.NextEvent(1028);
                }
                else
                {
                    eventCardRoot.NextEvent(1029);
                }
                return;
            }

            if (eventData.id == 1028)
            {
                // Same promotion as card 1025.
                FreshCommunity(0);

                MonoSingleton<NoticeRootActive>.Instance.Show("升为 部长");
            }

            //竞选部长失败
            if (eventData.id == 1029)
            {
                FreshCommunity(-1);

                MonoSingleton<NoticeRootActive>.Instance.Show("竞选 部长 失败", true);
            }
            //升为主席
            if (eventData.id == 1030)
            {
                // FreshCommunity(1) clears zhuxi, calls FreshBuZhang on the community and sets the
                // player's identity to "主席".
                FreshCommunity(1);
                MonoSingleton<AchievementRootActive>.Instance.UnLockAchievement(3);

                MonoSingleton<NoticeRootActive>.Instance.Show("升为 主席");
            }

            //竞选主席
            if (eventData.id == 1031)
            {
                FreshCommunity(-1);

                MonoSingleton<NoticeRootActive>.Instance.Show("竞选 主席 失败", true);
            }

            //1036:班级活动 - 聚餐
            if (eventData.id == 1036)
            {
                if (option_num == 0)
                {
                    // The tiers trade money for class points: 1500 for 50, 1000 for 30 or 500 for
                    // 10. Cards 1037 and 1038 follow the same pattern with other amounts.
                    FreshMoney(-1500);
                    FreshClassPoints(50);
                }
                if (option_num == 1)
                {
                    FreshMoney(-1000);
                    FreshClassPoints(30);
                }
                if (option_num == 2)
                {
                    FreshMoney(-500);
                    FreshClassPoints(10);
                }
            }

            //社会实践 - 简历筛选
            if(eventData.id == 1033)
            {
                FreshHappy(5);
                FreshInspiration(5);
            }

            //1034:通过简历评估
            if (eventData.id == 1034)
            {
                FreshHappy(10);

                // Power is raised directly here, so FreshCommunityPower's notice is not shown; the
                // two notices below take its place.
                playerInfo.communityData.power += 10;

                MonoSingleton<NoticeRootActive>.Instance.Show("心情 提升");
                MonoSingleton<NoticeRootActive>.Instance.Show("社团实力 提升");
            }
            //1035:不通过评估
            if (eventData.id == 1035)
            {
                FreshHappy(-10);
                // Power drops by 5 with no lower bound.
                playerInfo.communityData.power -= 5;
            }

            //班级活动 - KTV
            if (eventData.id == 1037)
            {
                if (option_num == 0)
                {
                    FreshMoney(-500);
                    FreshClassPoints(20);
                }
                if (option_num == 1)
                {
                    FreshMoney(-300);
                    FreshClassPoints(10);
                }
                if (option_num == 2)
                {
                    FreshMoney(-100);
                    FreshClassPoints(5);
                }
            }

            //班级活动 - 轰趴
            if (eventData.id == 1038)
            {
                if (option_num == 0)
                {
                    FreshMoney(-5000);
                    FreshClassPoints(100);
                }
                if (option_num == 1)
                {
                    FreshMoney(-3000);
                    FreshClassPoints(60);
                }
                if (option_num == 2)
                {
                    FreshMoney(-1000);
                    FreshClassPoints(30);
                }
            }

            //班级活动 - 课后辅导
            if (eventData.id == 1039)
            {
                FreshClassPoints(5);
            }

            //社团活动 - 声乐训练
            if(eventData.id == 1040)
            {
                // Training cards 1040, 1041, 1046, 1047, 1048 and 1053 each add 10 power through
                // FreshCommunityPower.
                FreshCommunityPower(10);
            }

            //社团活动 - 编曲学习
            if(eventData.id == 1041)
            {
                FreshCommunityPower(10);
            }

            //社团活动 - 策划活动
            if(eventData.id == 1042)
            {
                // Each option pays only when power reaches its threshold: 6000 at 200, 3000 at 100
                // and 1000 at 50. With power 150, option 0 pays nothing and option 1 pays 3000.
                if(option_num == 0 && playerInfo.communityData.power >= 200)
                {
                    FreshMoney(6000);
                }
                if(option_num == 1 && playerInfo.communityData.power >= 100)
                {
                    FreshMoney(3000);
                }
                if (option_num == 2 && playerInfo.communityData.power >= 50)
                {
                    FreshMoney(1000);
                }
            }

            //找到赞助
            if(eventData.id == 1043)
            {
                // Both options trade money for power, then the card always moves on to 1044,
                // whatever option was picked.
                if(option_num == 0)
                {
                    FreshMoney(-6000);
                    FreshCommunityPower(100);
                }
                if(option_num == 1)
                {
                    FreshMoney(-2000);
                    FreshCommunityPower(50);
                }

                eventCardRoot.NextEvent(1044);
                return;
            }
            //没找到赞助
            if(eventData.id == 1044 && option_num == 0)
            {
                // Option 0 of 1044 leads to 1042, so cards 1043 and 1057 both reach the
                // sponsorship payout card through 1044.
                eventCardRoot.NextEvent(1042);
                return;
            }

            //收社费
            if (eventData.id == 1045)
            {
                if(option_num == 0)
                {
                    // The fee scales with power: power 80 yields 2400, 1600 or 800 for options 0,
                    // 1 and 2.
                    FreshMoney(playerInfo.communityData.power * 30);
                }

                if (option_num == 1)
                {
                    FreshMoney(playerInfo.communityData.power * 20);
                }

                if (option_num == 2)
                {
                    FreshMoney(playerInfo.communityData.power * 10);
                }
            }

            //社团-CTF训练
            if (eventData.id == 1046)
            {
                FreshCommunityPower(10);
            }

            //社团-入侵/防御训练
            if(eventData.id == 1047)
            {
                FreshCommunityPower(10);
            }

            //社团 - 编程训练
            if(eventData.id == 1048)
            {
                FreshCommunityPower(10);
            }

            //社团 - 组织入侵活动
            if(eventData.id == 1050)
            {
                if (option_num == 0)
                {
                    // Uses the same thresholds as card 1042 (200, 100, 50). Success queues 1051
                    // and pays 10000, 5000 or 3000; failure queues 1052.
                    if (playerInfo.communityData.power >= 200)
                    {
                        eventCardRoot.NextEvent(1051);

                        FreshMoney(10000);
                        FreshCommunity(100);
                    }
                    else
                    {
                        eventCardRoot.NextEvent(1052);
                    }
                }
                if (option_num == 1)
                {
                    if (playerInfo.communityData.power >= 100)
                    {
                        eventCardRoot.NextEvent(1051);
                        FreshMoney(5000);
                        FreshCommunity(50);
                    }
                    else
                    {
                        eventCardRoot.NextEvent(1052);
                    }
                }

                if (option_num == 2)
                {
                    if (playerInfo.communityData.power >= 50)
                    {
                        eventCardRoot.NextEvent(1051);
                        FreshMoney(3000);
                        FreshCommunity(30);
                    }
                    else
                    {
                        eventCardRoot.NextEvent(1052);
                    }
                }
                needShowNextEvent = true;
            }

            //社团 - 绘画练习
            if (eventData.id == 1053)
            {
                FreshCommunityPower(10);
            }
            //社团 - 参加漫展
            if (eventData.id == 1054)
            {
                // Costs 1000 and gives 20 power.
                FreshMoney(-1000);
                FreshCommunityPower(20);
            }

            //社团活动 - 动漫社
            if (eventData.id == 1055)
            {
                if (option_num == 0)
                {
                    FreshMoney(-1500);
                    FreshCommunityPower(50);
                }
                if (option_num == 1)
                {
                    FreshMoney(-1000);
                    FreshCommunityPower(30);
                }
                if (option_num == 2)
                {
                    FreshMoney(-500);
                    FreshCommunityPower(10);
                }
            }

            //社团活动 - KTV
            if (eventData.id == 1056)
            {
                if (option_num == 0)
                {
                    // KTV tiers: 500, 300 or 100 in money for 30, 20 or 10 power.
                    FreshMoney(-500);
                    FreshCommunityPower(30);
                }
                if (option_num == 1)
                {
                    FreshMoney(-300);
                    FreshCommunityPower(20);
                }
                if (option_num == 2)
                {
                    FreshMoney(-100);
                    FreshCommunityPower(10);
                }
            }

            ////社团 -  漫展策划
            if (eventData.id == 1057)
            {
                if (option_num == 0)
                {
                    // Planning earns money and power: 2000 and 50 for option 0, or 1000 and 30 for
                    // options 1 and 2.
                    FreshMoney(2000);
                    FreshCommunityPower(50);
                }
                if (option_num == 1)
                {
                    FreshMoney(1000);
                    FreshCommunityPower(30);
                }
                if (option_num == 2)
                {
                    FreshMoney(1000);
                    FreshCommunityPower(30);
                }

                // Like card 1043, this always ends at card 1044 whatever option was picked.
                eventCardRoot.NextEvent(1044);
                return;
            }

            //考研录取
            if(eventData.id == 1060)
            {
                // The school name is read from playerInfo.kaoyan_school both for the notice and
                // for the experience entry.
                MonoSingleton<AchievementRootActive>.Instance.UnLockAchievement(15);
                MonoSingleton<NoticeRootActive>.Instance.Show("您已被 " + worldData.playerInfo.kaoyan_school + " 录取！");
                playerInfo.experienceDatas.Add(new ExperienceData("考入 " + worldData.playerInfo.kaoyan_school + " 研究生",100));
            }

            //能力访谈 - 简历投递
            if(eventData.id == 2000)
            {
                if(option_num == 0)
                {
                    // rand is 1..80. It is drawn before the ability check but only matters if
                    // every listed requirement is met.
                    int rand = Random.Range(1, 81);

                    //判断能力
                    string[] post_abilities = eventData.post_ability.Split(';');

                    // eventData.post_ability is read as name:level entries separated by ';'. Each
                    // recognised name is compared with the matching level, or with inspiration,
                    // and the first shortfall ends the loop; unknown names are ignored. int.Parse
                    // throws on a non-numeric level, and a recognised name with no ':' throws when
                    // ability_num[1] is read.
                    bool abilityPass = true;

                    foreach(string ability in post_abilities)
                    {
                        string[] ability_num = ability.Split(':');
                        //编程
                        if(ability_num[0] == "编程")
                        {
                            if(playerInfo.abilityData.code_level < int.Parse(ability_num[1]))
                            {
                                abilityPass = false;
                                break;
                            }
                        }

                        if (ability_num[0] == "美术")
                        {
                            if (playerInfo.abilityData.draw_level < int.Parse(ability_num[1]))
                            {
                                abilityPass = false;
                                break;
                            }
                        }

                        if (ability_num[0] == "视频")
                        {
                            if (playerInfo.abilityData.video_level < int.Parse(ability_num[1]))
                            {
                                abilityPass = false;
                                break;
                            }
                        }

                        if (ability_num[0] == "英语")
                        {
                            if (playerInfo.abilityData.english_level < int.Parse(ability_num[1]))
                            {
                                abilityPass = false;
                                break;
                            }
                        }

                        if (ability_num[0] == "音乐")
                        {
                            if (playerInfo.abilityData.music_level < int.Parse(ability_num[1]))
                            {
                                abilityPass = false;
                                break;
                            }
                        }

                        if (ability_num[0] == "灵感")
                        {
                            if (playerInfo.statusData.inspiration < int.Parse(ability_num[1]))
                            {
                                abilityPass = false;
                                break;
                            }
                        }
                    }



                    // The pass mark is speech weighted 0.8 plus looks weighted 0.2, tested against
                    // the 1..80 roll. Speech 50 and looks 50 give 50, so 50 of 80 rolls (62.5
                    // percent) lead to 2001. Failing any requirement always gives 2002.
                    if (abilityPass && rand <= playerInfo.speech * 0.8f + playerInfo.looks * 0.2f)
                    {
                        eventCardRoot.NextEvent(2001);
                    }
                    else
                    {
                        eventCardRoot.NextEvent(2002);
                    }
                    return;
                }

                if (option_num == 1)
                {
                    // Option 1 hands over to eventCardRoot.NextMianshiEvent and returns without
                    // the tail.
                    eventCardRoot.NextMianshiEvent();
                    return;
                }
            }

            //面试成功
            if(eventData.id == 2001)
            {
                // Unlocks achievement 6 and pays the parsed pay value (int.Parse throws if pay is
                // not an integer), then calls MianshiDone. The return skips the tail, so no
                // default card is drawn here.
                MonoSingleton<AchievementRootActive>.Instance.UnLockAchievement(6);
                MonoSingleton<NoticeRootActive>.Instance.Show("获得offer");
                // Card 2001 is a fresh relevan card: the pay is on the post being interviewed.
                FreshMoney(int.Parse(playerInfo.postDatas[0].pay));

                eventCardRoot.MianshiDone();

                return;
            }

            //面试失败
            if(eventData.id == 2002)
            {
                // A failed interview goes straight to the next interview card through
                // NextMianshiEvent.
                MonoSingleton<NoticeRootActive>.Instance.Show("面试失败", true);
                eventCardRoot.NextMianshiEvent();
                return;
            }

            //优秀班干部
            if(eventData.id == 2003)
            {
                // Reached from card 36 when class_points is at least 100; it unlocks achievement 5
                // and adds experience.
                MonoSingleton<AchievementRootActive>.Instance.UnLockAchievement(5);

                playerInfo.experienceDatas.Add(new ExperienceData("优秀班干部", 30));
            }

            //优秀毕业生
            if(eventData.id == 2005)
            {
                // isPassBiye is true for the top two graduation tiers and false for 2007; only
                // 2005 also adds an experience entry.
                playerInfo.isPassBiye = true;
                playerInfo.experienceDatas.Add(new ExperienceData("优秀毕业生", 50));
            }

            //边缘毕业生
            if (eventData.id == 2006)
            {
                playerInfo.isPassBiye = true;
            }

            //差生毕业生
            if (eventData.id == 2007)
            {
                playerInfo.isPassBiye = false;
            }

            //solo加分
            if (eventData.id == 2008)
            {
                // Prize cards from card 163: 2008 pays 3000 and 2009 pays 6000, each with an
                // experience entry.
                FreshMoney(3000);
                playerInfo.experienceDatas.Add(new ExperienceData("SOLO赛获奖", 20));
            }
            if (eventData.id == 2009)
            {
                FreshMoney(6000);
                playerInfo.experienceDatas.Add(new ExperienceData("SOLO赛一等奖", 50));
            }
            if(eventData.id == 2010)
            {
                // A loss reduces game_time by 10 with no floor.
                worldData.playerInfo.abilityData.game_time -= 10;
            }


        }


        // Tail for every branch that did not return: BuffControl runs on the updated world data
        // before the top bar is redrawn, so the redraw comes after any changes it makes.
        BuffManager.BuffControl(worldData);

        eventCardRoot.upRootActive.Fresh();

        // A branch that already queued its own card sets needShowNextEvent, so the method stops
        // here instead of also calling the parameterless NextEvent.
        if (needShowNextEvent)
            return;

        eventCardRoot.NextEvent();

    }

    /// <summary>
    /// 退出社团：-1
    /// 晋升部长：0
    /// 晋升主席：1
    /// </summary>
    /// <param name="level"></param>
    public static void FreshCommunity(int level)
    {
        // Levels -1, 0 and 1 all need communityData to be non-null. Any other level only passes
        // the current communityData to the top bar's FreshCommunity.
        CommunityData communityData = playerInfo.communityData;
        //退出
        if (level == -1)
        {
            ExperienceData experienceData = new ExperienceData();
            experienceData.detail = "在 " + communityData.communityName + " 担任 " + communityData.playerIdentify;

            // The experience weight follows the post held: 部员 20, 部长 40 and 主席 100. Any other
            // identity leaves weight as the parameterless constructor set it.
            if(communityData.playerIdentify == "部员")
            {
                experienceData.weight = 20;
            }
            else if(communityData.playerIdentify == "部长")
            {
                experienceData.weight = 40;
            }
            else if (communityData.playerIdentify == "主席")
            {
                experienceData.weight = 100;
            }


            playerInfo.experienceDatas.Add(experienceData);
            // Clearing both references means the final upRootActive.FreshCommunity call receives
            // null after leaving.
            playerInfo.communityData = null;
            communityData = null;

            //更新社团给图标
            eventCardRoot.upRootActive.FreshHuodong();


        }
        //晋升部长
        if (level == 0)
        {
            // Clears buzhang before setting the player's identity and refreshing the activity
            // icons.
            communityData.buzhang = null;
            communityData.playerIdentify = "部长";
            MonoSingleton<UpRootActive>.Instance.FreshHuodong();
        }
        //晋升主席
        if (level == 1)
        {
            communityData.zhuxi = null;
            // For chairman, zhuxi is cleared and FreshBuZhang is called on the community before
            // the identity changes.
            communityData.FreshBuZhang();
            communityData.playerIdentify = "主席";
            MonoSingleton<UpRootActive>.Instance.FreshHuodong();
        }

        eventCardRoot.upRootActive.FreshCommunity(communityData);
    }

    /// <summary>
    /// 更新指定身份的人物友好度
    /// </summary>
    /// <param name="value"></param>
    /// <param name="identities"></param>
    public static void FreshFriendShip(int value, string[] identities)
    {
        // The nested loops apply one change per matching entry, so an identity listed twice in
        // identities changes each such person twice. Each result is bounded to 0..100.
        foreach (PersonData personData in worldData.personDatas)
        {
            foreach (string s in identities)
            {
                if (personData.identity == s)
                {
                    personData.friendliness = (int)MathHelper.Limit(personData.friendliness + value, 0, 100);
                }
            }
        }

        // The notice shows once per call whenever value is positive, even if nobody matched.
        if (value > 0)
        {
            MonoSingleton<NoticeRootActive>.Instance.ShowPink("友好度 提升！");
        }
    }
    public static void FreshFriendShip(int value, string identity)
    {
        // Single-identity form: every person whose identity equals the string exactly is changed
        // and bounded to 0..100.
        foreach (PersonData personData in worldData.personDatas)
        {
            if (personData.identity == identity)
            {
                personData.friendliness = (int)MathHelper.Limit(personData.friendliness + value, 0, 100);
            }
        }

        if (value > 0)
        {
            MonoSingleton<NoticeRootActive>.Instance.ShowPink("友好度 提升！");
        }
    }

    /// <summary>
    /// 更新灵感值
    /// </summary>
    /// <param name="value"></param>
    public static void FreshInspiration(int value)
    {
        // The notice is raised before the update, so it still appears when inspiration is already
        // at the upper bound of 100.
        if (value > 0)
        {
            MonoSingleton<NoticeRootActive>.Instance.Show("灵感 提升！");
        }
        playerInfo.statusData.inspiration = (int)MathHelper.Limit(playerInfo.statusData.inspiration + value, 0, 100);
    }

    /// <summary>
    /// 更新心情
    /// </summary>
    /// <param name="value"></param>
    public static void FreshHappy(int value)
    {
        // As with inspiration, the notice appears for any positive value even when happiness is
        // already at 100.
        if (value > 0)
        {
            MonoSingleton<NoticeRootActive>.Instance.Show("心情 提升！");
        }
        playerInfo.statusData.happy = (int)MathHelper.Limit(playerInfo.statusData.happy + value, 0, 100);
    }

    /// <summary>
    /// 更新压力
    /// </summary>
    /// <param name="value"></param>
    public static void FreshPerssure(int value)
    {
        // No notice is shown for pressure in either direction.
        playerInfo.statusData.perssure = (int)MathHelper.Limit(playerInfo.statusData.perssure + value, 0, 100);
    }

    /// <summary>
    /// 更新颜值
    /// </summary>
    /// <param name="value"></param>
    public static void FreshLooks(int value)
    {
        // Changes statusData.looks, bounded to 0..100, with no notice.
        playerInfo.statusData.looks = (int)MathHelper.Limit(playerInfo.statusData.looks + value, 0, 100);
    }

    /// <summary>
    /// 更新课程完成度
    /// </summary>
    /// <param name="time"></param>
    /// <param name="isClass"></param>
    public static void FreshCompletion(int time, bool isClass)
    {
        // Only redraws the completion slider from abilityData.completion; the stored completion is
        // not changed here.
        eventCardRoot.upRootActive.sliderActive.Fresh(worldData.playerInfo.abilityData.completion);
    }

    /// <summary>
    /// 更新指定某个人的友好度
    /// </summary>
    /// <param name="personData"></param>
    /// <param name="value"></param>
    public static void FreshFriendShip(PersonData personData, int value)
    {
        // Changes only the given person, so personData must be non-null; the notice appears only
        // for a positive value.
        personData.friendliness = (int)MathHelper.Limit(personData.friendliness + value, 0, 100);
        if (value > 0)
        {
            MonoSingleton<NoticeRootActive>.Instance.ShowPink("友好度 提升！");
        }
    }


    /// <summary>
    /// 更新班级暴躁值
    /// </summary>
    /// <param name="value"></param>
    public static void FreshClassRiot(float value)
    {
        // Riot values are floats bounded to 0 and 1, unlike the 0..100 stats.
        playerInfo.abilityData.class_riot = MathHelper.Limit(playerInfo.abilityData.class_riot + value, 0, 1);
    }

    /// <summary>
    /// 更新学习暴躁
    /// </summary>
    /// <param name="value"></param>
    public static void FreshStudyRiot(float value)
    {
        playerInfo.abilityData.study_riot = MathHelper.Limit(playerInfo.abilityData.study_riot + value, 0, 1);
    }

    public static void FreshMoney(int value)
    {
        // Money has no bound; the top bar's money display is redrawn with the new total.
        playerInfo.money += value;
        MonoSingleton<UpRootActive>.Instance.money.Fresh(playerInfo.money);
    }

    public static void FreshClassPoints(int value)
    {
        // Class points are unbounded. Every caller in this file passes a positive amount, and card
        // 36 checks the total against 100.
        playerInfo.class_points += value;
        MonoSingleton<NoticeRootActive>.Instance.Show("班级贡献 ↑");
    }

    public static void FreshCommunityPower(int value)
    {
        // communityData must be non-null because it is dereferenced. Power has no upper bound
        // here, and cards 1042 and 1050 compare it with 50, 100 and 200.
        playerInfo.communityData.power += value;
        MonoSingleton<NoticeRootActive>.Instance.Show("社团能力 ↑");
    }

    public static void FreshProbase(int value)
    {
    }
}
