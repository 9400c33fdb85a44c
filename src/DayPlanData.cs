/*
 * Holds one day's eight plan slots, all null until filled.
 */
using UnityEngine;
public class DayPlanData
{
    public OnePlanData[] onePlanDatas;

    public DayPlanData()
    {
        onePlanDatas = new OnePlanData[8];
    }
}
