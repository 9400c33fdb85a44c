/*
 * Floating score label: on each Show it jumps back to its resting spot, rises 100 units and then
 * deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GatherImageActive : MonoBehaviour
{
    public Image image;
    public Text text;
    private Vector3 startPos;
    public void Show(string ss)
    {
        // Vector3.zero stands for "not yet captured", so the first call records the resting
        // position that later calls reset to.
        if(startPos == Vector3.zero)
            startPos = transform.localPosition;
        transform.localPosition = startPos;
        text.text = ss;
        StopAllCoroutines();
        StartCoroutine(ShowCor(ss));
    }
    IEnumerator ShowCor(string ss)
    {
        Vector3 tar = startPos + new Vector3(0, 100, 0);
        // Closing 10% of the gap per step, the 100-unit rise takes 44 steps (about 0.9 s) to get
        // within 1.
        while (tar.y - transform.localPosition.y > 1)
        {
            transform.localPosition=Vector3.Lerp(transform.localPosition, tar,0.1f);
            yield return new WaitForSeconds(0.02f);
        }
        gameObject.SetActive(false);
    }
}
