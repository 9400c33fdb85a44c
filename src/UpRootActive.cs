/*
 * Singleton top bar showing the player's status numbers, money, completion bar, club badge, buffs,
 * portrait, name, year and identity. Init refreshes every part at once, while the narrower Fresh
 * methods update single parts. OnClick toggles between the collapsed bar and an expanded one whose
 * height comes from cankaoRect. root1 is visible only when the bar is fully open.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UpRootActive : MonoSingleton<UpRootActive>
{
	private bool isOpen;

	public RectTransform cankaoRect;

	public RectTransform upImageRect;

	public GameObject root1;

	public GameObject root2;

	public UpStatusActive happy;

	public UpStatusActive looks;

	public UpStatusActive inspiration;

	public UpStatusActive perssure;

	public UpStatusActive money;

	public SliderActive sliderActive;

	public UpCommunityActive upCommunityActive;

	public UpBuffRootActive upBuffRootActive;

	public PersonShowActive personShowActive;

	public ClassmateRootActive classmateRootActive;

	public ChatPersonRootActive chatPersonRootActive;

	public Text person_name;

	public Text person_age;

	public Text identy;

	public Image green_point;

	public GameObject add_huodong;

	/// <summary>
	/// Collapsed height, read in Start before any opening so DisOpenCor can return to it.
	/// </summary>
	private float upImageY;

	private void Start()
	{
		isOpen = false;
		upImageY = upImageRect.sizeDelta.y;
	}

	public void Init()
	{
		FreshCharacter();
		Fresh();
		FreshHuodong();
		FreshCompletion();
		FreshCommunity(MonoSingleton<GameManager>.Instance.worldData.playerInfo.communityData);
	}

	public void FreshChatPoint(bool isShow)
	{
		if (isShow)
		{
			green_point.gameObject.SetActive(true);
		}
		else
		{
			green_point.gameObject.SetActive(false);
		}
	}

	public void Fresh()
	{
		StatusData statusData = MonoSingleton<GameManager>.Instance.worldData.playerInfo.statusData;
		happy.Fresh(statusData.happy);
		looks.Fresh(statusData.looks);
		inspiration.Fresh(statusData.inspiration);
		perssure.Fresh(statusData.perssure);
		money.Fresh(MonoSingleton<GameManager>.Instance.worldData.playerInfo.money);
		FreshCharacter();
		upBuffRootActive.Fresh(MonoSingleton<GameManager>.Instance.worldData.playerInfo.buffDatas);
	}

	public void FreshHuodong()
	{
		PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
		// The add-activity button shows for the 班长 identity or for any club role other than 部员.
		// Having no club and no class post hides it.
		if (playerInfo.identity == "班长" || (playerInfo.communityData != null && playerInfo.communityData.playerIdentify != "部员"))
		{
			add_huodong.SetActive(true);
		}
		else
		{
			add_huodong.SetActive(false);
		}
	}

	public void FreshCharacter()
	{
		PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.playerInfo;
		personShowActive.Show(playerInfo.sex, playerInfo.hair_id, playerInfo.cloth_id, playerInfo.pant_id, ismask: true);
		person_name.text = playerInfo.name;
		DateData dateData = MonoSingleton<GameManager>.Instance.worldData.dateData;
		// Terms map to year labels in pairs: 1 to 2, 3 to 4, 5 to 6 and 7 to 8. A term above 8
		// leaves the label unchanged.
		if (dateData.term <= 2)
		{
			person_age.text = "大一";
		}
		if (dateData.term <= 4 && dateData.term > 2)
		{
			person_age.text = "大二";
		}
		if (dateData.term <= 6 && dateData.term > 4)
		{
			person_age.text = "大三";
		}
		if (dateData.term <= 8 && dateData.term > 6)
		{
			person_age.text = "大四";
		}
		identy.text = playerInfo.identity;
	}

	public void FreshCompletion()
	{
		print(MonoSingleton<GameManager>.Instance.playerInfo.abilityData.completion);
		sliderActive.Fresh(MonoSingleton<GameManager>.Instance.playerInfo.abilityData.completion);
	}

	public void CloseIm()
	{
		// Halts the count animations of the four status numbers; money keeps its coroutine.
		happy.CloseIm();
		perssure.CloseIm();
		inspiration.CloseIm();
		looks.CloseIm();
	}

	public void FreshCommunity(CommunityData communityData)
	{
		upCommunityActive.Show(communityData);
	}

	public void OnClick()
	{
		// Each click opens or folds the bar's detail row.
		isOpen = !isOpen;
		// Stopping first lets a click during an animation reverse it from the current height.
		StopAllCoroutines();
		if (isOpen)
		{
			StartCoroutine(OpenCor());
		}
		else
		{
			StartCoroutine(DisOpenCor());
		}
	}

	private IEnumerator OpenCor()
	{
		Vector2 tar = new Vector2(upImageRect.sizeDelta.x, cankaoRect.sizeDelta.y);
		// Opening stops while up to 50 units short, then root1 is revealed and the height snapped,
		// so the contents appear only at full size.
		while (Vector2.Distance(tar, upImageRect.sizeDelta) > 50f)
		{
			upImageRect.sizeDelta = Vector2.Lerp(upImageRect.sizeDelta, tar, 0.4f);
			yield return new WaitForSeconds(0.02f);
		}
		root1.SetActive(true);
		upImageRect.sizeDelta = tar;
	}

	private IEnumerator DisOpenCor()
	{
		// The contents hide before shrinking, so they never show in a half-height bar.
		root1.SetActive(false);
		Vector2 tar = new Vector2(upImageRect.sizeDelta.x, upImageY);
		while (Vector2.Distance(tar, upImageRect.sizeDelta) > 1f)
		{
			upImageRect.sizeDelta = Vector2.Lerp(upImageRect.sizeDelta, tar, 0.4f);
			yield return new WaitForSeconds(0.02f);
		}
		upImageRect.sizeDelta = tar;
	}

	public void ShowClassmate()
	{
		classmateRootActive.Show();
	}

	public void ShowPersons()
	{
		MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
		chatPersonRootActive.Show();
	}
}
