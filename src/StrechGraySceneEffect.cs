/*
 * Plays a one-shot distortion on the camera image by driving _DistortFactor negative and back to
 * zero, then runs the callback and disables the component.
 */
using System.Collections;
using UnityEngine;

public class StrechGraySceneEffect : MonoBehaviour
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
		// In exact arithmetic, count falls 0.03 per step to -0.18, then rises 0.04 per step
		// through -0.14, -0.10, -0.06, -0.02 and 0.02, and is then forced back to 0.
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
		// The callback fires only after the distortion has returned to 0, and a null callback is
		// skipped.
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
