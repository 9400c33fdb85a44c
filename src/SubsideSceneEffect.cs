using UnityEngine;
using System.Collections;

public class SubsideSceneEffect : MonoBehaviour
{
    public Material mmm;

    /// <summary>
    /// Enabling the component lets OnRenderImage run again after Close switched it off. A running
    /// close is stopped, so it does not switch the effect off again.
    /// </summary>
    public void Show()
    {
        enabled = true;
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }

    /// <summary>
    /// Each step moves m 30% of the way toward 0.9: 0, 0.27, 0.459, 0.591, and so on, every 0.02 s,
    /// until it is within 0.01.
    /// The distortion is always the negative of the cubic value.
    /// </summary>
    IEnumerator ShowCor()
    {
        mmm.SetFloat("_cubicDistortion", 0);
        mmm.SetFloat("_distortion", 0);
        float m = 0;
        while ( m < 0.89f)
        {
            mmm.SetFloat("_cubicDistortion", m);
            mmm.SetFloat("_distortion", -m);
            m = Mathf.Lerp(m, 0.9f,0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        // Lerp never reaches 0.9, so the end value is set exactly here.
        m = 0.9f;
        mmm.SetFloat("_cubicDistortion", m);
        mmm.SetFloat("_distortion", -m);
    }

    public void Close()
    {
        // Stops a running ShowCor so the two loops don't write the material in turn.
        StopAllCoroutines();
        StartCoroutine(CloseCor());
    }


    /// <summary>
    /// Steps from 0.9 down 30% per 0.02 s: 0.63, 0.441, 0.309, 0.216, 0.151, 0.106, then 0.074,
    /// which ends the loop.
    /// </summary>
    IEnumerator CloseCor()
    {
        float m = 0.9f;
        while (m > 0.1f)
        {
            mmm.SetFloat("_cubicDistortion", m);
            mmm.SetFloat("_distortion", -m);
            m = Mathf.Lerp(m,0,0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        m = 0;
        mmm.SetFloat("_cubicDistortion", m);
        mmm.SetFloat("_distortion", -m);
        // Switched off so OnRenderImage stops drawing through the material.
        enabled = false;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (mmm != null)
        {
            Graphics.Blit(source, destination, mmm);
        }
        else
        {
            // With no material the frame is copied unchanged, so the screen still renders.
            Graphics.Blit(source, destination);
        }
    }
}
