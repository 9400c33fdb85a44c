/*
 * Serializable list of planned activities with a total count and the day count of the plan that is
 * running.
 */
using System.Collections.Generic;

[System.Serializable]
public class PlanData 
{
    public int count;             //计划总数
    public int planTime;          //当前正在执行的计划的天数
    public List<OnePlanData> onePlanDatas;

    /// <summary>
    /// Starts with zero plans and an empty list.
    /// </summary>
    public PlanData()
    {
        this.count = 0;
        this.onePlanDatas = new List<OnePlanData>();
    }

}
