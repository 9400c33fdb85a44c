using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One manner card. Selecting it swaps its two background colours, turns the title black, and grows
/// the card to 1.1.
/// </summary>
public class MannerSingleAcitve : MonoBehaviour
{
    public Image back;
    public Image back2;
    public Text title;
    private bool isOnClcik = false;
    private Vector3 tar = new  Vector3(1,1,1);
    public void OnClick()
    {
        // The guard keeps a repeat click from swapping the colours back a second time.
        if (isOnClcik)
        {
            return;
        }
        isOnClcik = true;
        StartCoroutine(OnClickCor());
    }
    IEnumerator OnClickCor()
    {
        Color cache = back.color;
        back.color = back2.color;
        back2.color = cache;
        title.color = Color.black;
        Vector3 tar2 = new Vector3(1.1f, 1.1f, 1.1f);
        while (transform.localScale.x<1.09f)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, tar2, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        transform.localScale = tar2;
    }
    public void CancelClick()
    {
        // Cancelling only undoes the swap if the card is selected. This keeps the colour swap
        // paired with the selection; a running grow is stopped and the scale snaps back to 1.
        if (!isOnClcik)
            return;
        isOnClcik = false;
        StopAllCoroutines();
        Color cache = back.color;
        back.color = back2.color;
        back2.color = cache;
        title.color = Color.white;

        transform.localScale = tar;
    }
}
