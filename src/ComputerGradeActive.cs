/*
 * Opens a panel showing the player's average grade, GPA, passed and failed credits, and a slider
 * of progress toward 200 passed credits.
 */
using UnityEngine;
using UnityEngine.UI;
public class ComputerGradeActive : MonoBehaviour
{
    public Slider com_slider;
    public Text grade_text;
    public Text credit_text;
    public void ShowGrade()
    {
        gameObject.SetActive(true);
        DateData dateData = MonoSingleton<GameManager>.Instance.worldData.dateData;
        GradeData gradeData = MonoSingleton<GameManager>.Instance.worldData.playerInfo.gradeData;
        grade_text.text = "平均成绩：" + gradeData.grade + "   GPA：" + gradeData.GPA;
        // Failed credits are the total credits minus the passed ones.
        credit_text.text = "合格学分："+ gradeData.ok_credit +" 不合格学分："+ (gradeData.credit- gradeData.ok_credit);
        // Converted to a percentage and truncated: 150 passed credits give 75, and 199 give 99.
        com_slider.value = (int)(gradeData.ok_credit / 200f * 100);
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
