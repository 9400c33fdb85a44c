using UnityEngine;
using UnityEngine.UI;
public class EndingExpericeActive : MonoBehaviour
{

	public Text text;

	public RectTransform text_rect;

	/// <summary>
	/// Each experience line is followed by a blank line. The text rect height is returned so the
	/// caller can stack the next block below it.
	/// </summary>
	public float Show(EndingData endingData)
	{
		text.text = string.Empty;

		foreach(var e in endingData.experice)
		{
			text.text += e + "\n\n";
		}

		return text_rect.rect.height;

	}

}
