/*
 * Serializable record of the player's study and skill state: probase, laziness rates, gained and
 * total knowledge, completion, grades, time per skill with its level, and energy.
 */
using UnityEngine;


[System.Serializable]
public class AbilityData 
{
    public int probase;    //基础能力，基础越好，GPA越高，学习时间减少

    public float study_riot;    //自习惰性，松懈性
    public float class_riot;    //课堂惰性，随便上课
    public float knowage;     //基础累积
    public float knowage_all;
    /// <summary>
    /// Holds 100 * knowage / knowage_all as a truncated percent, written by the
    /// MathHelper.CompletionCalc overloads.
    /// </summary>
    public int completion;     //从0开始，每次提高计算出的学习完成度

    public int regular_grade;   //平时分
    public int barrage_score;    //弹幕分

    /// <summary>
    /// Each *_time grows through MathHelper.AbilityCalc, and MathHelper.AbilityLevelFresh raises
    /// the paired *_level to 1, 2 or 3 at 240, 600 and 960.
    /// </summary>
    public int code_time;   //学习编程，与打工强相关
    public int code_level;
    public int music_time;  //音乐，音乐类工作条件 
    public int music_level;
    public int draw_time;   //绘画，设计类工作条件
    public int draw_level;
    public int game_time;   //游戏，游戏宣发
    public int game_level;
    public int video_time;  //做视频，自媒体
    public int video_level;
    public int GEE_time;    //考研分数核算
    public int GP_time;   //毕业设计分数核算
    public int english_time; //毕业时英语四级与六级，考研时英语四六级
    public int english_level;
    public int energy;  //精力

    /// <summary>
    /// Any field not set here starts at 0.
    /// </summary>
    public AbilityData()
    {
        class_riot = 0.2f;
        study_riot = 0.3f;
        energy = 100;
        probase = 80;

        regular_grade = 100;
    }

}
