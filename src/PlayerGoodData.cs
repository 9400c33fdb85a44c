/// <summary>
/// Pairs an item's fixed GoodData description with how many of it are held.
/// </summary>
[System.Serializable]
public class PlayerGoodData
{
    public int count;//物品数量
    public GoodData goodData;//物品固有信息
    
    public PlayerGoodData(int count,GoodData goodData)
    {
        this.count = count;
        this.goodData = goodData;
    }
}
