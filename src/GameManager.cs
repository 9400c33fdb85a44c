/*
 * Holds the current run's state as a singleton: save data, player info, world, plan and
 * achievement unlock data. StartNewGame builds a fresh object graph in which the world holds the
 * player and the save holds the world. LoadGame instead restores that graph from SourceManager.
 * Both then load achievement unlocks, set isGameing and hand control to UIManager. GameEnding
 * clears isGameing, copies player fields into an EndingData, appends it to the stored ending
 * history and shows it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoSingleton<GameManager>
{
    public SaveData saveData;
    public PlayerInfo playerInfo;
    public WorldData worldData;
    public PlanData planData;
    public AchievementUnLockData achievementUnLockData;

    public bool isGameing;

    public void StartNewGame()
    {
        // Achievement unlocks are loaded from storage rather than created, so they carry over
        // between runs.
        achievementUnLockData = LoadAchievementUnlockData();
        saveData = new SaveData();
        playerInfo = new PlayerInfo();
        worldData = new WorldData();//创建世界
        planData = new PlanData();//创建计划单
        DateData dateData = new DateData();
        // Linking the player into the world is what lets LoadGame recover playerInfo from
        // worldData alone.
        worldData.playerInfo = playerInfo;//世界与玩家一一对应
        worldData.dateData = dateData;
        worldData.messageDatas = new List<MessageData>();
        // Save holds world, world holds player: this is the chain LoadGame walks back down.
        saveData.worldData = worldData;
        playerInfo.planData = planData; 
        playerInfo.gradeData = new GradeData();
        playerInfo.buffDatas = new List<BuffData>();
        playerInfo.postDatas = new List<PostData>();
        playerInfo.playerGoodDatas = new List<PlayerGoodData>();
        playerInfo.experienceDatas = new List<ExperienceData>();
        isGameing = true;
        playerInfo.sum_credit  = 193;
        // The integer overload of Random.Range excludes its upper bound, so the last argument is
        // between 10 and 50. looks is read from the freshly built PlayerInfo, so it holds whatever
        // that constructor leaves.
        playerInfo.statusData = new StatusData(50, 50, playerInfo.looks, Random.Range(10, 51));
        playerInfo.money = 2000;
        playerInfo.cur_credit  = 20;
        playerInfo.abilityData = new AbilityData();
        playerInfo.identity = "学生";
        // The UI is started last, after every field it may read has been filled.
        MonoSingleton<UIManager>.Instance.StartNewGame();//开始游戏
    }

    public void LoadGame()
    {
        // On a null result the method returns at once, and current state and UI stay unchanged.
        SaveData saveData = SourceManager.LoadSaveData();
        if (saveData == null)
            return;
        this.saveData = saveData;
        achievementUnLockData = LoadAchievementUnlockData();
        worldData = saveData.worldData;
        playerInfo = worldData.playerInfo;
        isGameing = true;
        MonoSingleton<UIManager>.Instance.ContinueGame();
    }

    /// <summary>
    /// 生成人物
    /// </summary>
    public void PersonsGen()
    {
        // Replaces the person list with the generated classmates and appends the instructor, so
        // the instructor is always last. worldData must already be set.
        worldData.personDatas = CharacterManager.GenClassmates().classmates;
        worldData.personDatas.Add(CharacterManager.GenInstructor());
    }


    public AchievementUnLockData LoadAchievementUnlockData()
    {
        AchievementUnLockData achievementUnLockData = null;
        achievementUnLockData = SourceManager.LoadAchievementUnlockData();
        // With nothing stored, a new empty record is used instead.
        if (achievementUnLockData == null)
        {
            achievementUnLockData = new AchievementUnLockData();
        }
        return achievementUnLockData;
    }

    public void PlanChange(OnePlanData onePlanData)
    {
    }

    /// <summary>
    /// 游戏结束处理函数
    /// </summary>
    public void GameEnding()
    {
        // Cleared first, so the run counts as over before the ending is built and shown.
        isGameing = false;
        EndingData endingData = new EndingData();
        endingData.player_name = playerInfo.name;
        endingData.player_sid = playerInfo.sid;
        endingData.sex = playerInfo.sex;
        endingData.school_name = playerInfo.school_name;
        endingData.profession = playerInfo.profession;
        endingData.cloth_id = playerInfo.cloth_id;
        endingData.glass_id = playerInfo.glass_id;
        endingData.hair_id = playerInfo.hair_id;
        endingData.necklace_id = playerInfo.necklace_id;
        endingData.pant_id = playerInfo.pant_id;
        endingData.gradute_state = playerInfo.biye_status;
        // Six fixed entries in the form "label：time    LEVEL：level". For example, code_time 12 and
        // code_level 3 give "编程：12    LEVEL：3".
        endingData.powers = new string[6];
        endingData.powers[0] = "编程：" + (playerInfo.abilityData.code_time).ToString() + "    LEVEL：" + playerInfo.abilityData.code_level.ToString();
        endingData.powers[1] = "音乐：" + (playerInfo.abilityData.music_time).ToString() + "    LEVEL：" + playerInfo.abilityData.music_level.ToString();
        endingData.powers[2] = "绘画：" + (playerInfo.abilityData.draw_time).ToString() + "    LEVEL：" + playerInfo.abilityData.draw_level.ToString();
        endingData.powers[3] = "游戏：" + (playerInfo.abilityData.game_time).ToString() + "    LEVEL：" + playerInfo.abilityData.game_level.ToString();
        endingData.powers[4] = "视频：" + (playerInfo.abilityData.video_time).ToString() + "    LEVEL：" + playerInfo.abilityData.video_level.ToString();
        endingData.powers[5] = "英语：" + (playerInfo.abilityData.english_time).ToString() + "    LEVEL：" + playerInfo.abilityData.english_level.ToString();
        // Sized to the experience count and filled in list order by the counter below.
        endingData.experice = new string [playerInfo.experienceDatas.Count];
        endingData.points = MathHelper.EndingScore(worldData);
        int count = 0;
        foreach (ExperienceData experienceData in playerInfo.experienceDatas)
        {
            endingData.experice[count] = experienceData.detail;
            count++;
        }
        endingData.credit_ok = playerInfo.gradeData.ok_credit;
        endingData.gpa = playerInfo.gradeData.GPA;
        endingData.rank= MathHelper.RankCalc(worldData);
        // The new ending is appended to the end of the stored history, which starts as a new list
        // when none exists.
        List<EndingData> endingDatas = SourceManager.LoadEndingDatas();
        if (endingDatas == null)//存储历史最高信息
        {
            endingDatas = new List<EndingData>();
            endingDatas.Add(endingData);
            SourceManager.SaveendingDatas(endingDatas);
        }
        else
        {
            endingDatas.Add(endingData);
            SourceManager.SaveendingDatas(endingDatas);
        }
        // The ending screen is shown only after the history has been saved.
        MonoSingleton<EndingRootActive>.Instance.Show(endingData);
    }

}
