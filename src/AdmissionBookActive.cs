/*
 * Makes the object bob while it is enabled: OnEnable records its resting local position and starts
 * a loop that moves it 1 unit every 0.02 s up to 20 units above that rest, then back down, until
 * OnDisable stops the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdmissionBookActive : MonoBehaviour {

    /// <summary>
    /// Re-read on each enable, so the bounce is measured from wherever the object sits at that
    /// moment.
    /// </summary>
    Vector3 pos;
    private void OnEnable() {
        pos = transform.localPosition;
        StartCoroutine(ie());
    }
    IEnumerator ie() {
        Vector3 sp = new Vector3(0, 1f, 0);
        bool isUp = true;
        while (true) {
            if (isUp) {
                if (transform.localPosition.y < pos.y + 20f) {
                    transform.localPosition += sp;
                }
                else {
                    isUp = false;
                }
            }
            if (!isUp) {
                if (transform.localPosition.y > pos.y) {
                    transform.localPosition -= sp;
                }
                else {
                    isUp = true;
                }
            }
            yield return new WaitForSeconds(0.02f);

        }
    }

    private void OnDisable() {
        StopAllCoroutines();
    }
}
