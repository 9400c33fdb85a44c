/*
 * Shop window of the in-game computer: opening it activates the window and refreshes the goods
 * list, and StartBuy passes a chosen good on to the buy panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 应用窗口：
/// </summary>
public class ComputerShopWindow : ComputerWindowActive
{
    public ComputerBuyActive computerBuyActive;
    public RectTransform content;
    public ComputerGoodActive[] computerGoodActives;

    private float interval;
    private float good_height;
    public override void Open()
    {
        base.Open();
        gameObject.SetActive(true);
        FreshShop();
    }

    private void Start()
    {
        // Slot height and spacing are measured from the first two slots, so computerGoodActives
        // needs at least two entries.
        good_height = computerGoodActives[0].GetComponent<RectTransform>().rect.height;
        interval= computerGoodActives[1].transform.localPosition.y- computerGoodActives[0].transform.localPosition.y;
    }

    public void FreshShop()
    {
        int count = 0;
        float cur_height = interval;
        List<GoodData> goodDatas = SourceManager.LoadGoods();
        foreach (var good in  goodDatas)
        {
            // Goods fill the slots in load order, so there must be no more goods than slots.
            computerGoodActives[count].Show(good);
            count++;
        }

    }

    public void StartBuy(GoodData goodData)
    {
        computerBuyActive.Show(goodData);
    }


}
