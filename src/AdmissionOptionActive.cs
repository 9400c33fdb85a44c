/*
 * Drives one clickable option on the admission screen. Pressing fades its image toward white at
 * 0.8 alpha, and leaving fades it back to the colour captured in Start. A click plays the button
 * sound and passes index to the root's OnClick. Each fade handler stops the other fade before
 * starting its own, so the two never run together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AdmissionOptionActive : MonoBehaviour, IPointerClickHandler , IPointerDownHandler, IPointerExitHandler {

    public Image image;
    public int index;
    public AdmissionRootActive admissionRootActive;
    Color color;
    private void Start() {
        color = image.color;
    }
    public virtual void OnPointerDown(PointerEventData e) {
        StopAllCoroutines();
            StartCoroutine(DownCor());

    }
    IEnumerator DownCor(){

        Color tar = new Color(1, 1, 1, 0.8f);
        while (image.color.a < 0.8f) {
            image.color = Color.Lerp(image.color, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
    }
    public virtual void OnPointerClick(PointerEventData e) {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        admissionRootActive.OnClick(index);
    }

    public virtual void OnPointerExit(PointerEventData e) {
        StopAllCoroutines();
        StartCoroutine(ExitCor());
    }
    IEnumerator ExitCor() {
        while (image.color.a > 0.05f) {
            image.color = Color.Lerp(image.color, color, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        // Once the loop ends, the colour is set to the exact stored colour.
        image.color = color;
    }
}
