/*
 * One buff slot. Show activates it, sets the name and tints the image from white toward red for a
 * debuff or green otherwise, 10% per step for 100 steps before snapping. DisShow clears and hides
 * the slot, which also halts any running tint.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UpBuffSingleActive : MonoBehaviour
{
	public UpBuffRootActive upBuffRootActive;

	public Text text;

	public Image image;

	public void Show(string ss, bool isDe)
	{
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(ShowCor(ss, isDe));
	}

	private IEnumerator ShowCor(string ss, bool isDe)
	{
		text.text = ss;
		image.color = Color.white;
		Color tar;
		if (isDe)
		{
			tar = upBuffRootActive.red;
		}
		else
		{
			tar = upBuffRootActive.green;
		}
		int count = 0;
		while (count < 100)
		{
			count++;
			image.color = Color.Lerp(image.color, tar, 0.1f);
			yield return new WaitForSeconds(0.02f);
		}
		image.color = tar;
	}

	public void DisShow()
	{
		text.text = string.Empty;
		gameObject.SetActive(false);
	}

	private IEnumerator DisShowCor()
	{
		yield return new WaitForSeconds(0.02f);
	}
}
