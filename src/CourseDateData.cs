using UnityEngine;

/// <summary>
/// Both arrays are null until assigned.
/// </summary>
public class CourseDateData 
{
    /// <summary>
    /// 周日为0的天数
    /// </summary>
    public int[] week_day;
    /// <summary>
    /// 上课的时间
    /// </summary>
    public int[] number;
}
