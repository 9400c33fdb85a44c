using UnityEngine;

/// <summary>
/// 炫光: camera effect, drawn only while the component is enabled.
/// </summary>
public class BloomEffect : MonoBehaviour
{
	public Material mmm;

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
