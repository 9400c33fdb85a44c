/*
 * Animates a slider towards a target value; a new Show stops the previous run, so the newest
 * target wins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GatherSliderActive : MonoBehaviour
{
    public Slider slider;
    public void Show(int value)
    {
        StopAllCoroutines();
        StartCoroutine(ShowCor(value));
    }
    IEnumerator ShowCor(int value)
    {
        // Moving 30% of the gap per step, going from 0 to 30 takes 10 steps before the value snaps
        // to the exact target.
        while (Mathf.Abs(value - slider.value) > 1)
        {
            slider.value = Mathf.Lerp(slider.value, value, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        slider.value = value;
    }
}
