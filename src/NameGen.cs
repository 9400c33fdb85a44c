/*
 * Builds three-character names from one surname-pool character and two characters from the boy or
 * girl pool, drawn independently so a character can repeat. UnityEngine.Random's int Range
 * excludes its upper bound, which keeps each index inside its string. Any sex other than boy or
 * girl gives an empty string.
 */
using UnityEngine;

public static class NameGen
{
    //百家姓
    static string surname = "陈李许张葛朱王郭蒋沈韩杨马唐吕江刘夏侯东方";

    //女孩常用名
    static string name_girl = "小丽馨欣顺玉颖露华丹晓迪柳";

    //男孩常用名
    static string name_boy = "鼎志浩洪涛波露华于军迪鑫星瑞";

    /// <summary>
    /// 随机生成一个三个字的名字
    /// </summary>
    public static string GenName( SexEnum sex )
    {
        if (sex == SexEnum.boy)
        {
            return surname[Random.Range(0, surname.Length )].ToString()
                 + name_boy[Random.Range(0, name_boy.Length)] 
                 + name_boy[Random.Range(0, name_boy.Length)];
        }
        else if (sex == SexEnum.girl)
        {
            return surname[Random.Range(0, surname.Length)].ToString()
                 + name_girl[Random.Range(0, name_girl.Length)]
                 + name_girl[Random.Range(0, name_girl.Length)];
        }
        return string.Empty;
    }
}
