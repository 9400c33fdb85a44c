/*
 * Animates a text label in. SetText makes it transparent, shifts it 100 units right, sets the
 * string, and slides it back to its home position while raising its alpha. The home position and
 * Text component are cached the first time either method runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PropertyTextActive : MonoBehaviour {

    Text text;
    Vector3 pos;

    public void Restore() {
        if (text == null) {
            text = GetComponent<Text>();
            pos = transform.localPosition;
        }

        text.text = string.Empty;
    }
    public void SetText(string ss) {
        if(text == null){
            text = GetComponent<Text>();
            pos = transform.localPosition;
        }
        text.color = new Color(0.2f, 0.2f, 0.2f, 0);
        transform.localPosition += new Vector3(100f, 0, 0);
        text.text = ss;
        StartCoroutine(ShowTextCor());
    }
    IEnumerator ShowTextCor() {
        float ite = 0;
        while (Vector3.Distance(transform.localPosition, pos) > 1f) {
            transform.localPosition = Vector3.Lerp(transform.localPosition, pos, 0.2f);
            // Alpha rises 0.4 per step and passes 1 after three steps. The slide covers 20% of the
            // gap per step, so starting 100 units away takes 21 steps to get within 1 unit.
            ite += 0.4f;
            text.color = new Color(0.2f, 0.2f, 0.2f, ite);

            yield return new WaitForSeconds(0.02f);
        }
    }
}
