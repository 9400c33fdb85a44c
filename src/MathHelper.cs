/*
 * Static formulas and random helpers behind the simulation: vector rotation, percentage rolls,
 * shuffles, clamping, and the rules for study progress, skill levels, term grades, credits, GPA,
 * rank, graduation, the entrance exam and the ending score. Most methods change WorldData,
 * PlayerInfo, AbilityData or GradeData in place, and those fields link them. AbilityCalc adds to
 * the *_time counters that AbilityLevelFresh, PostJudge, KaoyanScore and EndingScore read.
 * TermGPACalc stores each term's GPA, which GPACalc weights by credit, and ProbaseCalc moves
 * probase, which scales the knowledge that the CompletionCalc overloads and BijiCompletionCalc
 * add. Several methods also call the NoticeRootActive or AchievementRootActive singletons, and a
 * few read GameManager.Instance.worldData instead of taking a parameter.
 */
using UnityEngine;
using System;
public static class MathHelper
{
    /// <summary>
    /// Rotates dir counter-clockwise by angle degrees in the XY plane with the standard 2D
    /// rotation, keeps z, and returns the result normalized with z counted in the length; (1, 0, 0)
    /// with 90 gives about (0, 1, 0).
    /// </summary>
    public static Vector3 DirRotate(Vector3 dir, int angle)
    {
        float cos = Mathf.Cos(Mathf.Deg2Rad * angle);
        float sin = Mathf.Sin(Mathf.Deg2Rad * angle);

        float x = dir.x;
        float y = dir.y;

        dir.x = x * cos - y * sin;
        dir.y = x * sin + y * cos;
        return Vector3.Normalize(dir);
    }
    /// <summary>
    /// True with a chance of riot percent. The int Range upper bound is exclusive, so roll is
    /// 1..100. riot 30 succeeds on 30 of 100 values, riot &lt;= 0 never succeeds and riot &gt;= 100
    /// always does.
    /// </summary>
    public static bool riotRandom(int riot)
    {
        int roll = UnityEngine.Random.Range(1, 101);
        if (roll <= riot)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns a decimal string of a number from 0 to 65535, because Next excludes its upper bound.
    /// </summary>
    public static string getRandomValue()
    {
        System.Random Ram = new System.Random();
        return Ram.Next(0, 65536) + "";
    }
    /// <summary>
    /// 打乱整型的顺序
    /// </summary>
    public static int[] Disorder(int min, int max)
    {
        // The array is first filled with min up to max - 1 in order. Max is exclusive, so
        // Disorder(3, 6) returns some order of 3, 4, 5, and min equal to max returns an empty
        // array.
        int start = 0;
        int count = max - min;
        int[] nums = new int[count];
        int beginInt = min;
        for (; start < count; start++)
        {
            nums[start] = beginInt;
            beginInt++;
        }

        start = 0;
        int rnd;
        for (; start < count; start++)
        {
            // rnd falls in [start, count-1], so each slot is swapped with one of the elements not
            // yet placed. This gives a uniform shuffle.
            rnd = UnityEngine.Random.Range(start, count);
            int temp = nums[rnd];
            nums[rnd] = nums[start];
            nums[start] = temp;   //交换两个数
        }
        return nums;
    }

    /// <summary>
    /// Clamps tar to [min, max]. The max check runs last, so if min exceeds max the result is max.
    /// Limit(1.5f, 0, 1) returns 1.
    /// </summary>
    public static float Limit(float tar, float min, float max)
    {
        if (tar < min)
        {
            tar = min;
        }
        if (tar > max)
        {
            tar = max;
        }
        return tar;
    }

    /// <summary>
    /// Reads the player's AbilityData from GameManager and moves knowage probase percent of the
    /// remaining gap toward knowage_all. Probase 80, knowage 50 and knowage_all 100 give knowage 90
    /// and return 90. The percent is only returned; abilityData.completion is not written.
    /// </summary>
    public static int BijiCompletionCalc(int level)
    {
        AbilityData abilityData = GameManager.Instance.worldData.playerInfo.abilityData;
        float probase = abilityData.probase / 100.0f;
        abilityData.knowage += (probase * (abilityData.knowage_all - abilityData.knowage));
        // At a term's start nothing is to be learnt yet (knowage_all 0), so completion stays 0.
        return abilityData.knowage_all == 0 ? 0 : (int)(100.0f * (abilityData.knowage / abilityData.knowage_all));
    }

    /// <summary>
    /// 根据一天的学习计划情况进行分析计算
    /// </summary>
    public static int CompletionCalc(WorldData worldData, OnePlanData onePlanData)
    {
        PlayerInfo playerInfo = worldData.playerInfo;
        AbilityData abilityData = worldData.playerInfo.abilityData;

        // Takes the plan's time percent of the credits still missing below 90, truncated.
        // cur_credit 30 and time 50 give (90 - 30) * 0.5 = 30.
        int done_course = (int)(((90) - worldData.playerInfo.cur_credit) * (onePlanData.time / 100.0f));

        // Overwrites the plan's efficiency with 60 * efficiency plus 70, 50 or 30 by class_manner.
        // The OnePlanData keeps that value after the call, so a second call on it weights it
        // again, and a manner other than these three leaves it as it was.
        if(playerInfo.class_manner == (int)ManerEnum.manjiao)
        {
            onePlanData.efficiency = 60 * onePlanData.efficiency + 70;
        }
        if (playerInfo.class_manner == (int)ManerEnum.qiuzhi)
        {
            onePlanData.efficiency = 60 * onePlanData.efficiency + 50;
        }
        if (playerInfo.class_manner == (int)ManerEnum.dimoni)
        {
            onePlanData.efficiency = 60 * onePlanData.efficiency + 30;
        }
        // With qiuzhi, efficiency 1 becomes 110; with probase 80 and done_course 30, knowage grows
        // by 110 * 0.8 * 30 = 2640 before the cap below.
        abilityData.knowage += (onePlanData.efficiency * (abilityData.probase / 100.0f) * done_course);
        // Caps knowage at knowage_all so completion tops out at 100.
        if (abilityData.knowage > abilityData.knowage_all)
        {
            abilityData.knowage = abilityData.knowage_all;
        }
        abilityData.completion = (int)((100.0f * (abilityData.knowage / abilityData.knowage_all)));

        return abilityData.completion;
    }

    /// <summary>
    /// Weights efficiency into a local, leaving the caller's value untouched: manjiao gives 30e,
    /// qiuzhi 30 + 30e and dimoni 60 + 30e. The result is turned into a fraction, scaled by
    /// probase, and multiplied by cur_credit * 4. With qiuzhi, efficiency 1, probase 80 and
    /// cur_credit 20, that is 0.6 * 0.8 * 80 = 38.4 of knowage. Any other manner keeps weighted_eff
    /// at 0 and adds nothing.
    /// </summary>
    public static int CompletionCalc(WorldData worldData, float efficiency)
    {
        float weighted_eff = 0;
        PlayerInfo playerInfo = worldData.playerInfo;
        AbilityData abilityData = worldData.playerInfo.abilityData;
        if (playerInfo.class_manner == (int)ManerEnum.manjiao)
        {
            weighted_eff = 30 * efficiency;
        }
        if (playerInfo.class_manner == (int)ManerEnum.qiuzhi)
        {
            weighted_eff = 30 + 30 * efficiency;
        }
        if (playerInfo.class_manner == (int)ManerEnum.dimoni)
        {
            weighted_eff = 60 + 30 * efficiency;
        }

        weighted_eff /= 100.0f;
        weighted_eff *= abilityData.probase / 100.0f;

        abilityData.knowage += weighted_eff * worldData.playerInfo.cur_credit * 4.0f;
        if (abilityData.knowage > abilityData.knowage_all)
        {
            abilityData.knowage = abilityData.knowage_all;
        }
        abilityData.completion = (int)((100.0f * (abilityData.knowage / abilityData.knowage_all)));

        return abilityData.completion;
    }

    /// <summary>
    /// Turns one plan into skill time added to the counter chosen by the plan's name, and the
    /// return value is always 0. A name outside the eight checked changes no counter. Like the plan
    /// overload of CompletionCalc, it overwrites onePlanData.efficiency, here with 30e, 30 + 30e or
    /// 60 + 30e by class_manner.
    /// </summary>
    public static int AbilityCalc(WorldData worldData, OnePlanData onePlanData)
    {
        PlayerInfo playerInfo = worldData.playerInfo;

        if (playerInfo.class_manner == (int)ManerEnum.manjiao)
        {
            onePlanData.efficiency = 30 * onePlanData.efficiency;
        }
        if (playerInfo.class_manner == (int)ManerEnum.qiuzhi)
        {
            onePlanData.efficiency = 30 + 30 * onePlanData.efficiency;
        }
        if (playerInfo.class_manner == (int)ManerEnum.dimoni)
        {
            onePlanData.efficiency = 60 + 30 * onePlanData.efficiency;
        }

        // cur_credit 20, time 50 and weighted efficiency 60 give (90 - 20) * 0.5 * 0.6 = 21,
        // truncated toward zero.
        int time = (int)(((90) - worldData.playerInfo.cur_credit) * (onePlanData.time / 100.0f) * (onePlanData.efficiency/100.0f));

        if (onePlanData.name == "英语学习")
        {
            worldData.playerInfo.abilityData.english_time += time;
        }
        if (onePlanData.name == "编程")
        {
            worldData.playerInfo.abilityData.code_time += time;
        }
        if (onePlanData.name == "绘画")
        {
            worldData.playerInfo.abilityData.draw_time += time;
        }
        if (onePlanData.name == "音乐")
        {
            worldData.playerInfo.abilityData.music_time += time;
        }
        if (onePlanData.name == "游戏")
        {
            worldData.playerInfo.abilityData.game_time += time;
        }
        if (onePlanData.name == "做视频")
        {
            worldData.playerInfo.abilityData.video_time += time;
        }

        if (onePlanData.name == "考研学习")
        {
            worldData.playerInfo.abilityData.GEE_time += time;
        }
        if (onePlanData.name == "毕业设计")
        {
            worldData.playerInfo.abilityData.GP_time += time;
        }

        return 0;
    }


    /// <summary>
    /// Raises each level to 1, 2 or 3 once its time reaches 240, 600 or 960, showing one notice per
    /// step. The level guards let each step fire once, and because the checks run in order, one
    /// call can lift a level from 0 to 3 with three notices. Levels are never lowered here. Coding
    /// and game level 3 also need the matching gift string, and coding, drawing and music level 3
    /// unlock achievements 11, 12 and 9.
    /// </summary>
    public static void AbilityLevelFresh(WorldData worldData)
    {
        AbilityData abilityData = worldData.playerInfo.abilityData;
        if (abilityData.code_time >= 240 && abilityData.code_level < 1)
        {
            abilityData.code_level = 1;
            NoticeRootActive.Instance.Show("编程↑LEVEL 1");
        }
        if (abilityData.code_time >= 600 && abilityData.code_level < 2)
        {
            abilityData.code_level = 2;
            NoticeRootActive.Instance.Show("编程↑LEVEL 2");
        }
        if (abilityData.code_time >= 960 && abilityData.code_level < 3 && worldData.playerInfo.gift == "编程")
        {
            abilityData.code_level = 3;
            AchievementRootActive.Instance.UnLockAchievement(11);
            NoticeRootActive.Instance.Show("编程↑LEVEL 3");
        }

        if (abilityData.draw_time >= 240 && abilityData.draw_level < 1)
        {
            abilityData.draw_level = 1;
            NoticeRootActive.Instance.Show("绘画↑LEVEL 1");
        }
        if (abilityData.draw_time >= 600 && abilityData.draw_level < 2)
        {
            abilityData.draw_level = 2;
            NoticeRootActive.Instance.Show("绘画↑LEVEL 2");
        }
        if (abilityData.draw_time >= 960 && abilityData.draw_level < 3)
        {
            abilityData.draw_level = 3;
            AchievementRootActive.Instance.UnLockAchievement(12);
            NoticeRootActive.Instance.Show("绘画↑LEVEL 3");
        }

        if (abilityData.game_time >= 240 && abilityData.game_level < 1)
        {
            abilityData.game_level = 1;
            NoticeRootActive.Instance.Show("游戏↑LEVEL 1");
        }
        if (abilityData.game_time >= 600 && abilityData.game_level < 2)
        {
            abilityData.game_level = 2;
            NoticeRootActive.Instance.Show("游戏↑LEVEL 2");
        }
        if (abilityData.game_time >= 960 && abilityData.game_level < 3 && worldData.playerInfo.gift == "游戏")
        {
            abilityData.game_level = 3;
            NoticeRootActive.Instance.Show("游戏↑LEVEL 3");
        }

        if (abilityData.music_time >= 240 && abilityData.music_level < 1)
        {
            abilityData.music_level = 1;
            NoticeRootActive.Instance.Show("音乐↑LEVEL 1");
        }
        if (abilityData.music_time >= 600 && abilityData.music_level < 2)
        {
            abilityData.music_level = 2;
            NoticeRootActive.Instance.Show("音乐↑LEVEL 2");
        }
        if (abilityData.music_time >= 960 && abilityData.music_level < 3)
        {
            abilityData.music_level = 3;
            AchievementRootActive.Instance.UnLockAchievement(9);
            NoticeRootActive.Instance.Show("音乐↑LEVEL 3");
        }

        //视频
        if (abilityData.video_time >= 240 && abilityData.video_level < 1)
        {
            abilityData.video_level = 1;
            NoticeRootActive.Instance.Show("视频↑LEVEL 1");
        }
        if (abilityData.video_time >= 600 && abilityData.video_level < 2)
        {
            abilityData.video_level = 2;
            NoticeRootActive.Instance.Show("视频↑LEVEL 2");
        }
        if (abilityData.video_time >= 960 && abilityData.video_level < 3)
        {
            abilityData.video_level = 3;
            NoticeRootActive.Instance.Show("视频↑LEVEL 3");
        }
        //英语
        if (abilityData.english_time >= 240 && abilityData.english_level < 1)
        {
            abilityData.english_level = 1;
            NoticeRootActive.Instance.Show("英语↑LEVEL 1");
        }
        if (abilityData.english_time >= 600 && abilityData.english_level < 2)
        {
            abilityData.english_level = 2;
            NoticeRootActive.Instance.Show("英语↑LEVEL 2");
        }
        if (abilityData.english_time >= 960 && abilityData.english_level < 3)
        {
            abilityData.english_level = 3;
            NoticeRootActive.Instance.Show("英语↑LEVEL 3");
        }
    }

    /// <summary>
    /// 期末成绩的计算，依据弹幕得分和平时分
    /// </summary>
    public static int GradeCalc(WorldData worldData)
    {
        // Weights barrage_score 70% and regular_grade 30%. Barrage 98 with regular 100 gives 68.6
        // + 30 = 98.6, which the next check lifts to 100; barrage 97 gives 97.9, returned as 97.
        float score_self = worldData.playerInfo.abilityData.barrage_score * 0.7f + worldData.playerInfo.abilityData.regular_grade * 0.3f;

        if (score_self >= 98)
        {
            score_self = 100;
        }

        // Holds after the lift above or for an exact 100, and unlocks achievement 8.
        if (score_self == 100)
        {
            AchievementRootActive.Instance.UnLockAchievement(8);
        }

        return (int)(score_self);
    }

    /// <summary>
    /// Splits the credits of the termGradeDatas slot at dateData.term - 1 into passed and failed by
    /// grade band. At 70 and up everything passes, 65 to 69 fails 0 to 4, and 55 to 64 fails 5 to
    /// 10. Below 55, a "学业警告" entry is also added to chufen on each call and isHaveChufen is set. A
    /// grade below 0 matches no band and changes nothing.
    /// </summary>
    public static void PassCredit(WorldData worldData, int grade, int term)
    {
        GradeData gradeData = worldData.playerInfo.gradeData;
        DateData dateData = worldData.dateData;

        int all_credit = gradeData.termGradeDatas[dateData.term - 1].credit;
        if (grade >= 70)
        {
            gradeData.termGradeDatas[dateData.term - 1].credit_not = 0;
            gradeData.termGradeDatas[dateData.term - 1].credit_ok = gradeData.termGradeDatas[dateData.term - 1].credit;
        }
        if (grade >= 65 && grade < 70)
        {
            int not_pass = UnityEngine.Random.Range(0, 5);
            gradeData.termGradeDatas[dateData.term - 1].credit_not = not_pass;
            gradeData.termGradeDatas[dateData.term - 1].credit_ok = gradeData.termGradeDatas[dateData.term - 1].credit - not_pass;
        }
        if (grade >= 55 && grade < 65)
        {
            int not_pass = UnityEngine.Random.Range(5, 11);
            gradeData.termGradeDatas[dateData.term - 1].credit_not = not_pass;
            gradeData.termGradeDatas[dateData.term - 1].credit_ok = gradeData.termGradeDatas[dateData.term - 1].credit - not_pass;
        }
        if (grade >= 30 && grade < 55)
        {
            // The int Range excludes its upper bound, so with 20 credits not_pass is 14 to 17.
            int not_pass = UnityEngine.Random.Range(all_credit - 6, all_credit - 2);
            gradeData.termGradeDatas[dateData.term - 1].credit_not = not_pass;
            gradeData.termGradeDatas[dateData.term - 1].credit_ok = gradeData.termGradeDatas[dateData.term - 1].credit - not_pass;
            worldData.playerInfo.chufen.Add("学业警告");
            worldData.playerInfo.isHaveChufen = true;
        }
        if (grade >= 0 && grade < 30)
        {
            // With 20 credits not_pass is 18 to 20, so credit_ok can reach 0.
            int not_pass = UnityEngine.Random.Range(all_credit - 2, all_credit + 1);
            gradeData.termGradeDatas[dateData.term - 1].credit_not = not_pass;
            gradeData.termGradeDatas[dateData.term - 1].credit_ok = gradeData.termGradeDatas[dateData.term - 1].credit - not_pass;
            worldData.playerInfo.chufen.Add("学业警告");
            worldData.playerInfo.isHaveChufen = true;
        }
    }

    /// <summary>
    /// Maps the 1-based term's 0 to 100 grade linearly onto 4 points, stores it on the term and
    /// returns it; grade 85 gives 3.4.
    /// </summary>
    public static float TermGPACalc(WorldData worldData, int term)
    {
        TermGradeData termGradeData = worldData.playerInfo.gradeData.termGradeDatas[term - 1];
        termGradeData.GPA = termGradeData.grade * 4.0f / 100;
        return termGradeData.GPA;
    }

    /// <summary>
    /// 根据课程成绩对应学分点计算平均学分点
    /// </summary>
    public static float GPACalc(WorldData worldData)
    {
        float GPA = 0;
        int credit = 0;
        int credit_ok = 0;

        float grade = 0;
        int count = 0;

        // Walks the terms in order and stops at the first null slot, so only the filled leading
        // terms count.
        foreach (TermGradeData data in worldData.playerInfo.gradeData.termGradeDatas)
        {
            if (data != null)
            {
                GPA += data.GPA * data.credit;
                credit += data.credit;
                credit_ok += data.credit_ok;
                grade += data.grade;
                ++count;
            }
            else
                break;
        }
        worldData.playerInfo.gradeData.credit = credit;
        worldData.playerInfo.gradeData.ok_credit = credit_ok;
        // Takes the credit-weighted mean rounded to two places. GPA 3.4 over 20 credits and 2.0
        // over 10 give (68 + 20) / 30 = 2.93.
        GPA = (float)Math.Round(GPA / credit, 2);
        worldData.playerInfo.gradeData.GPA = GPA;
        // The overall grade is the unweighted mean of term grades, truncated.
        worldData.playerInfo.gradeData.grade = (int)(grade / count);
        return worldData.playerInfo.gradeData.GPA;
    }

    /// <summary>
    /// Moves probase by GPA band, with each lower bound inclusive: 3.0 and up gives +20, 2.5 +10,
    /// 2.0 +5, 1.0 -10 and below 1.0 -20. The result is then clamped to 0 to 100, so probase 90
    /// with GPA 3.2 ends at 100.
    /// </summary>
    public static int ProbaseCalc(WorldData worldData, float gpa)
    {
        if (gpa >= 3.0f)
        {
            worldData.playerInfo.abilityData.probase += 20;
        }
        if (gpa >= 2.5f && gpa < 3.0f)
        {
            worldData.playerInfo.abilityData.probase += 10;
        }
        if (gpa >= 2.0f && gpa < 2.5f)
        {
            worldData.playerInfo.abilityData.probase += 5;
        }
        if (gpa >= 1.0f && gpa < 2.0f)
        {
            worldData.playerInfo.abilityData.probase -= 10;
        }
        if (gpa < 1.0f)
        {
            worldData.playerInfo.abilityData.probase -= 20;
        }
        if (worldData.playerInfo.abilityData.probase > 100)
        {
            worldData.playerInfo.abilityData.probase = 100;
        }
        if (worldData.playerInfo.abilityData.probase < 0)
        {
            worldData.playerInfo.abilityData.probase = 0;
        }
        return worldData.playerInfo.abilityData.probase;
    }

    /// <summary>
    /// Month 7 gives shujia, month 1 gives hanjia, and every other month gives none.
    /// </summary>
    public static JiaqiEnum JiaqiJudge()
    {
        DateData dateData = GameManager.Instance.worldData.dateData;
        if (dateData.mouth == 7)
        {
            return JiaqiEnum.shujia;
        }
        if (dateData.mouth == 1)
        {
            return JiaqiEnum.hanjia;
        }
        return JiaqiEnum.none;
    }

    public static bool PostJudge(PostData postData)
    {
        WorldData worldData = GameManager.Instance.worldData;
        AbilityData abilityData = worldData.playerInfo.abilityData;
        // ability has the form "name,minutes;name,minutes". Every listed skill must meet its
        // minimum. Unknown names are skipped, and an empty string passes. int.Parse throws on a
        // non-numeric minimum. temp[1] is read only for a known name, so a known name without a
        // comma throws. The interview's "name:level" entries (EventManager, card 2000) share the
        // string and are skipped here as unknown names, as "name,minutes" entries are there.
        string[] abilities = postData.ability.Split(';');
        foreach (string ability in abilities)
        {
            string[] temp = ability.Split(',');
            if (temp[0] == "编程")
            {
                if (abilityData.code_time < int.Parse(temp[1]))
                {
                    return false;
                }
            }
            if (temp[0] == "绘画")
            {
                if (abilityData.draw_time < int.Parse(temp[1]))
                {
                    return false;
                }
            }
            if (temp[0] == "音乐")
            {
                if (abilityData.music_time < int.Parse(temp[1]))
                {
                    return false;
                }
            }
            if (temp[0] == "视频")
            {
                if (abilityData.video_time < int.Parse(temp[1]))
                {
                    return false;
                }
            }
            if (temp[0] == "游戏")
            {
                if (abilityData.game_time < int.Parse(temp[1]))
                {
                    return false;
                }
            }
        }

        return true;
    }

    public static int PerssureCalc(WorldData worldData)
    {
        return 0;
    }
    /// <summary>
    /// Keeps 95% of score, adds 5 when the player took no damage, and truncates. 90 without damage
    /// gives 85.5 + 5, returned as 90; with damage it gives 85.
    /// </summary>
    public static int BarrageScoreCalc(BarragePlayerData barragePlayerData, BarrageEnemyData barrageEnemyData, int score)
    {
        int add_score = 0;
        if (barragePlayerData.demage_hp == 0)
        {
            add_score += 5;
        }
        score = (int)(score * 0.95f + add_score);
        return score;
    }

    /// <summary>
    /// Stores the barrage result as barrage_score, which the other GradeCalc weights at 70%, and
    /// returns it unchanged.
    /// </summary>
    public static int GradeCalc(PlayerInfo playerInfo, int score)
    {
        playerInfo.abilityData.barrage_score = score;
        return score;
    }

    /// <summary>
    /// Counts people whose identity is "同学" or "班长" as the class size, then draws a rank from the
    /// band of the overall grade, with exclusive upper bounds. A grade of 95 and up gives 1, 90 to
    /// 94 gives 1 to 3, 80 to 89 gives 3 to 10, and 70 to 79 gives 10 to 15.
    /// </summary>
    public static int RankCalc(WorldData worldData)
    {
        int personsCount = 0;
        foreach (PersonData data in worldData.personDatas)
        {
            if (data.identity == "同学" || data.identity == "班长")
            {
                personsCount++;
            }
        }

        if (worldData.playerInfo.gradeData.grade >= 95)
        {
            return 1;
        }
        if (worldData.playerInfo.gradeData.grade >= 90)
        {
            return UnityEngine.Random.Range(1, 4);
        }
        if (worldData.playerInfo.gradeData.grade >= 80)
        {
            return UnityEngine.Random.Range(3, 11);
        }
        if (worldData.playerInfo.gradeData.grade >= 70)
        {
            return UnityEngine.Random.Range(10, 16);
        }
        // Checked before the under-70 band, so 50 and below takes the last four ranks; with 30
        // counted people that is 27 to 30.
        if (worldData.playerInfo.gradeData.grade <= 50)
        {
            return UnityEngine.Random.Range(personsCount - 3, personsCount + 1);
        }
        // Grades 51 to 69 land here; with 30 counted people the rank is 13 to 25.
        if (worldData.playerInfo.gradeData.grade < 70)
        {
            return UnityEngine.Random.Range(13, personsCount-4);
        }

        return 0;
    }

    /// <summary>
    /// True only in months 6 and 12.
    /// </summary>
    public static bool ExamMouthJudge(WorldData worldData)
    {
        if (worldData.dateData.mouth == 6 || worldData.dateData.mouth == 12)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Scores the unused share of max_time as a truncated percent. Time 30 of 60 gives 50, time 0
    /// gives 100, and a time above max_time gives a negative score.
    /// </summary>
    public static int RuningTime2Score(float time, float max_time)
    {
        int score = (int)((max_time - time) / max_time * 100);
        return score;
    }

    /// <summary>
    /// Sums the overall grade, 100 per full 960 of time in each of five skills, every experience
    /// weight, and a bonus by graduation status. Reaching 400 in total unlocks achievement 20.
    /// </summary>
    public static int EndingScore(WorldData worldData)
    {
        int score = 0;

        score += worldData.playerInfo.gradeData.grade;

        // The cast truncates before the multiply, so 1500 counts as one block, worth 100.
        score += (int)(worldData.playerInfo.abilityData.code_time / 960.0f) * 100;
        score += (int)(worldData.playerInfo.abilityData.draw_time / 960.0f) * 100;
        score += (int)(worldData.playerInfo.abilityData.music_time / 960.0f) * 100;
        score += (int)(worldData.playerInfo.abilityData.english_time / 960.0f) * 100;
        score += (int)(worldData.playerInfo.abilityData.video_time / 960.0f) * 100;
        foreach (ExperienceData data in worldData.playerInfo.experienceDatas)
        {
            score += data.weight;
        }
        // "毕业" adds 100 and unlocks achievement 7, "肆业" subtracts 100 and unlocks 19, "结业" adds
        // 20, and any other status adds nothing.
        if (worldData.playerInfo.biye_status == "毕业")
        {
            AchievementRootActive.Instance.UnLockAchievement(7);
            score += 100;

        }
        if (worldData.playerInfo.biye_status == "肆业")
        {
            AchievementRootActive.Instance.UnLockAchievement(19);
            score += -100;
        }
        if (worldData.playerInfo.biye_status == "结业")
        {
            score += 20;
        }
        if (score >= 400)
        {
            AchievementRootActive.Instance.UnLockAchievement(20);
        }
        return score;
    }

    /// <summary>
    /// Scales GEE_time so 480 makes 500 points, truncated and uncapped: 240 gives 250 and 960 gives
    /// 1000. KaoyanLuqu reads the stored kaoyanScore.
    /// </summary>
    public static int KaoyanScore(WorldData worldData)
    {
        int score = (int)((worldData.playerInfo.abilityData.GEE_time / 480.0f) * 500);
        worldData.playerInfo.kaoyanScore = score;
        return score;
    }

    /// <summary>
    /// Sets "毕业" only with at least 135 passed credits, isPassBiye, and english_exam_level 4 or
    /// more, and "结业" otherwise. ok_credit is the total last written by GPACalc.
    /// </summary>
    public static string BiyeStatu(WorldData worldData)
    {
        if (worldData.playerInfo.gradeData.ok_credit >= 135 && worldData.playerInfo.isPassBiye && worldData.playerInfo.english_exam_level >= 4)
        {
            worldData.playerInfo.biye_status = "毕业";
        }
        else
        {
            worldData.playerInfo.biye_status = "结业";
        }
        return worldData.playerInfo.biye_status;
    }

    /// <summary>
    /// Compares kaoyanScore with the chosen school's cutoff of 420, 380, 330, 280 or 250 in the
    /// order listed, stores the outcome in isLuQu and returns it; 350 with "科技大学" passes. An
    /// unlisted school returns false and leaves isLuQu as it was.
    /// </summary>
    public static bool KaoyanLuqu(WorldData worldData)
    {
        if (worldData.playerInfo.kaoyan_school == "清北大学")
        {
            if (worldData.playerInfo.kaoyanScore >= 420)
            {
                worldData.playerInfo.isLuQu = true;
                return true;
            }
            else
            {
                worldData.playerInfo.isLuQu = false;
                return false;
            }
        }
        if (worldData.playerInfo.kaoyan_school == "交通大学")
        {
            if (worldData.playerInfo.kaoyanScore >= 380)
            {
                worldData.playerInfo.isLuQu = true;
                return true;
            }
            else
            {
                worldData.playerInfo.isLuQu = false;
                return false;
            }
        }
        if (worldData.playerInfo.kaoyan_school == "科技大学")
        {
            if (worldData.playerInfo.kaoyanScore >= 330)
            {
                worldData.playerInfo.isLuQu = true;
                return true;
            }
            else
            {
                worldData.playerInfo.isLuQu = false;
                return false;
            }
        }
        if (worldData.playerInfo.kaoyan_school == "胖海大学")
        {
            if (worldData.playerInfo.kaoyanScore >= 280)
            {
                worldData.playerInfo.isLuQu = true;
                return true;
            }
            else
            {
                worldData.playerInfo.isLuQu = false;
                return false;
            }
        }
        if (worldData.playerInfo.kaoyan_school == "新田大学")
        {
            if (worldData.playerInfo.kaoyanScore >= 250)
            {
                worldData.playerInfo.isLuQu = true;
                return true;
            }
            else
            {
                worldData.playerInfo.isLuQu = false;
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds "2019", a two-digit college code, a one-digit major code and a random 10 to 79.
    /// "软件学院" with "信息安全" and a draw of 42 gives "201901242". An unknown college or major adds no
    /// digits, so the id comes out shorter.
    /// </summary>
    public static string XueHaoGen(WorldData worldData)
    {
        string xuehao = "2019";
        if (worldData.playerInfo.xueyuan_name == "软件学院")
        {
            xuehao += "01";
        }
        if (worldData.playerInfo.xueyuan_name == "理学院")
        {
            xuehao += "02";
        }
        if (worldData.playerInfo.xueyuan_name == "商学院")
        {
            xuehao += "03";
        }
        if (worldData.playerInfo.xueyuan_name == "外国语学院")
        {
            xuehao += "04";
        }
        string profession = worldData.playerInfo.profession;
        if (profession == "软件工程" || profession == "应用数学" || profession == "经济学" || profession == "英语")
        {
            xuehao += "1";
        }
        if (profession == "信息安全" || profession == "应用化学" || profession == "金融学" || profession == "日语")
        {
            xuehao += "2";
        }
        if (profession == "网络工程" || profession == "物理学" || profession == "国际经济与贸易" || profession == "法语")
        {
            xuehao += "3";
        }
        if (profession == "计算机及应用")
        {
            xuehao += "4";
        }
        xuehao += UnityEngine.Random.Range(10, 80);
        return xuehao;
    }
}
