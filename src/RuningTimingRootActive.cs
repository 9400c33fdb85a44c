/*
 * Counts a 10-second round down in 0.02 s steps, updating the text and the slider, and calls
 * RuningManager.RuningDone at zero; StopTiming halts the count and returns the seconds left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RuningTimingRootActive : MonoBehaviour
{
    public Slider time_slider;
    public Text time_text;
    private float time;

    public void StartTiming()
    {
        StartCoroutine(TimingCor());
    }

    private IEnumerator TimingCor()
    {
        time = 10;

        while (true)
        {
            yield return new WaitForSeconds(0.02f);
            time -= 0.02f;
            time_text.text = time.ToString("f2");
            // Scaled by 10, so a full 10 s gives a slider value of 100.
            time_slider.value = time * 10f;
            if (time <= 0)
            {
                break;
            }
        }
        MonoSingleton<RuningManager>.Instance.RuningDone();
    }

    public float StopTiming()
    {
        StopAllCoroutines();
        return time;
    }
}
