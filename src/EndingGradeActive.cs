/*
 * Writes total passed credits, GPA and rank, and returns cankao_rect's fixed height rather than
 * the text's, for stacking.
 */
using UnityEngine;
using UnityEngine.UI;
public class EndingGradeActive : MonoBehaviour
{


	public Text text;

	public RectTransform cankao_rect;


	public float Show(EndingData endingData)
	{
		text.text = string.Empty;
		text.text += "总合格学分：" + endingData.credit_ok + "\n\nGPA：" + endingData.gpa+ "\n\n排名：" + endingData.rank;

		return cankao_rect.rect.height;
	}


}
