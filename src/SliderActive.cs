/*
 * Animated percent bar. The label shows the target at once while the slider eases 20% toward it
 * every 0.02 s, snapping when within 1. Each new Fresh cancels the previous ease.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SliderActive : MonoBehaviour
{
	public Slider slider;

	public Transform image;

	public Text text;

	public void Fresh(int value)
	{
		StopAllCoroutines();
		StartCoroutine(FreshCor(value));
	}

	private IEnumerator FreshCor(int value)
	{
		text.text = value + "%";
		while (Mathf.Abs(slider.value - value) > 1f)
		{
			slider.value = Mathf.Lerp(slider.value, value, 0.2f);
			yield return new WaitForSeconds(0.02f);
		}
		slider.value = value;
	}
}
