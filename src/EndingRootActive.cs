/*
 * Builds the scrolling ending report. Show fills the person, grade, power and experience blocks
 * from top to bottom and then places the points line. Each block goes below the previous one,
 * separated by a gap equal to the ensure button's height, and content_rect is then sized to the
 * total. Ensure ends the game scene and closes the event card and the top bar immediately.
 */
using UnityEngine;
using UnityEngine.UI;
public class EndingRootActive : MonoSingleton<EndingRootActive>
{

	public EndingExpericeActive endingExpericeActive;

	public EndingPersonActive endingPersonActive;

	public EndingPowerActive endingPowerActive;


	public EndingGradeActive endingGradeActive;

	public RectTransform points;

	public RectTransform  content_rect;

	public GameObject ensure;

	public GameObject root;

	public EventCardRoot eventCardRoot;
	public UpRootActive upRootActive;
	public Text points_text;
	public GameSceneRootActive gameSceneRootActive;


	public void Show(EndingData endingData)
	{
		float ensure_height = ensure.GetComponent<RectTransform>().rect.height;

		//  人物
		float first_y = endingPersonActive.transform.localPosition.y;
		float h = endingPersonActive.Show(endingData);

		h += ensure_height;
		// Example: person height 300 and gap 80 put grade at first_y - 380; a grade height of 100
		// then puts power at first_y - 560.
		endingGradeActive.transform.localPosition = new Vector3(0, first_y - h, 0);
		h += endingGradeActive.Show(endingData);

		h += ensure_height;
		endingPowerActive.transform.localPosition = new Vector3(0, first_y - h, 0);
		h += endingPowerActive.Show(endingData);

		h += ensure_height;
		endingExpericeActive.transform.localPosition = new Vector3(0, first_y - h, 0);
		h += endingExpericeActive.Show(endingData);

		h += ensure_height;
		points.localPosition = new Vector3(0, first_y - h, 0);
		points_text.text = "得分：" + endingData.points.ToString();

		h += ensure_height;

		content_rect.sizeDelta = new Vector2(content_rect.sizeDelta.x,h);



		root.SetActive(true);
		ensure.SetActive(true);


	}

	public void Ensure()
	{
		gameSceneRootActive.End();
		eventCardRoot.CloseIm();
		upRootActive.CloseIm();
		root.SetActive(false);
		ensure.SetActive(false);
	}

}
