/*
 * Serializable course record with its teacher, credits, total hours, current and maximum knowledge
 * points and its class time slot.
 */
using UnityEngine;

[System.Serializable]
public class CourseData  
{
    public string name;                         //课程名
    public PersonData tercher;                     //授课老师
    public int credit;                          //课程学分
    public int class_hour;                      //课程总课时
    public int knowage;                         //当前学习程度的点数
    public CourseDateData  courseDateData;      //上课的时间段
    public int maxKnowage;                      //教学集的最大值
    /// <summary>
    /// A new course starts at zero knowledge and gets its own CourseDateData, so the time slot is
    /// set; maxKnowage stays 0 until assigned.
    /// </summary>
    public CourseData()
    {
        this.knowage = 0;
        this.courseDateData = new CourseDateData();
    }
}
