/*
 * Three-page tutorial: Show opens the first page, and each click hides the page on screen and
 * slides the next one in from the right. The click after the third page closes the tutorial and
 * opens manner selection. count tracks which page is showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JiaochenRootActive : MonoBehaviour
{
    public GameObject root;
    public GameObject root1;
    public GameObject root2;
    public GameObject root3;
    public MannerRootActive mannerRootActive;
    private int count;
    public void Show()
    {
        count = 0;
        root.SetActive(true);
        StartCoroutine(ShowCor(root1));
    }
    public void OnClick()
    {
        if (count == 0)
        {
            // The running slide is stopped first so an unfinished animation cannot keep moving a
            // page that is being hidden.
            StopAllCoroutines();
            root1.SetActive(false);
            StartCoroutine(ShowCor(root2));
            count++;
            return;
        }
        if (count == 1)
        {
            StopAllCoroutines();
            root2.SetActive(false);
            StartCoroutine(ShowCor(root3));
            count++;
            return;
        }
        if (count == 2)
        {
            StopAllCoroutines();
            root3.SetActive(false);
            root.SetActive(false);
            mannerRootActive.Show();
        }
    }
    IEnumerator ShowCor(GameObject r)
    {
        r.SetActive(true);
        r.transform.localPosition = new Vector3(500, 0, 0);
        // Covering 30% of the gap per step, the slide from x=500 takes 24 steps (about 0.5 s)
        // before snapping to 0.
        while (r.transform.localPosition.x > 0.1f)
        {
            r.transform.localPosition=Vector3.Lerp(r.transform.localPosition, Vector3.zero,0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        r.transform.localPosition = Vector3.zero;
    }
}
