/*
 * Main plan panel: lists the player's chosen plans in PlanOneActive rows, opens
 * PlanChangeRootActive to add one, and keeps a pool of time that rows draw from and give back. The
 * pool, sum_time, changes only through GiveTime and the two BackTime overloads, and each change
 * restarts a tween that moves timeSlider toward the new value. Show and Fresh fill rows the same
 * way from worldData; Show also writes the term and month header and activates the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlanRootActive : MonoBehaviour
{
    public GameObject root;
    public GameObject mask;

    public PlanOneActive[] planOneActives;

    public Button addButton;

    public PlanChangeRootActive planChangeRootActive;

    public ToPlanScene toPlanScene;

    public Slider timeSlider;
    public Text time_text;

    /// <summary>
    /// Free time left to hand out, 100 at Start, taken 10 at a time by GiveTime and returned by
    /// BackTime.
    /// </summary>
    private int sum_time;

    void Start()
    {
        sum_time = 100;
    }

    public void Show(WorldData worldData)
    {
        time_text.text = "第" + worldData.dateData.term.ToString() + "学期  " + worldData.dateData.mouth.ToString() + "月";
        FreshTimeSlider();

        foreach (var t in planOneActives)
        {
            t.gameObject.SetActive(false);
        }

        int cur = 0;
        // Rows are filled in list order, one per plan.
        foreach(var t in worldData.playerInfo.planData.onePlanDatas)
        {
            planOneActives[cur].gameObject.SetActive(true);
            planOneActives[cur].Show(t);
            ++cur;
        }

        // The add button hides when the plan count is one less than the number of rows; with 6
        // rows it hides at 5 plans.
        if (cur == planOneActives.Length-1)
        {
            addButton.gameObject.SetActive(false);
        }

        root.SetActive(true);
    }

    /// <summary>
    /// Same overshoot pop-in as the plan picker: up to 1.1, then back to 1.
    /// </summary>
    IEnumerator ShowCor()
    {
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

    public void Fresh(WorldData worldData)
    {
        foreach (var t in planOneActives)
        {
            t.gameObject.SetActive(false);
        }

        int cur = 0;

        foreach (var t in worldData.playerInfo.planData.onePlanDatas)
        {
            planOneActives[cur].gameObject.SetActive(true);
            planOneActives[cur].Show(t);
            ++cur;
        }

        if (cur == planOneActives.Length - 1)
        {
            addButton.gameObject.SetActive(false);
        }
    }

    public void OnClick(int index, OnePlanData onePlanData)
    {

    }

    public void Close()
    {
        // Closes through toPlanScene before hiding the root.
        toPlanScene.Close();
        root.SetActive(false);
    }

    IEnumerator CloseCor()
    {
        while (root.transform.localScale.x > 0.3f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, Vector3.zero, 0.5f);

            yield return new WaitForSeconds(0.02f);
        }

        root.transform.localScale = Vector3.zero;
        root.SetActive(false);
    }


    public void AddPlan()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");

        planChangeRootActive.Show(MonoSingleton<GameManager>.Instance.worldData);
    }

    public bool GiveTime()
    {
        
        // Hands out exactly 10 or nothing: with 5 left it returns false and the pool is unchanged.
        if (sum_time >= 10)
        {
            sum_time -= 10;
            FreshTimeSlider();
            return true;
        }

        return false;
    }

    public void BackTime()
    {
        sum_time += 10;
        FreshTimeSlider();
    }

    /// <summary>
    /// Returns a whole plan's time at once, as DeletPlan does.
    /// </summary>
    public void BackTime(int value)
    {
        sum_time += value;
        FreshTimeSlider();
    }

    public void FreshTimeSlider()
    {
        // StopAllCoroutines also stops any running ShowCor or CloseCor on this object.
        StopAllCoroutines();
        StartCoroutine(FreshTimeSliderCor());

    }

    /// <summary>
    /// Halves the gap each step and stops once within 1, with no final snap: going from 100 to 90
    /// the slider reads 95, 92.5, 91.25, 90.625 and stays there.
    /// </summary>
    IEnumerator FreshTimeSliderCor()
    {
        while(Mathf.Abs(sum_time- timeSlider.value) > 1)
        {
            timeSlider.value = Mathf.Lerp(timeSlider.value, sum_time, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }
    }

    /// <summary>
    /// Times are zeroed before the list is cleared because plan objects may be shared with the base
    /// plan list. The pool goes back to 100 and the add button shows again.
    /// </summary>
    public void ClearPlans()
    {
        PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;

        foreach (var t in playerInfo.planData.onePlanDatas)
        {
            t.time = 0;
        }
        sum_time = 100;
        playerInfo.planData.onePlanDatas.Clear();
        // The stored count is reset along with the list.
        playerInfo.planData.count = 0;
        // The list is empty again, so the add button a full list hid comes back, as in DeletPlan.
        addButton.gameObject.SetActive(true);
        Fresh(MonoSingleton<GameManager>.Instance.worldData);
    }
}
