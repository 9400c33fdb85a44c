using UnityEngine;

/// <summary>
/// No constructor, so every field starts at zero.
/// </summary>
[System.Serializable]
public class TermGradeData
{
    public int credit;      //当学期总学分
    public int credit_ok;   //通过考试获得的总学分
    public int credit_not;  //未通过考试损失的总学分
    public int grade;       //当学期成绩    
    public float GPA;       //当学期绩点
    public int fail_count;  //未通过科目数
}
