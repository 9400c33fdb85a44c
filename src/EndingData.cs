/*
 * Serializable bundle of the player's end-of-game record: identity, school, outfit indexes, GPA,
 * credits, rank, points, and text arrays for powers and experiences.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class EndingData
{
    //将玩家的资料打包
    public string player_name;  //姓名
    public string player_sid;   //学号
    public string gradute_state;     //是否毕业
    public string school_name;  //学校名称
    public string profession;   //专业名称

    
    public SexEnum sex;
    public string name;
    public string person_id;
    //装扮序号
    public int hair_id, cloth_id, glass_id, necklace_id, pant_id;
    public float gpa;
    public int credit_ok;   //学分
    public int rank;
    public int points;

    public string[] powers;
    public string[] experice;


}
