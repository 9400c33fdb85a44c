/*
 * Counting number on the top bar. FreshCor checks every 0.1 s without end. Whenever the shown
 * value differs from the target, it steps 30% closer with a small scale pulse per step, then
 * writes the exact target. The label must hold an integer at start, since int.Parse reads it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UpStatusActive : MonoBehaviour
{
	public Text text;

	private int value;

	private float curValue;

	private void Start()
	{
		curValue = int.Parse(text.text);
		StartCoroutine(FreshCor());
	}

	public void Fresh(int value)
	{
		this.value = value;
		StopAllCoroutines();
		StartCoroutine(FreshCor());
	}

	private IEnumerator FreshCor()
	{
		Vector3 tar1 = new Vector3(1.3f, 1.3f, 1.3f);
		Vector3 tar2 = new Vector3(1f, 1f, 1f);
		while (true)
		{
			if (curValue != value)
			{
				curValue = int.Parse(text.text);
				// Steps stop once within 2. From 50 to 80 the float goes 59, 65.3, 69.7, 72.8,
				// 75.0, 76.5, 77.5, 78.3, and then 80 is written.
				while (Mathf.Abs(curValue - value) > 2f)
				{
					while (text.transform.localScale.x < 1.04f)
					{
						text.transform.localScale = Vector3.Lerp(text.transform.localScale, tar1, 0.3f);
						yield return new WaitForSeconds(0.02f);
					}
					curValue = Mathf.Lerp(curValue, value, 0.3f);
					text.text = Mathf.FloorToInt(curValue).ToString();
					while (text.transform.localScale.x > 1.05f)
					{
						text.transform.localScale = Vector3.Lerp(text.transform.localScale, tar2, 0.3f);
						yield return new WaitForSeconds(0.02f);
					}
					text.transform.localScale = tar2;
					yield return new WaitForSeconds(0.02f);
				}
				text.text = value.ToString();
				curValue = value;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	public void CloseIm()
	{
		StopAllCoroutines();
	}
}
