/*
 * Tip bubble that opens horizontally from zero width, stays for five seconds and then closes
 * itself. Close hides it at once by stopping the timer, clearing the text and setting the width to
 * 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class EventOptionTipActive : MonoBehaviour
{
    public Text text;

    public void Show(string tip)
    {
        text.text = tip;
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }

    private IEnumerator ShowCor()
    {
        transform.localScale = new Vector3(0, 1, 1);

        Vector3 tar = new Vector3(1f, 1f, 1f);

        // Width goes 0.3, 0.51, 0.657, 0.76, 0.832, 0.882, 0.918, which is seven 0.02 s steps
        // before the snap.
        while (transform.localScale.x < 0.9f)
        {

            transform.localScale = Vector3.Lerp(transform.localScale, tar, 0.3f);

            yield return new WaitForSeconds(0.02f);
        }

        transform.localScale = tar;

        yield return new WaitForSeconds(5f);

        Close();

    }

    public void Close()
    {
        StopAllCoroutines();
        text.text = string.Empty;
        transform.localScale = new Vector3(0, 1, 1);
    }

}
