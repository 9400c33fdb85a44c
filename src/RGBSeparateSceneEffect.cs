/*
 * Blits the camera image through a material. Level 1 sets _Distance for 0.1 seconds using Update,
 * and level 2 flashes _R for 0.1 seconds using a coroutine.
 */
using System.Collections;
using UnityEngine;

public class RGBSeparateSceneEffect : MonoBehaviour
{
	public Material mmm;
	float interval_1 = 0.1f;
	int level_lock;
	float cur_time;
	/// <summary>
	/// Starts false, so Update also zeroes _Distance once, 0.1 seconds after updates begin.
	/// </summary>
	bool isReback;

	private void Update()
	{
		if (isReback)
			return;
		cur_time += Time.deltaTime;
		if (cur_time >= interval_1)
		{
			mmm.SetFloat("_Distance", 0);
			isReback = true;
		}
	}

	public void Show(int level)
	{
		// Each level-1 call resets the timer, so calls that come closer than 0.1 seconds apart
		// keep the shift on.
		if (level == 1)
		{
			isReback = false;
			mmm.SetFloat("_Distance", 0.003f);
			cur_time = 0;
		}
		if (level == 2)
		{
			if (level_lock <= 2)
			{
				StopAllCoroutines();
				StartCoroutine(ShowCor(1));
			}
		}
	}

	private IEnumerator ShowCor(int l)
	{
		// level_lock is 1 during the flash and goes back to 0 once _R is cleared.
		if (level_lock <= 1)
		{
			level_lock = 1;
		}

		mmm.SetFloat("_R", 1);
		yield return new WaitForSeconds(0.1f);
		mmm.SetFloat("_R", 0);

		if (level_lock <= 1)
		{
			level_lock = 0;
		}
	}

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if (mmm != null)
		{
			Graphics.Blit(source, destination, mmm);
		}
		else
		{
			Graphics.Blit(source, destination);
		}
	}
}
