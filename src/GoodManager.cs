/*
 * Uses up one unit of the player's item with the given gid, removes the item once its count
 * reaches zero, and returns whether any item matched.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoodManager : MonoSingleton<GoodManager>
{
    public bool UseGood(int gid)
    {
        bool isDelete = false;
        bool found = false;
        PlayerGoodData playerGoodData = null;
        PlayerInfo player = GameManager.Instance.playerInfo;
        // Only the first matching entry is decremented, because the loop breaks on it.
        foreach (PlayerGoodData goodData in player.playerGoodDatas)
        {
            if (goodData.goodData.gid == gid)
            {
                playerGoodData = goodData;
                goodData.count--;//该道具使用一次
                found = true;
                if(goodData.count <= 0)//道具用完后移除
                    isDelete = true;
                break;
            }
        }

        // For gid 0 the lazing panel also appears, but only if the item was held.
        if (gid == 0 && found)//拖延症
        {
            GoodsGetRootActive.Instance.ShowLazyingGood();//成功偷懒
        }
        // Removal waits until after the loop, because changing the list inside foreach breaks the
        // enumerator.
        if (isDelete)
        {
            player.playerGoodDatas.Remove(playerGoodData);
        }
        return found;
    }

}
