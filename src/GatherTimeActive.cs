/*
 * Shows a random afternoon clock time whose colon, held in a separate text, blinks once a second
 * until the object's coroutines stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GatherTimeActive : MonoBehaviour
{
    private int hour;
    private int minute;
    public Text text;
    public Text text2;
    public void Show()
    {
        // The integer Random.Range excludes the max, so hours are 12 to 17 and minutes 10 to 49,
        // always two digits each. The spaces leave room for the colon drawn by text2.
        hour = Random.Range(12, 18);
        minute = Random.Range(10, 50);
        text.text = hour.ToString() + "    " + minute.ToString();
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }
    IEnumerator ShowCor()
    {
        bool showColon = true;
        while (true)
        {
            if (showColon)
            {
                text2.text = ":";
            }
            else
            {
                text2.text = string.Empty;
            }
            showColon = !showColon;
            yield return new WaitForSeconds(1);
        }
    }
}
