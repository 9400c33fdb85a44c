/// <summary>
/// Members count from 0, so an unset field holds none.
/// </summary>
public enum JiaqiEnum
{
    none,
    hanjia,
    shujia,
    jiakuai
}
