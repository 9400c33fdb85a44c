using UnityEngine;
using UnityEngine.UI;
public class EndingExpericeActive : MonoBehaviour
{

	public Text text;

	public RectTransform text_rect;

	/// <summary>
	/// Each experience line is followed by a blank line. Layout is forced so the text rect height
	/// returned is the new text's, and the caller can stack the next block below it.
	/// </summary>
	public float Show(EndingData endingData)
	{
		text.text = string.Empty;

		foreach(var e in endingData.experice)
		{
			text.text += e + "\n\n";
		}

		Canvas.ForceUpdateCanvases();
		return text_rect.rect.height;

	}

}
