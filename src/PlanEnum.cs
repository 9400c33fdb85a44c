/// <summary>
/// Members count from 0, so an unset field holds normal.
/// </summary>
public enum PlanEnum
{
    normal,
    all,
    shangke,
    jiaqi,
    shujia,
    hanjia,
    three
}
