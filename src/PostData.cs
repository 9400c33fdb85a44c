using UnityEngine;

/// <summary>
/// Not marked Serializable, so Unity's serializer skips PostData items inside PlayerInfo.postDatas.
/// </summary>
public class PostData
{
    public int id;
    public string companyName;
    public string postName;
    public string ability;
    public string pay;
    public string ability_detail;
    public int weight;
    public float ability_weight;
}
