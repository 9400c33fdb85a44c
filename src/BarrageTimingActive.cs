/*
 * Shows a given value on the time slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarrageTimingActive : MonoBehaviour
{
    public UnityEngine.UI.Slider time_slider;

    public void FreshValue(float value)
    {
        time_slider.value = value;
    }
}
