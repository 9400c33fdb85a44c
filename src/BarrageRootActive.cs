/*
 * Drives the barrage scene from start to settlement. StartFight builds the level data and the
 * player and plays the start banner. Only after the banner closes does GoFightCor start the enemy
 * waves and the player. EndFight either asks BarrageManage for the score on an early stop or takes
 * the score a finished run passes in. It then fades to black and shows the result. Restart and
 * OnClick replay or leave the scene, resetting the object pool first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class BarrageRootActive : MonoSingleton<BarrageRootActive>
{
    public Material meltMaterial;
    public Transform background;
    public BarragePlayerData barragePlayerData;
    public BarrageEnemyData barrageEnemyData;
    public Transform[] gentrs;
    public Transform start_image;
    public Image black_image;
    public GameObject done_root;
    public Text score_text;
    private BarrageTypeEnum barrageTypeEnum;
    // Start is called before the first frame update
    void Start()
    {
        // The pool is prepared once, before any fight spawns bullets.
        MonoSingleton<ObjectPool>.Instance.Init();
    }

    #region 开始事件
    public void StartFight(BarrageTypeEnum barrageTypeEnum)
    {
        MonoSingleton<MainCameraManager>.Instance.ShowBloom();
        this.barrageTypeEnum = barrageTypeEnum;
        background.gameObject.SetActive(true);
        PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;

        // This must come before the waves, since each enemy's Start reads barrageEnemyData.level.
        barrageEnemyData = new BarrageEnemyData(playerInfo, barrageTypeEnum);

        MonoSingleton<BarragePlayerActive>.Instance.InitPlayer(playerInfo);
        barragePlayerData = MonoSingleton<BarragePlayerActive>.Instance.barragePlayerData;

        StartCoroutine(StartFightCor());
    }

    IEnumerator StartFightCor()
    {
        yield return new WaitForSeconds(1f);
        // The banner opens from zero width by lerping 30% of the gap every 0.02 s. It passes 0.95
        // after 9 steps (0.7 to the 9th leaves about 0.04) and then snaps to full.
        start_image.transform.localScale = new Vector3(0f, 1, 1);
        Vector3 tar = new Vector3(1f, 1, 1);
        while (start_image.localScale.x < 0.95f)
        {
            start_image.localScale = Vector3.Lerp(start_image.localScale, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        start_image.localScale = tar;
        yield return new WaitForSeconds(1f);
        GoFight();
    }
    #endregion

    private void GoFight()
    {
        StartCoroutine(GoFightCor());
    }

    IEnumerator GoFightCor()
    {
        Vector3 tar = new Vector3(1f, 0.02f, 1f);
        // The banner closes in two passes, first to a thin line of height 0.02, then to zero
        // width.
        while (start_image.localScale.y > 0.05f)
        {
            start_image.localScale = Vector3.Lerp(start_image.localScale, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        start_image.localScale = tar;
        tar.x = 0;
        while (start_image.localScale.x > 0.01f)
        {
            start_image.localScale = Vector3.Lerp(start_image.localScale, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        start_image.localScale = tar;
        // Waves and player start together, only after the banner is gone.
        MonoSingleton<BarrageManage>.Instance.Fight(barrageTypeEnum);
        MonoSingleton<BarragePlayerActive>.Instance.GoFight(barrageTypeEnum);
    }

    IEnumerator TransmitCor(Action action)
    {
        float size = 0;
        while (size < 1)
        {
            // Lerping toward 1.1 rather than 1 lets size pass 1 in a finite number of steps: 1.1 *
            // (1 - 0.8^n) reaches 1 at n = 11.
            size = Mathf.Lerp(size, 1.1f, 0.2f);
            meltMaterial.SetFloat("a", size);
            yield return new WaitForSeconds(0.02f);
        }
        size = 1;
        meltMaterial.SetFloat("a", size);
        if (action != null)
        {
            // The action runs with the effect at full. After 0.5 s the value falls back until
            // below 0.1 and is then set to exactly 0.
            action();
        }

        yield return new WaitForSeconds(0.5f);
        while (size > 0.1f)
        {
            size = Mathf.Lerp(size, 0, 0.2f);
            meltMaterial.SetFloat("a", size);
            yield return new WaitForSeconds(0.02f);
        }
        meltMaterial.SetFloat("a", 0);
    }

    #region 结算事件
    public void EndFight()
    {
        // Early stop: BarrageManage clears its enemies and returns the score so far.
        int score = MonoSingleton<BarrageManage>.Instance.EndFight();
        StartCoroutine(EndFightCor(score));
    }

    public void EndFight(int score)
    {
        StartCoroutine(EndFightCor(score));
    }

    IEnumerator EndFightCor(int score)
    {
        black_image.gameObject.SetActive(true);
        // Keeps the image's colour and fades only alpha toward 1, by 10% of the gap per 0.02 s
        // step.
        Color tar = new Color(black_image.color.r, black_image.color.g, black_image.color.b, 1);
        while(black_image.color.a < 0.95f)
        {
            black_image.color = Color.Lerp(black_image.color, tar, 0.1f);
            yield return new WaitForSeconds(0.02f);
        }
        black_image.color = tar;
        done_root.SetActive(true);
        if (barrageTypeEnum == BarrageTypeEnum.exam)
        {
            // For exams, the raw wave score (up to 100) goes through BarrageScoreCalc with the
            // player and enemy data, then GradeCalc, before display.
            score = MathHelper.GradeCalc(MonoSingleton<GameManager>.Instance.playerInfo, MathHelper.BarrageScoreCalc(barragePlayerData, barrageEnemyData, score));
            score_text.text = score.ToString();
        }
        if (barrageTypeEnum == BarrageTypeEnum.normal)
        {
            // Normal runs score by time survived out of 15 s: 7.5 s shows 50, and the full 15 s
            // shows 100.
            score = (int)((barragePlayerData.time/15) * 100);
            score_text.text = score.ToString();
        }
    }

    #endregion
    public void Restart()
    {
        // Pooled objects from the last fight are disabled before a new fight starts with the same
        // type.
        MonoSingleton<ObjectPool>.Instance.DisableAll();
        done_root.SetActive(false);
        black_image.gameObject.SetActive(false);
        StartFight(barrageTypeEnum);
    }

    #region 点击事件
    public void OnClick(int index)
    {
        // The player is cleared for both buttons, before a retry or leaving.
        MonoSingleton<BarragePlayerActive>.Instance.Clear();
        if (index == 1)
        {
            // A retry needs UseGood(0) to return true; otherwise an ad is shown and no restart
            // happens here.
            if (MonoSingleton<GoodManager>.Instance.UseGood(0))
            {
                Restart();
            }
            else
            {
                MonoSingleton<TGManager>.Instance.ShowAds("YOUR_BARRAGE_SCENE_ID");
            }
        }
        if (index == 2)
        {
            MonoSingleton<MainCameraManager>.Instance.DisShowBloom();
            MonoSingleton<ObjectPool>.Instance.DisableAll();
            background.gameObject.SetActive(false);
            done_root.SetActive(false);
            black_image.gameObject.SetActive(false);
            // Leaving turns off the bloom, disables the pool and hides the panels, then hands
            // control to the next card event.
            EventManager.eventCardRoot.NextEvent();
        }
    }
    #endregion
}
