/*
 * Blits the camera image through a material and animates its down and up properties as a band that
 * eases in, sweeps upward, and then resets to zero.
 */
using System.Collections;
using UnityEngine;

public class ReverseColorSceneEffect : MonoBehaviour
{
	public Material mmm;

	public void ShowTiaoReverse()
	{
		StopAllCoroutines();
		StartCoroutine(ShowTiaoReverseCor());
	}

	private IEnumerator ShowTiaoReverseCor()
	{
		float up = 0;
		float down = 0;
		while (down < 0.3f)
		{
			// Each step moves down 30% of the way toward 0.4, giving 0.12, 0.204, 0.2628, 0.30396,
			// so the loop ends after four steps.
			down = Mathf.Lerp(down, 0.4f, 0.3f);

			mmm.SetFloat("down", down);
			yield return new WaitForSeconds(0.02f);
		}

		while (up < 1)
		{
			up += 0.05f;
			down += 0.05f;
			mmm.SetFloat("up", up);
			mmm.SetFloat("down", down);
			yield return new WaitForSeconds(0.02f);
		}

		up = 0f;
		down = 0f;
		mmm.SetFloat("up", up);
		mmm.SetFloat("down", down);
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
