/*
 * Main menu controls. On Start, the start image blinks off and on twice at 0.2 s intervals and
 * ends on the on sprite. DisShow stops the blink and leaves the sprite off. ShowHistory opens the
 * history panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class MainMenuRootActive : MonoBehaviour {
    public Image start_image;
    public Sprite sprite_off;
    public Sprite sprite_on;
    public Animator animator;
    public HistoryRootActive historyRootActive;

    /// <summary>
    /// Show is called once on Start and starts the blink.
    /// </summary>
    private void Start() {
        Show();
    }
    public void Show() {
        StartCoroutine(ShowCor());
    }

    IEnumerator ShowCor() {
        start_image.sprite = sprite_off;
        yield return new WaitForSeconds(0.2f);
        start_image.sprite = sprite_on;
        yield return new WaitForSeconds(0.2f);
        start_image.sprite = sprite_off;
        yield return new WaitForSeconds(0.2f);
        start_image.sprite = sprite_on;
    }

    public void DisShow() {
        // Stopping first prevents an unfinished blink from switching the sprite back on after it
        // has been set off here.
        StopAllCoroutines();
        start_image.sprite = sprite_off;
    }
    public void ShowHistory() {
        historyRootActive.Show();
    }
}
