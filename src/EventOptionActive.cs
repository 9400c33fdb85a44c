/*
 * Option label that pops in: Show sets the text and restarts a scale-up from zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class EventOptionActive : MonoBehaviour
{
	public Text text;

	public void Show(string option)
	{
		text.text = option;
		StopAllCoroutines();
		StartCoroutine(ShowCor());
	}

	private IEnumerator ShowCor()
	{
		transform.localScale = Vector3.zero;

		Vector3 tar = new Vector3(1f, 1f, 1f);

		// Halves the gap every 0.02 s: 0.5, 0.75, 0.875, 0.9375, then snaps to 1.
		while (transform.localScale.x < 0.9f)
		{

			transform.localScale = Vector3.Lerp(transform.localScale,tar, 0.5f);

			yield return new WaitForSeconds(0.02f);
		}

		transform.localScale = tar;

	}

}
