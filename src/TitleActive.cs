/*
 * Zooms the title in at start. The scale begins at 5 and moves 40% toward 0.5 every 0.02 s, so x
 * goes 5, 3.2, 2.12, 1.47, 1.08, 0.85. Once x is at most 1.05, it snaps to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitleActive : MonoBehaviour {

    private void Start() {
        StartCoroutine(StartCor());
    }
    IEnumerator StartCor() {
        transform.localScale = new Vector3(5f, 5f, 5f);
        Vector3 tar = new Vector3(0.5f, 0.5f, 0.5f);
        while (transform.localScale.x > 1.05f) {
            transform.localScale = Vector3.Lerp(transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
