/*
 * Applies a full-screen material to the camera image and, when shown, pulses its _Tex_x property
 * from 0 up to about 1 and back down, in steps of 0.1 every 0.02 seconds.
 */
using System.Collections;
using UnityEngine;

public class FaultSceneEffect : MonoBehaviour
{
	public Material mmm;

	public void Show()
	{
		StartCoroutine(ShowCor());
	}

	private IEnumerator ShowCor()
	{
		float t = 0;
		mmm.SetFloat("_Tex_x", t);
		while (t < 1)
		{
			t += 0.1f;
			mmm.SetFloat("_Tex_x", t);
			yield return new WaitForSeconds(0.02f);
		}

		while (t > 0)
		{
			t -= 0.1f;
			mmm.SetFloat("_Tex_x", t);
			yield return new WaitForSeconds(0.02f);
		}

		mmm.SetFloat("_Tex_x", 0);
		// Once disabled, the component gets no OnRenderImage calls, so the material stops being
		// applied; Show does not re-enable it.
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
