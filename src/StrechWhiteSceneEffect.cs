/*
 * Runs a short distortion on the camera image by pushing _DistortFactor below zero and back. After
 * that it invokes the callback and turns itself off.
 */
using System.Collections;
using UnityEngine;

public class StrechWhiteSceneEffect : MonoBehaviour
{
	public Material mmm;

	public void Show(System.Action action)
	{
		StopAllCoroutines();
		StartCoroutine(ShowCor(action));
	}

	private IEnumerator ShowCor(System.Action action)
	{
		float count = 0;
		// Count drops by 0.03 until it passes -0.15, then climbs by 0.04 until it passes 0.
		while (count >= -0.15)
		{
			count -= 0.03f;
			mmm.SetFloat("_DistortFactor", count);
			yield return new WaitForSeconds(0.02f);
		}
		while (count <= 0)
		{
			count += 0.04f;
			mmm.SetFloat("_DistortFactor", count);
			yield return new WaitForSeconds(0.02f);
		}
		mmm.SetFloat("_DistortFactor", 0);
		if (action != null)
		{
			action.Invoke();
		}
		enabled = false;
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
