/*
 * Selection button. On click it takes the clicked colour and grows to 1.1 scale. DisClick and each
 * enable put it back to the unclicked colour and normal scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SexSelectButtonActive : ButtonActive {

    public Image image;
    bool isClicked;

    //被点击的样式颜色
    public Color afterClick;
    //没被点击的样式颜色
    public Color beforeClick;

    private void OnEnable() {
        // Fetched from this object only if the field was left unassigned.
        if (image == null) {
            image = GetComponent<Image>();
        }
        image.color = beforeClick;
        transform.localScale = new Vector3(1f, 1f, 1f);
        isClicked = false;
    }
    public override void OnClick() {
        base.OnClick();
        image.color = afterClick;
        StopAllCoroutines();
        StartCoroutine(OnClickCor());
    }
    IEnumerator OnClickCor() {
        Vector3 tar = new Vector3(1.1f, 1.1f, 1.1f);
        while (Vector3.Distance(transform.localScale, tar) > 0.01f) {
            // Each step removes 60% of the gap: 0.1 per axis becomes 0.04, 0.016, 0.0064, 0.0026.
            // Because the distance counts all three axes (about 1.73 times the gap), the loop ends
            // after four steps.
            transform.localScale = Vector3.Lerp(transform.localScale, tar, 0.6f);
            yield return new WaitForSeconds(0.02f);
        }
        transform.localScale = tar;
    }
    /// <summary>
    /// Reverses the click look instantly, stopping a running grow.
    /// </summary>
    public void DisClick(){
        StopAllCoroutines();
        image.color = beforeClick;
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
