/*
 * Holds an overall grade record made of per-term transcripts, plus rank, GPA, credits and average
 * score.
 */
using UnityEngine;


[System.Serializable]
public class GradeData 
{
    public TermGradeData[] termGradeDatas;//每学期的成绩单

    public int rank;//排名
    public float GPA;//绩点
    public int credit;//总学分        
    public int ok_credit;//已获得学分
    public int grade; //平均分     

    /// <summary>
    /// Allocates eight term slots, which stay null until each one is assigned.
    /// </summary>
    public GradeData()
    {
        this.termGradeDatas = new TermGradeData[8];
        this.GPA = 0;
    }
}
