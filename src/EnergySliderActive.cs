/*
 * Tweens a slider toward a new energy value.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class EnergySliderActive : MonoBehaviour
{

    public Slider slider;

    public void Fresh(int value)
    {
        // Stops the previous tween so the latest value wins.
        StopAllCoroutines();
        StartCoroutine(FreshCor(value));
    }

    private IEnumerator FreshCor(int value)
    {

        // Moves 20% of the gap every 0.02 s until within 1, then snaps; 0 to 100 goes 20, 36, 48.8
        // and so on.
        while (Mathf.Abs(slider.value - value) > 1)
        {
            slider.value = Mathf.Lerp(slider.value, value, 0.2f);
            yield return new WaitForSeconds(0.02f);

		}
        slider.value = value;
    }

}
