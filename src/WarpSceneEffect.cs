/*
 * Full-screen post effect that blits each rendered frame through mmm, or copies it unchanged when
 * mmm is unassigned.
 */
using UnityEngine;
using System.Collections;

public class WarpSceneEffect : MonoBehaviour
{

    public Material mmm;

    /// <summary>
    /// Stops any running coroutines, then starts one that only waits 0.02 s.
    /// </summary>
    public void Show()
    {
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }
    IEnumerator ShowCor()
    {

        yield return new WaitForSeconds(0.02f);
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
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
