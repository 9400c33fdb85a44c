/*
 * Lets the player flip between the boy and girl heads. Each enable resets the choice to boy.
 * ChangeSex squeezes the head's x scale toward 0, swaps the sprite and sex, then stretches it back
 * to 1. EnsureSex writes the sex and default outfit ids of 1 to the player and hands on to the
 * character-made root.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SexMadeRootActive : MonoBehaviour {
    public CharacterMadeRootActive characterMadeRootActive;

    //性别图片
    public Image head;
    public Sprite boy;
    public Sprite girl;

    SexEnum currentSex; 

    private void OnEnable() {
        currentSex = SexEnum.boy;
        head.transform.localPosition = Vector3.zero;
        head.sprite = boy;
    }

    public void ChangeSex() {
        // Stopping first means a second click during a flip restarts from the current scale,
        // instead of two flips competing.
        StopAllCoroutines();
        StartCoroutine(ChangeSexCor());
    }

    IEnumerator ChangeSexCor() {
        Vector3 tar = new Vector3(0f, 1f, 1f);
        // At 40% per step, x goes 1, 0.6, 0.36, 0.216, 0.13, 0.078, so the swap happens after five
        // steps.
        while (head.transform.localScale.x > 0.1f) {
            head.transform.localScale = Vector3.Lerp(head.transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        if (currentSex == SexEnum.boy) {
            currentSex = SexEnum.girl;
            head.sprite = girl;
        }
        else {
            currentSex = SexEnum.boy;
            head.sprite = boy;
        }
        tar = new Vector3(1f, 1f, 1f);
        while (head.transform.localScale.x < 0.95f) {
            head.transform.localScale = Vector3.Lerp(head.transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        head.transform.localScale = tar;
    }
    public void EnsureSex() {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
        playerInfo.sex = currentSex;
        playerInfo.cloth_id = 1;
        playerInfo.hair_id = 1;
        playerInfo.pant_id = 1;
        characterMadeRootActive.EnsureSex();



    }
    public void Restore() {
        head.sprite = SourceManager.LoadSpriteNone();
        gameObject.SetActive(false);
    }
}
