/*
 * Club badge on the top bar. Null hides the icon and clears the label. Otherwise the label joins
 * the club name and role, coloured for two senior roles, the icon is loaded by club name, and the
 * badge pops from 1.5 scale down to 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UpCommunityActive : MonoBehaviour
{
	public Text text;

	public Image image;

	public void Show(CommunityData communityData)
	{
		if (communityData == null)
		{
			image.gameObject.SetActive(false);
			text.text = string.Empty;
			return;
		}
		// Only these three roles set the label; any other role leaves the previous text in place.
		if (communityData.playerIdentify == "部长")
		{
			text.text = communityData.communityName + " <color=#FFAF00>" + communityData.playerIdentify + "</color>";
		}
		if (communityData.playerIdentify == "主席")
		{
			text.text = communityData.communityName + " <color=#FF4300>" + communityData.playerIdentify + "</color>";
		}
		if (communityData.playerIdentify == "部员")
		{
			text.text = communityData.communityName + " " + communityData.playerIdentify;
		}
		image.sprite = SourceManager.LoadCommunity(communityData.communityName);
		image.gameObject.SetActive(true);
		StartCoroutine(ShowCor());
	}

	private IEnumerator ShowCor()
	{
		transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		Vector3 tar = new Vector3(1f, 1f, 1f);
		while (transform.localScale.x > 1.05f)
		{
			transform.localScale = Vector3.Lerp(transform.localScale, tar, 0.4f);
			yield return new WaitForSeconds(0.02f);
		}
		transform.localScale = tar;
	}
}
