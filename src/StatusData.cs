using UnityEngine;

[System.Serializable]
public class StatusData
{
    public int happy; //幸福值
    public int perssure; //压力值
    public int looks; //颜值
    public int inspiration; //灵感值

    /// <summary>
    /// Takes pressure first, then happiness, unlike the field order.
    /// </summary>
    public StatusData(int perssure, int happy, int looks, int inspiration)
    {
        this.happy = happy;
        this.perssure = perssure;
        this.looks = looks;
        this.inspiration = inspiration;
    }
}
