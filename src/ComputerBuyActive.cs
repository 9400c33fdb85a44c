/*
 * Purchase dialog for one good. Show fills the description and both prices and opens the first
 * page (root1). Buy pays price; BuyByAds pays adprice after either using good 0 or watching an ad.
 * Every path ends on the result page (root2) with a success or failure text. A success deducts
 * money, refreshes the money display and adds one of the good. Close and PayforDone hide both
 * pages and the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
public class ComputerBuyActive : MonoBehaviour
{
    public Text text;
    public Text root2_text;
    public Text button_text_1;
    public Text button_text_2;
    public GoodsGetRootActive goodsGetRootActive;
    public GameObject root1;
    public GameObject root2;
    /// <summary>
    /// Set by Show and read by every buy path, so Show must come first.
    /// </summary>
    GoodData curGoodData;
    public void Show(GoodData goodData)
    {
        curGoodData = goodData;
        // Rich-text tags colour the name red and shrink the detail line.
        text.text = "您正在购买<color=red>"+ goodData.name + "</color>\n<size=10>" + goodData.detial + "</size>";
        button_text_1.text = goodData.price.ToString();
        button_text_2.text = goodData.adprice.ToString();
        root1.SetActive(true);
        gameObject.SetActive(true);
    }
    public void Buy()
    {
        
        PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
        // Money equal to the price is enough: 30 money buys a 30-price good and leaves 0.
        if(playerInfo.money >= curGoodData.price)
        {
            playerInfo.money -= curGoodData.price;
            MonoSingleton<UpRootActive>.Instance.money.Fresh(playerInfo.money);
            goodsGetRootActive.AddGoods(curGoodData, 1);
            root2_text.text = "支付成功";
            root2.SetActive(true);
            root1.SetActive(false);
        }
        else
        {
            root2_text.text = "支付失败";
            root2.SetActive(true);
            root1.SetActive(false);
        }
    }

    public void BuyByAds()
    {

        PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
        // Checked up front, so no good is used and no ad is shown when money cannot cover adprice.
        if (playerInfo.money <curGoodData.adprice)
        {
            root2_text.text = "支付失败";
            root2.SetActive(true);
            root1.SetActive(false);
            return;
        }
        // If good 0 can be used, it stands in for the ad and the purchase completes at once.
        // Otherwise the purchase completes only in the ad callback.
        if (MonoSingleton<GoodManager>.Instance.UseGood(0))
        {
            BuyByAdsCallback();
        }
        else
        {
            MonoSingleton<TGManager>.Instance.ShowAds("YOUR_CUT_PRICE_SCENE_ID", () =>
            {
                BuyByAdsCallback();
            });
            
        }
        
    }
    public void BuyByAdsCallback()
    {
        // Money is checked again here because this method also runs from the ad callback.
        PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
        if (playerInfo.money >= curGoodData.adprice)
        {
            playerInfo.money -= curGoodData.adprice;
            MonoSingleton<UpRootActive>.Instance.money.Fresh(playerInfo.money);
            goodsGetRootActive.AddGoods(curGoodData, 1);
            root2_text.text = "支付成功";
            root2.SetActive(true);
            root1.SetActive(false);
        }
        else
        {
            root2_text.text = "支付失败";
            root2.SetActive(true);
            root1.SetActive(false);
        }
    }
    public void PayforDone()
    {
        root2.SetActive(false);
        root1.SetActive(false);
        gameObject.SetActive(false);
    }
    public void Close()
    {
        root2.SetActive(false);
        root1.SetActive(false);
        gameObject.SetActive(false);
    }
}
