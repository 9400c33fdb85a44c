/// <summary>
/// Describes one plan: its name, its category enum, the rates at which it shifts happiness,
/// pressure, looks and inspiration, the time it runs at and its efficiency.
/// </summary>
[System.Serializable]
public class OnePlanData
{
    public string name;                     //计划名称
    public PlanEnum planEnum;
    public float happy_riot;                //幸福值变化幅度
    public float persure_riot;              //压力值变化幅度
    public float looks_riot;                //颜值变化比例
    public float inspiration_riot;          //灵感值变化比例
    public int time;                        //执行的时刻
    public float efficiency;                //这个计划的执行效率         

    /// <summary>
    /// Pressure comes before happiness in the parameters, unlike the fields; time starts at 0, and
    /// efficiency stays 0 until it is assigned.
    /// </summary>
    public OnePlanData(PlanEnum planEnum,string name,
        float persure_riot, float happy_riot, float looks_riot, float inspiration_riot)
    {
        this.planEnum = planEnum;
        this.name = name;
        this.happy_riot = happy_riot;
        this.persure_riot = persure_riot;
        this.looks_riot = looks_riot;
        this.inspiration_riot = inspiration_riot;
        this.time = 0;
    }
}
