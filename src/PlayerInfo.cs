/*
 * Serializable state of the player character: appearance ids, school details, personal stats,
 * credits, exam and graduation flags, and nested data for plans, community, status, ability and
 * grades, along with lists of posts, buffs, experiences and goods.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlayerInfo
{
    public SexEnum sex;
    public string name;

    //External Props
    public string person_id;
    public int hair_id;
    public int cloth_id;
    public int glass_id;
    public int necklace_id;
    public int pant_id;


    //School
    public string school_name;
    public string xueyuan_name;
    public string profession;
    public int high;
    public string sid;
    public string biye_status;
    //是否通过毕业
    public bool isPassBiye;

    //Internal Props

    //意志
    public int willpower;
    //颜值
    public int looks;
    //口才
    public int speech;
    //金钱
    public int money;
    //学习成绩
    public int sum_credit;
    public int cur_credit;
    public int next_credit;
    //家庭背景
    public string family_financial;
    public string gift;
    public string identity;
    public int class_manner;

    public ExamModelEnum examModelEnum;
    public bool isKaoYan;
    public int kaoyanScore;
    public string kaoyan_school;

    public bool isLuQu;
    public bool isYinxin;
    public bool isbiye;
    public int english_exam_level;

    public string class_huodong;
    public string shetuan_huodong;
    public int class_points;

    /// <summary>
    /// isHaveChufen is a separate flag, and nothing in this class keeps it in step with the chufen
    /// list.
    /// </summary>
    public List<string> chufen;
    public bool isHaveChufen;

    public PlanData planData;
    public CommunityData communityData;
    public StatusData statusData;
    public AbilityData abilityData;
    public GradeData gradeData;
    public List<PostData> postDatas;
    public List<BuffData> buffDatas;
    public List<ExperienceData> experienceDatas;
    public List<PlayerGoodData> playerGoodDatas;
    /// <summary>
    /// The constructor sets only the two activity strings, the chufen list, isHaveChufen and
    /// english_exam_level; the other lists and nested data objects stay null after construction, so
    /// CharacterManager.PropertyGen fails on abilityData unless it has been assigned.
    /// </summary>
    public PlayerInfo()
    {
        class_huodong = string.Empty;
        shetuan_huodong = string.Empty;
        isHaveChufen = false;
        english_exam_level = 0;
        chufen = new List<string>();
    }
}
