/*
 * Speech bubble that pops in from scale 0 and types the string one character every 0.02 s. It then
 * holds for 2 s, clears the text and shrinks back to 0. Calling Show again mid-sequence stops the
 * running one, so the newest text wins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GatherMessageActive : MonoBehaviour
{
    public Text text;
    public Image image;
    public void Show(string ss)
    {
        StopAllCoroutines();
        StartCoroutine(ShowCor(ss));
    }
    IEnumerator ShowCor(string ss)
    {
        image.enabled = true;
        transform.localScale=Vector3.zero;
        Vector3 tar = new Vector3(1, 1, 1);
        // Scale moves 40% of the way per step and snaps to 1 once past 0.95, so the pop-in takes 6
        // steps (0.6^6 leaves about 0.047).
        while (transform.localScale.x < 0.95f)
        {
            transform.localScale=Vector3.Lerp(transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        transform.localScale = tar;
        text.text = string.Empty;
        foreach (var item in ss)
        {
            text.text += item;
            yield return new WaitForSeconds(0.02f);
        }
        yield return new WaitForSeconds(2);
        text.text = string.Empty;
        while (transform.localScale.x > 0.05f)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        transform.localScale = Vector3.zero;
    }
}
