/*
 * Drives the running mini-game's screen from intro to result. StartRuning plays an intro coroutine
 * that fades in the background, slides two lines into place, fills a slider and shows "GO!", and
 * then starts RuningManager's spawning and the timer. When the round ends, RuningManager calls
 * RuningEnd, which counts the score up on screen. EnsureEnd then turns the score into plan
 * efficiency and opens an event card, while ToRestart spends a good or shows an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class RuningRootActive : MonoSingleton<RuningRootActive>
{
    private WorldData worldData;
    private PlayerInfo playerInfo;
    public Image background;
    public Transform w_line_1, w_line_2, tar_1, tar_2;
    public Slider slider;
    public RuningPlayerActive runingPlayerActive;
    public Text score_text;
    public RuningTimingRootActive runingTimingRootActive;
    public GameObject doneRoot, buttonRoot;
    public EventCardRoot eventCardRoot;
    public TimeRootActive timeRootActive;
    private int cur_score;



    private Vector3 line_y_dis = new Vector3(0, 1000, 0);

    private void Start()
    {
        Init();
    }

    public void StartRuning()
    {
        // Refreshes the cached references from GameManager each round; FreshEfficiency reads the
        // playerInfo set here, so StartRuning must run before EnsureEnd.
        if (worldData != MonoSingleton<GameManager>.Instance.worldData)
        {
            worldData = MonoSingleton<GameManager>.Instance.worldData;
        }
        if (playerInfo != MonoSingleton<GameManager>.Instance.playerInfo)
        {
            playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
        }
        StartCoroutine(StartRuningCor());
    }

    private IEnumerator StartRuningCor()
    {
        doneRoot.SetActive(false);
        buttonRoot.SetActive(true);
        score_text.gameObject.SetActive(false);
        // Keeps the full-opacity colour as the target and starts fully transparent; lerping by 0.2
        // per 0.02 s tick takes alpha past 0.9 after 11 ticks, and then it snaps.
        Color s_c = new Color(background.color.r, background.color.g, background.color.b, 1f);
        background.color = new Color(background.color.r, background.color.g, background.color.b, 0f);
        w_line_1.gameObject.SetActive(false);
        w_line_2.gameObject.SetActive(false);
        runingPlayerActive.PlayerDisActivation();
        slider.gameObject.SetActive(false);
        background.gameObject.SetActive(true);
        while (background.color.a < 0.9f)
        {
            background.color = Color.Lerp(background.color, s_c, 0.2f);
            yield return new WaitForSeconds(0.02f);
        }
        background.color = s_c;
        // The lines start 1000 units beyond their targets, one above and one below, and close 40%
        // of the gap per tick until they are within 1 unit.
        w_line_1.localPosition = tar_1.localPosition + line_y_dis;
        w_line_2.localPosition = tar_2.localPosition - line_y_dis;
        w_line_1.gameObject.SetActive(true);
        w_line_2.gameObject.SetActive(true);
        while (Mathf.Abs(w_line_2.localPosition.y - tar_2.localPosition.y) >= 1f)
        {
            w_line_2.localPosition = Vector3.Lerp(w_line_2.localPosition, tar_2.localPosition, 0.4f);
            w_line_1.localPosition = Vector3.Lerp(w_line_1.localPosition, tar_1.localPosition, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }

        w_line_1.localPosition = tar_1.localPosition;
        w_line_2.localPosition = tar_2.localPosition;
        float value = 0;
        slider.gameObject.SetActive(true);
        // The value goes 30, 51, 65.7 and so on and passes 99 after 13 ticks, after which it is
        // set to exactly 100.
        while (value <= 99)
        {
            value = Mathf.Lerp(value, 100, 0.3f);
            slider.value = value;
            yield return new WaitForSeconds(0.02f);
        }
        slider.value = 100;
        runingPlayerActive.PlayerActivation();
        score_text.gameObject.SetActive(true);
        score_text.text = "GO!";
        yield return new WaitForSeconds(2f);
        score_text.gameObject.SetActive(false);
        score_text.text = string.Empty;
        StartRuningGame();
    }

    private void StartRuningGame()
    {
        MonoSingleton<RuningManager>.Instance.StartRuning();
        runingTimingRootActive.StartTiming();
    }

    public void RuningEnd(int score)
    {
        cur_score = score;
        StartCoroutine(EndCor(score));
    }

    private IEnumerator EndCor(int score)
    {
        score_text.gameObject.SetActive(true);
        int cur_sc = 0;
        float cache_sc = 0f;
        while (true)
        {
            score_text.text = "score:" + (cur_sc).ToString();
            // Lerping toward score + 1 rather than score lets cache_sc actually exceed score so
            // the loop can end; with score 5 it passes 5 after 9 ticks, and with score 0 it passes
            // after one.
            cache_sc = Mathf.Lerp(cache_sc, score + 1f, 0.2f);
            cur_sc = (int)cache_sc;
            if (cache_sc > score)
            {
                break;
            }
            yield return new WaitForSeconds(0.03f);
        }
        score_text.text = "score:" + score.ToString();
        buttonRoot.SetActive(false);
        doneRoot.SetActive(true);
    }

    public void EnsureEnd()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        FreshEfficiency();
        // ShowMianshiEvent runs only when JiaqiJudge returns something other than none and the
        // player has at least one postData; otherwise the normal card shows.
        if (MathHelper.JiaqiJudge() != JiaqiEnum.none && MonoSingleton<GameManager>.Instance.playerInfo.postDatas.Count > 0)
        {
            eventCardRoot.ShowMianshiEvent();
        }
        else
        {
            eventCardRoot.Show();
        }
        runingPlayerActive.Clear();
        background.gameObject.SetActive(false);
        doneRoot.SetActive(false);
    }

    private void FreshEfficiency()
    {
        // The score is divided by 100f and applied to every plan entry, so a score of 80 gives an
        // efficiency of 0.8.
        float efd = cur_score / 100f;
        foreach (var item in playerInfo.planData.onePlanDatas)
        {
            item.efficiency = efd;
        }
        timeRootActive.FreshInfluence(efd);
    }

    public void ToRestart()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        runingPlayerActive.Clear();
        // UseGood(0) decides whether the restart happens right away; when it returns false, an ad
        // is shown and no restart happens here.
        if (MonoSingleton<GoodManager>.Instance.UseGood(0))
        {
            Restart();
        }
        else
        {
            MonoSingleton<TGManager>.Instance.ShowAds("YOUR_RUNNING_SCENE_ID");
        }
    }

    public void Restart()
    {
        // Stops the intro or score count that may still be running, so that two coroutines do not
        // drive the same UI.
        StopAllCoroutines();
        StartRuning();
    }
}
