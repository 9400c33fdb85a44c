/*
 * Manner selection panel: Show pops it in with the confirm button hidden, and each card click
 * makes that card the only highlighted one. Ensure stores the chosen index in
 * playerInfo.class_manner and plays a grow-then-shrink close. cur_index holds the choice, with -1
 * meaning none yet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MannerRootActive : MonoBehaviour
{
    public GameObject mask;
    public GameObject root;
    public GameObject button;
    private int cur_index=-1;
    public MannerSingleAcitve[] mannerSingleAcitves;
    public void Show()
    {
        button.SetActive(false);
        cur_index = -1;
        StartCoroutine(ShowCor());
    }
    IEnumerator ShowCor()
    {
        root.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        root.SetActive(true);
        mask.SetActive(true);
        Vector3 tar = new Vector3(1, 1, 1);
        while (root.transform.localScale.x < 0.95f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localScale = tar;
    }
    public void OnClick(int index)
    {
        // The confirm button appears only after the first pick, so Ensure is reachable only with a
        // chosen index.
        if (cur_index == -1)
        {
            button.SetActive(true);
        }
        cur_index = index;
        index = 0;
        // index is reused as a loop counter: the chosen card is highlighted and every other card
        // is cancelled.
        foreach (var item in mannerSingleAcitves)
        {
            if (index == cur_index)
            {
                item.OnClick();
            }
            else
            {
                item.CancelClick();
            }
            index++;
        }
    }
    public void Ensure()
    {        
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        MonoSingleton<GameManager>.Instance.playerInfo.class_manner = cur_index;
        StartCoroutine(CloseCor());
    }
    IEnumerator CloseCor()
    {
        foreach (var item in mannerSingleAcitves)
        {
            item.CancelClick();
        }
        Vector3 tar = new Vector3(1.2f, 1.2f, 1.2f);
        // Starting from scale 1, three steps reach about 1.157, past 1.15. Two halving steps then
        // bring it to about 0.29, below 0.4, and the panel is hidden. Show resets the scale to 0.5
        // next time.
        while (root.transform.localScale.x <= 1.15f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        tar = Vector3.zero;
        while (root.transform.localScale.x > 0.4f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }
        root.SetActive(false);
        mask.SetActive(false);
    }
}
