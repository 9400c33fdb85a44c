/*
 * Lists one power per line and returns cankao_rect's sizeDelta.y, so its stacking height does not
 * grow with the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndingPowerActive : MonoBehaviour
{
	public Text text;

	public RectTransform text_rect;


	public RectTransform cankao_rect;


	public float Show(EndingData endingData)
	{
		text.text = string.Empty;
		foreach (var e in endingData.powers)
		{
			text.text += e + "\n";
		}

		return cankao_rect.sizeDelta.y; 
	}

}
