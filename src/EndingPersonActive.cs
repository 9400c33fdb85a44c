/*
 * Fills the person block of the ending: avatar through PersonShowActive, name with student id,
 * graduation state, school and profession. Returns cankao_rect's height, a fixed reference, so the
 * caller can place the next block.
 */
using UnityEngine;
using UnityEngine.UI;
public class EndingPersonActive : MonoBehaviour
{


	public Text name_text;
	public Text gradute_state;
	public Text school_text;
	public Text profession_text;


	public PersonShowActive personShowActive;


	public RectTransform cankao_rect;

	public float Show(EndingData endingData)
	{


		personShowActive.Show(endingData.sex, endingData.hair_id, endingData.cloth_id, endingData.pant_id, true);
		name_text.text = endingData.player_name + "  " + endingData.player_sid;
		gradute_state.text = endingData.gradute_state;
		school_text.text = endingData.school_name;
		profession_text.text = endingData.profession;

		return cankao_rect.rect.height;
	}


}
