/*
 * Blits the camera image through an optional material; Show restarts a coroutine that only waits
 * 0.02 seconds and sets no material property.
 */
using System.Collections;
using UnityEngine;

public class StretchSceneEffect : MonoBehaviour
{
	public Material mmm;

	public void Show()
	{
		StopAllCoroutines();
		StartCoroutine(ShowCor());
	}

	private IEnumerator ShowCor()
	{
		yield return new WaitForSeconds(0.02f);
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
