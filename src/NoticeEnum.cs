/// <summary>
/// Members count from 0, so an unset field holds success.
/// </summary>
public enum NoticeEnum
{
    success,
    fail,
    hanjia,
    shujia,
    ability,
    love
}
