/*
 * Shop tile for one good. Show fills the name, both prices and the sprite, and keeps the GoodData.
 * Buy hands that good to the shop window to start buying. Hide deactivates the tile.
 */
using UnityEngine;
using UnityEngine.UI;
public class ComputerGoodActive : MonoBehaviour
{
    public Image good_image;
    public Text good_name;
    public Text good_price;
    public Text good_adprice;
    public ComputerShopWindow computerShopWindow;
    /// <summary>
    /// Null until Show; Buy passes whichever good was last shown.
    /// </summary>
    GoodData curGoodData;
    public void Show(GoodData goodData)
    {
        curGoodData = goodData;
        good_name.text = goodData.name;
        good_price.text = goodData.price.ToString();
        good_adprice.text = goodData.adprice.ToString();
        good_image.sprite = SourceManager.LoadGoodSprite(goodData.image_id);
    }
    public void Buy()
    {
        computerShopWindow.StartBuy(curGoodData);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
