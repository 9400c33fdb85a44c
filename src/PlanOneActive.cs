/*
 * One row in the plan panel: shows a chosen plan's name and time, moves time in steps of 10
 * between the row and PlanRootActive's shared pool, and deletes the plan with a fade. AddTime adds
 * only when the pool can give 10, JianTime gives 10 back, and DeletPlan returns the plan's whole
 * time before removing it from the player's list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlanOneActive : MonoBehaviour
{
    public Text nameText;

    public int index;

    public PlanRootActive planRootActive;

    
    private OnePlanData curOnePlanData;

    public Material material;

    public Image mask;

    public Text time_text;

    private void Start()
    {
        // Each row gets its own copy of the material, so changing "a" fades only this row's mask.
        mask.material = new Material(material);
        material = mask.material;
    }

    public void Show(OnePlanData onePlanData)
    {
        nameText.text = onePlanData.name;
        curOnePlanData = onePlanData;

        time_text.text = curOnePlanData.time.ToString();
    }

    public void OnClick()
    {
        planRootActive.OnClick(index, curOnePlanData);
    }

    public void DeletPlan()
    {
        planRootActive.BackTime(curOnePlanData.time);
        StartCoroutine(DeletePlanCor());
    }

    /// <summary>
    /// Raises "a" by 0.1 every 0.02 s until it passes 1.1, about a dozen steps, and only then
    /// removes the plan and hides the row.
    /// </summary>
    IEnumerator DeletePlanCor()
    {
        mask.gameObject.SetActive(true);
        float time = 0;
        material.SetFloat("a", time);
        while (time < 1.1f)
        {
            material.SetFloat("a", time);
            time += 0.1f;
            yield return new WaitForSeconds(0.02f);
        }

        List<OnePlanData> onePlanDatas = MonoSingleton<GameManager>.Instance.worldData.playerInfo.planData.onePlanDatas;

        onePlanDatas.Remove(curOnePlanData);

        // A row has just been freed, so the add button is shown again.
        planRootActive.addButton.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
        mask.gameObject.SetActive(false);
        material.SetFloat("a",0f);
    }

    public void AddTime()
    {
        if(planRootActive.GiveTime())
        {
            curOnePlanData.time += 10;
            time_text.text = curOnePlanData.time.ToString();
        }
    }

    public void JianTime()
    {
        // Stops at 0, so time never goes negative and no more goes back to the pool than was
        // taken.
        if (curOnePlanData.time <= 0)
        {
            return;
        }

        curOnePlanData.time -= 10;
        time_text.text = curOnePlanData.time.ToString();
        planRootActive.BackTime();
    }
}
