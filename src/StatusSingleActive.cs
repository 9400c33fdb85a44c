/*
 * One status bar. The number text updates at once, and the slider eases 10% of the gap every 0.02
 * s until within 0.4, then snaps to the target.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StatusSingleActive : MonoBehaviour
{
	public Text num_text;

	public Slider slider;

	private int cur_num;

	public void ChangeStatus(int tar_num)
	{
		num_text.text = tar_num.ToString();
		// Stopping first keeps two eases from fighting over the slider.
		StopAllCoroutines();
		StartCoroutine(ChangeStatus(cur_num, tar_num));
	}

	private IEnumerator ChangeStatus(int cur_num, int tar_num)
	{
		while (Mathf.Abs(slider.value - tar_num) > 0.4f)
		{
			slider.value = Mathf.Lerp(slider.value, tar_num, 0.1f);
			yield return new WaitForSeconds(0.02f);
		}
		slider.value = tar_num;
		cur_num = tar_num;
	}
}
