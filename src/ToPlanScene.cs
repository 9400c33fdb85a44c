/*
 * Plan card on the scene that flies to the centre and enlarges to open the plan panel, then
 * returns. Show reparents it to the scene's top layer, shows the mask and animates it in, opening
 * the plan panel at the end. Close reverses that back to its rest spot. isShow blocks a second
 * Show until Close has finished.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ToPlanScene : MonoBehaviour
{
	public PlanRootActive planRootActive;

	public SceneRootActive sceneRootActive;

	private bool isShow;

	public Image image;

	private Vector3 pos;

	private void Start()
	{
		// Rest position under the original parent, which CloseCor returns to.
		pos = transform.localPosition;
	}

	public void OnClick()
	{
		// A click opens the panel directly, without the fly-in.
		planRootActive.gameObject.SetActive(true);
		planRootActive.Show(MonoSingleton<GameManager>.Instance.worldData);
	}

	public void Show()
	{
		if (!isShow)
		{
			StopAllCoroutines();
			StartCoroutine(ShowCor());
		}
	}

	private IEnumerator ShowCor()
	{
		isShow = true;
		image.gameObject.SetActive(false);
		sceneRootActive.mask.SetActive(true);
		// SetParent keeps the world position by default, so the card starts from where it was and
		// eases toward the new parent's origin.
		transform.SetParent(sceneRootActive.top.transform);
		Vector3 star = new Vector3(7.5f, 7.5f, 7.5f);
		while (Vector3.Distance(transform.localPosition, Vector3.zero) > 1f && Vector3.Distance(transform.localScale, star) > 1f)
		{
			transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 0.4f);
			transform.localScale = Vector3.Lerp(transform.localScale, star, 0.3f);
			yield return new WaitForSeconds(0.02f);
		}
		// Both are snapped here, since the loop may end on either one.
		transform.localPosition = Vector3.zero;
		transform.localScale = star;
		planRootActive.Show(MonoSingleton<GameManager>.Instance.worldData);
	}

	public void Close()
	{
		StartCoroutine(CloseCor());
	}

	private IEnumerator CloseCor()
	{
		sceneRootActive.mask.SetActive(false);
		// Back under the scene root, the card eases from its current world spot to the stored rest
		// position and scale 1.
		transform.SetParent(sceneRootActive.root.transform);
		image.gameObject.SetActive(true);
		Vector3 tar = new Vector3(1f, 1f, 1f);
		while (Vector3.Distance(transform.localPosition, pos) > 1f && Vector3.Distance(transform.localScale, tar) > 1f)
		{
			transform.localPosition = Vector3.Lerp(transform.localPosition, pos, 0.5f);
			transform.localScale = Vector3.Lerp(transform.localScale, tar, 0.5f);
			yield return new WaitForSeconds(0.02f);
		}
		transform.localScale = new Vector3(1f, 1f, 1f);
		transform.localPosition = pos;
		isShow = false;
	}
}
