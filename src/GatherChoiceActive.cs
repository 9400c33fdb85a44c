/*
 * One answer button in a gather round: Show sets its label and slides it in from the right, and a
 * click hides it and reports its index to gatherRootActive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GatherChoiceActive : MonoBehaviour
{
    public Text text;
    public int index;
    public GatherRootActive gatherRootActive;
    public void Show(string ss)
    {
        StopAllCoroutines();
        StartCoroutine(ShowCor(ss));
    }
    IEnumerator ShowCor(string ss)
    {
        text.text = ss;
        Vector3 tar = new Vector3(0, transform.localPosition.y, 0);
        transform.localPosition = new Vector3(1000, transform.localPosition.y, 0);
        // Each step covers 40% of the remaining gap, so from x=1000 it takes 11 steps (about 0.22
        // s) to get within 5. It stops there without snapping to 0.
        while (transform.localPosition.x > 5)
        {
            transform.localPosition=Vector3.Lerp(transform.localPosition, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
    }
    public void OnClick()
    {
        gameObject.SetActive(false);
        gatherRootActive.OnClick(index);
    }
}
