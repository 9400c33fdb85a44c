/*
 * Drives the time panel and the calendar between weeks. FreshInfluence applies a week of study and
 * plans to the player's abilities and refreshes the top bar. ChangeTime moves the month forward;
 * at term boundaries it calls TermAdd, which grades the finished term, resets per-term counters
 * and brings up the plan card. Every month change except the game-ending one saves the game data.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeRootActive : MonoBehaviour
{
	public Text dateText;

	/// <summary>
	/// Seconds waited by TimeGoCor; ChangeSpeed sets it to 1, 2 or 3.
	/// </summary>
	private int event_time = 1;

	public GameObject root;

	public EventCardRoot eventCardRoot;

	public SceneCalendarActive sceneCalendarActive;

	public UpRootActive upRootActive;

	public RandomRootActive randomRootActive;

	public ComputerSendjianliRootActive computerSendjianliRootActive;

	public PlanRootActive planRootActive;

	public ToPlanScene toPlanScene;

	public Text chat_message_text;

	public void Show()
	{
		// The chat hint is shown only while ChatManager reports a pending chat.
		if (MonoSingleton<ChatManager>.Instance.have_chat)
		{
			chat_message_text.gameObject.SetActive(true);
		}
		else
		{
			chat_message_text.gameObject.SetActive(false);
		}
		root.SetActive(true);
	}

	private IEnumerator ShowCor()
	{
		if (MonoSingleton<ChatManager>.Instance.have_chat)
		{
			chat_message_text.gameObject.SetActive(true);
		}
		else
		{
			chat_message_text.gameObject.SetActive(false);
		}
		root.SetActive(true);
		// Pops in by growing from zero toward an overshoot of 1.1 until x reaches 1. It then
		// settles toward 1 and snaps once x is at most 1.03.
		root.transform.localScale = Vector3.zero;
		Vector3 tar = new Vector3(1.1f, 1.1f, 1.1f);
		while (root.transform.localScale.x < 1f)
		{
			root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.4f);
			yield return new WaitForSeconds(0.02f);
		}
		root.transform.localScale = tar;
		tar = new Vector3(1f, 1f, 1f);
		while (root.transform.localScale.x > 1.03f)
		{
			root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.5f);
			yield return new WaitForSeconds(0.02f);
		}
		root.transform.localScale = tar;
	}

	public void Close()
	{
		StopAllCoroutines();
		sceneCalendarActive.Close();
		root.SetActive(false);
	}

	public void TimeGo()
	{
		root.SetActive(true);
	}

	private IEnumerator TimeGoCor()
	{
		yield return new WaitForSeconds(event_time);
	}

	public void ChangeSpeed(int speed)
	{
		// Only speeds 1 to 3 change the wait; any other value keeps the previous one.
		if (speed == 1)
		{
			event_time = 1;
		}
		if (speed == 2)
		{
			event_time = 2;
		}
		if (speed == 3)
		{
			event_time = 3;
		}
	}

	public void NextWeek()
	{
		MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
		MonoSingleton<RuningRootActive>.Instance.StartRuning();
		Close();
	}

	public void FreshInfluence(float efficiency)
	{
		PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.worldData.playerInfo;
		// EventManager works from shared static fields, which are filled here before anything else
		// in this method runs.
		EventManager.playerInfo = playerInfo;
		EventManager.worldData = MonoSingleton<GameManager>.Instance.worldData;
		EventManager.eventCardRoot = eventCardRoot;
		// Lecture knowledge and completion grow only outside a break; 20 current credits add 80 to
		// knowage_all.
		if (MathHelper.JiaqiJudge() == JiaqiEnum.none)
		{
			playerInfo.abilityData.knowage_all += playerInfo.cur_credit * 4;
			MathHelper.CompletionCalc(MonoSingleton<GameManager>.Instance.worldData, efficiency);
		}
		foreach (OnePlanData onePlanData in playerInfo.planData.onePlanDatas)
		{
			// The plan named 专业学习 feeds completion; every other plan feeds an ability.
			if (onePlanData.name == "专业学习")
			{
				MathHelper.CompletionCalc(MonoSingleton<GameManager>.Instance.worldData, onePlanData);
			}
			else
			{
				MathHelper.AbilityCalc(MonoSingleton<GameManager>.Instance.worldData, onePlanData);
			}
		}
		// Levels are recomputed after all plans, so the bar reflects the whole week.
		MathHelper.AbilityLevelFresh(MonoSingleton<GameManager>.Instance.worldData);
		eventCardRoot.upRootActive.sliderActive.Fresh(playerInfo.abilityData.completion);
		eventCardRoot.upRootActive.Fresh();
	}

	public void ChangeTime()
	{
		DateData dateData = MonoSingleton<GameManager>.Instance.worldData.dateData;
		// Class and club activity strings are cleared at every month change.
		MonoSingleton<GameManager>.Instance.playerInfo.class_huodong = string.Empty;
		MonoSingleton<GameManager>.Instance.playerInfo.shetuan_huodong = string.Empty;
		// Month 12 goes to 1 and month 6 goes to 7, each closing a term. Month 1 goes to 3 and
		// month 7 to 9 as school restarts, and any other month adds one. TermAdd runs before the
		// term increment, so it receives the term just finished.
		if (dateData.mouth == 12)
		{
			TermAdd(dateData.term, JiaqiEnum.hanjia);
			dateData.term++;
			dateData.mouth = 1;
			sceneCalendarActive.FreshMouth(dateData.mouth);
			SourceManager.SavesaveData(MonoSingleton<GameManager>.Instance.saveData);
		}
		else if (dateData.mouth == 1)
		{
			dateData.mouth = 3;
			MonoSingleton<NoticeRootActive>.Instance.Show("开 学");
			sceneCalendarActive.FreshMouth(dateData.mouth);
			SourceManager.SavesaveData(MonoSingleton<GameManager>.Instance.saveData);
		}
		else if (dateData.mouth == 6)
		{
			TermAdd(dateData.term, JiaqiEnum.shujia);
			dateData.term++;
			dateData.mouth = 7;
			sceneCalendarActive.FreshMouth(dateData.mouth);
			// From term 7 on, the player leaves any club, and the top bar drops the club badge and
			// re-checks the activity button.
			if (dateData.term >= 7 && MonoSingleton<GameManager>.Instance.playerInfo.communityData != null)
			{
				MonoSingleton<GameManager>.Instance.playerInfo.communityData = null;
				upRootActive.FreshCommunity(null);
				upRootActive.FreshHuodong();
			}
			// Closing term 8 makes term 9, so graduation status is computed and the ending starts
			// without a save.
			if (dateData.term >= 9)
			{
				MonoSingleton<GameManager>.Instance.playerInfo.biye_status = MathHelper.BiyeStatu(MonoSingleton<GameManager>.Instance.worldData);
				MonoSingleton<GameManager>.Instance.GameEnding();
			}
			else
			{
				SourceManager.SavesaveData(MonoSingleton<GameManager>.Instance.saveData);
			}
		}
		else if (dateData.mouth == 7)
		{
			dateData.mouth = 9;
			// The advisor's notice is added only when September opens term 5.
			if (dateData.term == 5)
			{
				MonoSingleton<GameManager>.Instance.worldData.messageDatas.Add(new MessageData("导员", "大家以及可以准备毕业设计了，一定要按时完成毕业设计", "9月"));
			}
			MonoSingleton<NoticeRootActive>.Instance.Show("开 学");
			sceneCalendarActive.FreshMouth(dateData.mouth);
			SourceManager.SavesaveData(MonoSingleton<GameManager>.Instance.saveData);
		}
		else
		{
			dateData.mouth++;
			sceneCalendarActive.FreshMouth(dateData.mouth);
			SourceManager.SavesaveData(MonoSingleton<GameManager>.Instance.saveData);
		}
	}

	/// <summary>
	/// Closes out a finished, 1-based term, storing its grade record in slot term - 1, so term 1
	/// goes into slot 0. It computes the grade, passed credits and term GPA, runs ProbaseCalc with
	/// that GPA, then computes the overall GPA. Credits then move to next_credit, and knowledge,
	/// completion and regular grade restart at 0, 0 and 100.
	/// </summary>
	private void TermAdd(int term, JiaqiEnum jiaqiEnum)
	{
		computerSendjianliRootActive.ClearPostDatas();
		WorldData worldData = MonoSingleton<GameManager>.Instance.worldData;
		TermGradeData termGradeData = new TermGradeData();
		termGradeData.credit = worldData.playerInfo.cur_credit;
		MonoSingleton<GameManager>.Instance.worldData.playerInfo.gradeData.termGradeDatas[term - 1] = termGradeData;
		termGradeData.grade = MathHelper.GradeCalc(worldData);
		MathHelper.PassCredit(worldData, termGradeData.grade, term);
		float gpa = MathHelper.TermGPACalc(worldData, term);
		MathHelper.ProbaseCalc(worldData, gpa);
		MathHelper.GPACalc(worldData);
		PlayerInfo playerInfo = MonoSingleton<GameManager>.Instance.worldData.playerInfo;
		playerInfo.cur_credit = playerInfo.next_credit;
		playerInfo.abilityData.knowage_all = 0f;
		playerInfo.abilityData.knowage = 0f;
		playerInfo.abilityData.completion = 0;
		playerInfo.abilityData.regular_grade = 100;
		upRootActive.Fresh();
		upRootActive.sliderActive.Fresh(playerInfo.abilityData.completion);
		planRootActive.ClearPlans();
		// With plans cleared, the plan card is flown up for new ones; the break notice then
		// matches the holiday passed in.
		toPlanScene.Show();
		if (jiaqiEnum == JiaqiEnum.hanjia)
		{
			MonoSingleton<NoticeRootActive>.Instance.ShowHanjia();
		}
		else if (jiaqiEnum == JiaqiEnum.shujia)
		{
			MonoSingleton<NoticeRootActive>.Instance.ShowShujia();
		}
	}
}
