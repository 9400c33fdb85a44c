/*
 * One selectable entry that forwards its click, with its index, to the root panel. The panel calls
 * back On or Dis to pop the highlight image in or hide it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectSingleActive : MonoBehaviour
{
    public int index;
    public Image image;
    public SelectRootActive selectRootActive;

    public void OnClick()
    {
        selectRootActive.OnClick(index);
    }

    public void Dis()
    {
        StopAllCoroutines();
        image.gameObject.SetActive(false);
    }

    public void On()
    {
        // Stopping first makes a repeated On restart the pop from scale 0, so two pops never run
        // at once.
        StopAllCoroutines();
        StartCoroutine(OnCor());
    }

    IEnumerator OnCor()
    {
        image.transform.localScale = Vector3.zero;
        Vector3 tar = new Vector3(1, 1, 1);
        image.gameObject.SetActive(true);
        while (Vector3.Distance(image.transform.localScale, tar) > 0.1f)
        {
            image.transform.localScale = Vector3.Lerp(image.transform.localScale, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        image.transform.localScale = tar;
    }
}
