/*
 * Adds goods to the current player's inventory, queues a pop-up notice for each change and plays
 * those notices one at a time. AddGoods merges into an existing entry with the same gid or appends
 * a new one; the GoodData overload also applies GoodHandle's stat effects. Update checks the queue
 * every frame. While no notice is playing, it starts ShowMessageCor on the head entry, which
 * slides the panel in, holds it, slides it back and only then removes the entry. The queue list is
 * created in Start, so goods can be queued only after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoodsGetRootActive : MonoSingleton<GoodsGetRootActive>
{
	public Text messageGoodCount;

	public Text messageGoodName;

	public Text messageUse;

	public Image messageGoodImage;

	public GameObject messageRoot;

	public Transform tarmessagepos;

	/// <summary>
	/// First-in, first-out list of pending notices; index 0 is the one on screen while isShowing is
	/// true.
	/// </summary>
	private List<GetGoodsMessageData> getGoodsMessageDatas;

	/// <summary>
	/// Cached player, re-read from GameManager whenever that reference changes, so a new or loaded
	/// game is picked up.
	/// </summary>
	private PlayerInfo playerInfo;

	private Vector3 message_start_pos;

	/// <summary>
	/// Keeps Update from starting a second coroutine while a notice is still animating.
	/// </summary>
	private bool isShowing;

	private void Start()
	{
		message_start_pos = messageRoot.transform.localPosition;
		getGoodsMessageDatas = new List<GetGoodsMessageData>(3);
	}

	private void Update()
	{
		if (!isShowing && getGoodsMessageDatas.Count > 0)
		{
			ShowMessage();
		}
	}

	private void ShowMessage()
	{
		StartCoroutine(ShowMessageCor());
	}

	private IEnumerator ShowMessageCor()
	{
		isShowing = true;
		// isGet picks the layout: a received item shows its name and "+count", and a used item
		// shows only the use line.
		if (getGoodsMessageDatas[0].isGet)
		{
			messageGoodName.text = getGoodsMessageDatas[0].name;
			messageGoodCount.text = "+" + getGoodsMessageDatas[0].count;
			messageUse.text = string.Empty;
		}
		else
		{
			messageGoodName.text = string.Empty;
			messageGoodCount.text = string.Empty;
			messageUse.text = "已使用 " + getGoodsMessageDatas[0].name;
		}
		messageGoodImage.sprite = SourceManager.LoadGoodSprite(getGoodsMessageDatas[0].image_id);
		// Eases 30% of the remaining gap every 0.02 s and stops once x is within 1 unit; only x is
		// tested. A gap of 100 shrinks to 70, 49, 34.3 and so on, taking about 13 steps.
		while (Mathf.Abs(tarmessagepos.localPosition.x - messageRoot.transform.localPosition.x) > 1f)
		{
			messageRoot.transform.localPosition = Vector3.Lerp(messageRoot.transform.localPosition, tarmessagepos.localPosition, 0.3f);
			yield return new WaitForSeconds(0.02f);
		}
		yield return new WaitForSeconds(0.5f);
		while (Mathf.Abs(message_start_pos.x - messageRoot.transform.localPosition.x) > 1f)
		{
			messageRoot.transform.localPosition = Vector3.Lerp(messageRoot.transform.localPosition, message_start_pos, 0.3f);
			yield return new WaitForSeconds(0.02f);
		}
		// Snaps back so the next notice starts from the exact rest spot. The head entry is removed
		// only after the slide-out, so it stays in place while shown.
		messageRoot.transform.localPosition = message_start_pos;
		getGoodsMessageDatas.RemoveAt(0);
		isShowing = false;
	}

	public void AddGoods(int gid, int num)
	{
		if (playerInfo != MonoSingleton<GameManager>.Instance.playerInfo)
		{
			playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
		}
		// Linear scan by gid; the first match gets num added and the loop stops.
		bool found = false;
		PlayerGoodData playerGoodData = null;
		foreach (PlayerGoodData ownedGood in playerInfo.playerGoodDatas)
		{
			if (ownedGood.goodData.gid == gid)
			{
				playerGoodData = ownedGood;
				ownedGood.count += num;
				found = true;
				break;
			}
		}
		if (!found)
		{
			// With no entry yet, the good's data is loaded by gid and a new entry appended.
			playerGoodData = new PlayerGoodData(num, SourceManager.LoadGood(gid));
			playerGoodData.count = num;
			playerInfo.playerGoodDatas.Add(playerGoodData);
		}
		// The notice shows the amount just added, not the new total.
		ShowGetMessage(new GetGoodsMessageData(playerGoodData.goodData.name, playerGoodData.goodData.image_id, num));
	}

	public void AddGoods(GoodData goodData, int num)
	{
		if (playerInfo != MonoSingleton<GameManager>.Instance.playerInfo)
		{
			playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
		}
		bool found = false;
		PlayerGoodData playerGoodData = null;
		foreach (PlayerGoodData ownedGood in playerInfo.playerGoodDatas)
		{
			if (ownedGood.goodData.gid == goodData.gid)
			{
				playerGoodData = ownedGood;
				ownedGood.count += num;
				found = true;
				break;
			}
		}
		if (!found)
		{
			playerGoodData = new PlayerGoodData(num, goodData);
			playerInfo.playerGoodDatas.Add(playerGoodData);
		}
		// Effects are applied once per call whatever num is, and only by this overload; the gid
		// overload skips them.
		GoodHandle(goodData.gid);
		ShowGetMessage(new GetGoodsMessageData(playerGoodData.goodData.name, playerGoodData.goodData.image_id, num));
	}

	public void ShowTorbeliaGood()
	{
		GetGoodsMessageData getGoodsMessageData = new GetGoodsMessageData("Torbelia的感谢", "thank", 0);
		getGoodsMessageData.isGet = false;
	}

	/// <summary>
	/// Queues a "used" notice for item 0 (拖延症). GoodManager.UseGood(0) calls it when one is used.
	/// </summary>
	public void ShowLazyingGood()
	{
		GoodData goodData = SourceManager.LoadGood(0);
		GetGoodsMessageData getGoodsMessageData = new GetGoodsMessageData(goodData.name, goodData.image_id, 1);
		getGoodsMessageData.isGet = false;
		ShowGetMessage(getGoodsMessageData);
	}

	/// <summary>
	/// Applies the effect tied to gids 1 to 7; any other gid does nothing. Capped stats stop at
	/// 100: completion 95 gets +10 and is then set to 100. Ids 3 and 5 rerun the ability level
	/// refresh after raising practice time.
	/// </summary>
	private void GoodHandle(int gid)
	{
		if (gid == 1)
		{
			playerInfo.abilityData.completion += 10;
			MonoSingleton<NoticeRootActive>.Instance.ShowAbility("完成度 提升");
			if (playerInfo.abilityData.completion > 100)
			{
				playerInfo.abilityData.completion = 100;
			}
			MonoSingleton<UpRootActive>.Instance.FreshCompletion();
		}
		if (gid == 2)
		{
			playerInfo.statusData.inspiration += 10;
			MonoSingleton<NoticeRootActive>.Instance.ShowAbility("灵感 提升");
			if (playerInfo.statusData.inspiration > 100)
			{
				playerInfo.statusData.inspiration = 100;
			}
		}
		if (gid == 3)
		{
			playerInfo.abilityData.draw_time += 50;
			MonoSingleton<NoticeRootActive>.Instance.ShowAbility("绘画 提升");
			MathHelper.AbilityLevelFresh(MonoSingleton<GameManager>.Instance.worldData);
		}
		if (gid == 4)
		{
			playerInfo.statusData.happy += 10;
			MonoSingleton<NoticeRootActive>.Instance.ShowAbility("心情 提升");
		}
		if (gid == 5)
		{
			playerInfo.abilityData.code_time += 20;
			MonoSingleton<NoticeRootActive>.Instance.ShowAbility("编程 提升");
			MathHelper.AbilityLevelFresh(MonoSingleton<GameManager>.Instance.worldData);
		}
		if (gid == 6)
		{
			playerInfo.abilityData.GEE_time += 30;
			MonoSingleton<NoticeRootActive>.Instance.ShowAbility("考研能力 提升");
		}
		if (gid == 7)
		{
			// Id 7 raises inspiration and happiness by 10 each and lowers pressure by 5, clamping
			// each into 0 to 100.
			playerInfo.statusData.inspiration += 10;
			if (playerInfo.statusData.inspiration > 100)
			{
				playerInfo.statusData.inspiration = 100;
			}
			playerInfo.statusData.happy += 10;
			if (playerInfo.statusData.happy > 100)
			{
				playerInfo.statusData.happy = 100;
			}
			playerInfo.statusData.perssure -= 5;
			if (playerInfo.statusData.perssure < 0)
			{
				playerInfo.statusData.perssure = 0;
			}
			MonoSingleton<NoticeRootActive>.Instance.ShowAbility("综合状态 提升");
		}
	}

	private void ShowGetMessage(GetGoodsMessageData getGoodsMessageData)
	{
		getGoodsMessageDatas.Add(getGoodsMessageData);
	}
}
