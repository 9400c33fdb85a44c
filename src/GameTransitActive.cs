/*
 * Plays one of two full-screen transitions over a UI image, running the caller's action midway and
 * hiding the image at the end. Show picks the transition by number: ShowCor ramps the shader float
 * "k" and then "b" on mat_1, and ShowCor2 fades "a" on mat_2 up and back down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameTransitActive : MonoBehaviour
{
    static float[] add_f = { 0.3f, 0.4f, 0.7f, 0.3f, 0.4f, 0.6f, 0.5f, 0.3f, 0.6f, 0.4f };

    public Material mat_1;
    public Image image_1;

    Coroutine showCor;


    public Material mat_2;
    public Image image_2;

    /// <summary>
    /// Only 1 and 2 start a transition; any other value does nothing.
    /// </summary>
    public void Show(int i, Action action)
    {
        if (i == 1)
            StartCoroutine(ShowCor(action));

        if (i == 2)
            StartCoroutine(ShowCor2(action));
    }

    IEnumerator ShowCor(Action action)
    {
        image_1.gameObject.SetActive(true);

        mat_1.SetFloat("b", 0);
        mat_1.SetFloat("k", 0);
        float a = 0;
        while (a < 1)
        {
            mat_1.SetFloat("k", a);
            // Lerping toward 2 instead of 1 lets a pass 1 and end the loop: 0, 0.1, 0.195, 0.285,
            // and so on, about 14 steps.
            a = Mathf.Lerp(a, 2, 0.05f);
            yield return new WaitForSeconds(0.02f);
        }
        a = 1;
        mat_1.SetFloat("b", a);
        // The action runs between the two ramps, after "k" has been set to 1 and before "b"
        // climbs.
        action?.Invoke();

        mat_1.SetFloat("k", a);
        a = 0;
        while (a < 1)
        {
            mat_1.SetFloat("b", a);
            a = Mathf.Lerp(a, 2, 0.05f);
            yield return new WaitForSeconds(0.02f);
        }
        a = 1;
        image_1.gameObject.SetActive(false);
    }

    IEnumerator ShowCor2(Action action)
    {
        image_2.gameObject.SetActive(true);

        mat_2.SetFloat("a", 0);

        float a = 0;
        // Steps of 0.05 reach the 0.95 bound after about 19 or 20 steps, and a is then snapped to
        // exactly 1.
        while (a < 0.95f)
        {
            a += 0.05f;
            mat_2.SetFloat("a", a);
            yield return new WaitForSeconds(0.02f);
        }
        a = 1;
        mat_2.SetFloat("a", a);
        action?.Invoke();

        while (a > 0.05f)
        {
            a -= 0.05f;
            mat_2.SetFloat("a", a);
            yield return new WaitForSeconds(0.02f);
        }
        a = 0;
        mat_2.SetFloat("a", a);
        image_2.gameObject.SetActive(false);
    }
}
