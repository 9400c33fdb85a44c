/*
 * Drives a ten-element "_Taps" float array on the Image's material down from 1 at a different rate
 * for each element, then invokes a callback. Calling Show again stops the running animation, so
 * the earlier callback never runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameUIBackgroundActive : MonoBehaviour
{
    static float[] add_f={0.3f, 0.4f, 0.7f, 0.3f, 0.4f, 0.6f, 0.5f ,0.3f ,0.6f, 0.4f};

    Material material;

    Coroutine showCor;

    private void Start()
    {
    }

    public void Show(Action action)
    {
        if (material == null)
        {
            material = GetComponent<Image>().material;
        }
        if (showCor != null)
        {
            StopCoroutine(showCor);
        }
        showCor=StartCoroutine(ShowCor(action));
    }

    IEnumerator ShowCor(Action action)
    {
        float[] taps = { 1, 1,1,1,1,1,1,1,1,1 };
        while (true)
        {
            for (int a = 0; a < taps.Length; a++)
            {
                // Element 3 falls by 0.3 * 0.2 = 0.06 per step and reaches zero after 17 steps,
                // which ends the loop.
                taps[a] -= add_f[a] * 0.2f;
            }
            material.SetFloatArray("_Taps", taps);
            if (taps[3] <= 0)
                break;
            yield return new WaitForSeconds(0.02f);
        }
        action?.Invoke();
    }
}
