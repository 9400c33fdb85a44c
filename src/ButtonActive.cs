/*
 * Base class for buttons. OnClick is an empty virtual hook, so overrides can call base.OnClick
 * freely. ShowCor grows the scale from zero in steps of 0.2 every 0.03 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonActive : MonoBehaviour {
    public Button button;
    Coroutine showCor;

    public void Show() {

    }
    IEnumerator ShowCor() {
        transform.localScale = Vector3.zero;
        while (transform.localScale.x < 1f) {
            transform.localScale += new Vector3(0.2f, 0.2f, 0.2f);
            yield return new WaitForSeconds(0.03f);
        }
    }

    public virtual void OnClick() {
    }
}
