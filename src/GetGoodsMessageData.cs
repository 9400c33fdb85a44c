/// <summary>
/// Describes a change in an item's amount; the constructor fills in the name, image id and count
/// and always marks the change as a gain.
/// </summary>
public class GetGoodsMessageData
{
    public bool isGet;//true表示获得，false表示少了
    public string name;//物品名
    public string image_id;//图片资源id
    public int count;//物品数量

    public GetGoodsMessageData(string name,string image_id,int count)
    {
        this.name = name;
        this.image_id = image_id;
        this.count = count;
        this.isGet = true;
    }
}
