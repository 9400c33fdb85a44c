/*
 * Modal event panel with a typewriter effect. Show turns on the mask and the panel and hides every
 * option button. It then types main_text one character every 0.05 s and reveals one option every
 * 0.2 s.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class EventRootActive : MonoBehaviour
{

	public GameObject root;
	public GameObject mask;
	public Text title;

	private EventData eventData;
	public EventOptionActive[] options;

	public TimeRootActive timeRootActive;

	public void Show(EventData eventData)
	{
		mask.SetActive(true);
		this.eventData = eventData;

		root.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(ShowCor(eventData));
	}

	private IEnumerator ShowCor(EventData eventData)
	{

		foreach(var option in options)
		{
			option.gameObject.SetActive(false);
		}

		int count = 0;

		title.text = string.Empty;

		foreach(var c  in eventData.main_text)
		{
			title.text += c;
			yield return new WaitForSeconds(0.05f);
		}

		// options must have at least as many entries as eventData.options.
		foreach(var option in eventData.options)
		{
			options[count].gameObject.SetActive(true);
			options[count].Show(option);
			count++;
			yield return new WaitForSeconds(0.2f);
		}
	}

	/// <summary>
	/// The index is ignored; a click only hides the mask and the panel.
	/// </summary>
	public void OnClick(int index)
	{
		mask.SetActive(false);
		root.SetActive(false);
	}

}
