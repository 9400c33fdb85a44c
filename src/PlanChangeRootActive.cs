/*
 * Pop-up for choosing a new plan. Show fills the slots with base plans the player hasn't picked
 * yet and that PlanJudge allows now, and OnClick records the selected slot. Add then puts that
 * slot's plan into the player's plan list, closes and refreshes PlanRootActive. curActiveIndex
 * links these steps; PlanSingleActive highlights itself, and this class only dims the previous
 * choice. Show and Close each stop the other's animation before starting their own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlanChangeRootActive : MonoBehaviour
{
    public GameObject root;

    public GameObject mask;

    public PlanSingleActive[] planSingleActives;

    public PlanRootActive planRootActive;

    private int curActiveIndex;

    void Start()
    {
        // -1 means nothing is selected, and Add then does nothing.
        curActiveIndex = -1;
    }

    public void Show(WorldData worldData)
    {
        // Any earlier selection is cleared so a stale index cannot be added.
        if (curActiveIndex != -1)
        {
            planSingleActives[curActiveIndex].DisShow();
            curActiveIndex = -1;
        }
        
        // Every slot is hidden first; only as many as there are eligible plans are turned back on,
        // in base-list order.
        foreach(var t in planSingleActives)
        {
            t.gameObject.SetActive(false);
        }

        int cur = 0;
        foreach(var t in PlanBaseData.onePlanDatas)
        {
            // Chosen plans are matched by name, so the loaded copies of a continued game count too.
            // There must be at least as many slots as plans that can be shown.
            if (!worldData.playerInfo.planData.onePlanDatas.Exists(item => item.name == t.name) && PlanJudge(t))
            {
                planSingleActives[cur].gameObject.SetActive(true);
                planSingleActives[cur].Show(t);
                cur++;
            }
        }

        StopAllCoroutines();
        StartCoroutine(ShowCor());


    }

    /// <summary>
    /// Pops in with overshoot: scale rises from 0 toward 1.1 (0.44, 0.70, 0.86, 0.96, 1.01), snaps
    /// to 1.1, then settles toward 1 (1.05, 1.025) and snaps to 1.
    /// </summary>
    IEnumerator ShowCor()
    {
        mask.SetActive(true);
        root.SetActive(true);

        root.transform.localScale = Vector3.zero;
        Vector3 tar = new Vector3(1.1f, 1.1f, 1.1f);

        while (root.transform.localScale.x < 1f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.4f);

            yield return new WaitForSeconds(0.02f);
        }

        root.transform.localScale = tar;

        tar = new Vector3(1f, 1f, 1f);
        while (root.transform.localScale.x > 1.03f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.5f);

            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localScale = tar;
    }

    /// <summary>
    /// The clicked slot highlights itself after this call, so the previous one is dimmed first;
    /// clicking the same slot twice dims and then re-highlights it.
    /// </summary>
    public void OnClick(int index)
    {
        if (curActiveIndex != -1)
        {
            planSingleActives[curActiveIndex].DisShow();
            
        }
        curActiveIndex = index;

    }

    public void Close()
    {
        StopAllCoroutines();
        StartCoroutine(CloseCor());
    }

    /// <summary>
    /// Halves the scale each step, 1 to 0.5 to 0.25, then snaps to zero and hides panel and mask.
    /// </summary>
    IEnumerator CloseCor()
    {
        while (root.transform.localScale.x > 0.3f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, Vector3.zero, 0.5f);

            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localScale = Vector3.zero;
        root.SetActive(false);
        mask.SetActive(false);

    }

    public void Add()
    {
        // The click sound plays even when nothing is selected.
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        if (curActiveIndex == -1)
        {
            return;
        }
        // Its time starts at 0; the PlanOneActive buttons then move it in steps of 10.
        planSingleActives[curActiveIndex].curOnePlanData.time = 0;
        MonoSingleton<GameManager>.Instance.worldData.playerInfo.planData.onePlanDatas.Add(planSingleActives[curActiveIndex].curOnePlanData);
        Close();
        // Fresh runs after the plan is in the list, so the new plan shows in a row.
        planRootActive.Fresh(MonoSingleton<GameManager>.Instance.worldData);
    }


    public void FreshPlans()
    {

    }

    /// <summary>
    /// all plans are always allowed. shangke plans need no holiday. jiaqi plans need any
    /// holiday, shujia and hanjia plans need their own holiday, and three plans need term 5 or
    /// later.
    /// </summary>
    private bool PlanJudge(OnePlanData onePlanData)
    {
        WorldData worldData = MonoSingleton<GameManager>.Instance.worldData;
        JiaqiEnum jiaqiEnum = MathHelper.JiaqiJudge();

        if (onePlanData.planEnum == PlanEnum.all)
        {
            return true;
        }

        if (onePlanData.planEnum == PlanEnum.shangke && jiaqiEnum == JiaqiEnum.none)
        {
            return true;
        }

        if (onePlanData.planEnum == PlanEnum.jiaqi &&jiaqiEnum != JiaqiEnum.none)
        {
            return true;
        }

        if (onePlanData.planEnum == PlanEnum.shujia && jiaqiEnum == JiaqiEnum.shujia)
        {
            return true;
        }

        if(onePlanData.planEnum == PlanEnum.hanjia && jiaqiEnum == JiaqiEnum.hanjia)
        {
            return true;
        }

        // Checks run in order and the first match wins; a plan matching none, such as shangke
        // during a holiday, is left out.
        if (onePlanData.planEnum == PlanEnum.three && worldData.dateData.term >= 5)
        {
            return true;
        }

        return false;
    }
}
