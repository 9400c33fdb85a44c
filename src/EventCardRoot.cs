/*
 * Drives the event-card flow of a round. Show resets the round state and draws from the force pool
 * first. It then walks the categories in datas, the four base ones plus the player's plan names,
 * and shows one event. Option clicks reach EventDone, which animates the card away and passes the
 * choice to EventManager.EventInfluence. NextEvent and NextEvent(id) are the public ways to
 * continue. Interviews take a separate path over the player's post list. Close ends the round: it
 * trims datas back, advances time, flips the calendar, opens the reflection panel in months 1 and
 * 7, and fades the background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class EventCardRoot : MonoBehaviour
{
    /// <summary>
    /// Set from playerInfo.abilityData.energy by both Show overloads.
    /// </summary>
    public int energy;

    public GameObject root;

    public GameObject root1;

    public GameObject root2;

    public GameObject background;

    public Transform card;

    public Text text;

    public Text text2;

    public PersonShowActive personShowActive;
    public Image head_image;
    public Text name_text;


    public EventCardOption[] eventCardOptions;

    public TimeRootActive timeRootActive;

    public PaperRoot paperRoot;

    public UpRootActive upRootActive;

    public EnergySliderActive energySliderActive;

    public CommunityRootActive communityRootActive;

    public GatherRootActive gatherRootActive;

    public CalendarRootActive calendarRootActive;

    public ComputerRootActive computerRootActive;

    public REventRootActive reventRootActive;

    // 下个随机
    public RandomRootActive randomRootActive;

    public SelectRootActive selectRootActive;

    List<EventData> curEventDatas;

    /// <summary>
    /// Event currently on the card; EventDoneCor hands it to EventManager together with the chosen
    /// option.
    /// </summary>
    EventData curEventData;

    /// <summary>
    /// Ids of events shown this round; every LoadEvent call receives it, and Show clears it at the
    /// start of a round.
    /// </summary>
    List<int> ids;

    /// <summary>
    /// Category keys tried in order. Show appends the plan names after the four fixed ones, and
    /// Close removes everything from index 4 on, so the list is back to four entries between
    /// rounds.
    /// </summary>
    List<string> datas = new List<string>
    {
        "class",
        "home",
        "outside",
        "community",

    };
    /// <summary>
    /// Position in datas of the next category to try; once it reaches datas.Count the round closes.
    /// </summary>
    int index;

    int eventCount;

    /// <summary>
    /// Rest position of the card, read once in Start; the show animation drops the card from y 600
    /// to here, and EventDoneCor pulls it away toward y -1000.
    /// </summary>
    float cardY;
    float cardX;
    /// <summary>
    /// Set once the force pool returns null, so later draws in the round skip it.
    /// </summary>
    bool isForceDone;

    private List<PostData> postDatas;

    private Image background_image;

    private void Start()
    {
        cardY = card.localPosition.y;
        cardX = card.localPosition.x;

    }
    public void Init()
    {
        background.SetActive(true);
    }

    public void ShowMianshiEvent()
    {
        // Same list object as the player's postDatas, so the RemoveAt and Clear below change the
        // player's data too.
        postDatas = MonoSingleton<GameManager>.Instance.worldData.playerInfo.postDatas;
        // 没有面试了！
        if (postDatas.Count==0)
        {
            randomRootActive.StartRandom();
            return;
        }

        // 展示第一个面试
        ShowEvent(PostData2EventData(postDatas[0]));
    }

    /// <summary>
    /// Call after the current interview card; postDatas must already have been set by
    /// ShowMianshiEvent. Each call drops the head and shows the next post, so three posts give two
    /// more cards before StartRandom.
    /// </summary>
    public void NextMianshiEvent()
    {
        // 移除第0个
        postDatas.RemoveAt(0);
        // 没有面试了！
        if (postDatas.Count == 0)
        {
            randomRootActive.StartRandom();
            return;
        }

        // 展示第一个面试
        ShowEvent(PostData2EventData(postDatas[0]));
    }

    /// <summary>
    /// Records the first posting as experience, then clears every remaining interview and goes on
    /// to the deck.
    /// </summary>
    public void MianshiDone()
    {
        // 添加经历 不存在存储
        ExperienceData experienceData = new ExperienceData();
        // postDatas must hold at least one entry here, or indexing [0] throws.
        experienceData.detail = postDatas[0].companyName+" 担任 "+ postDatas[0].postName;
        experienceData.weight = postDatas[0].weight;
        MonoSingleton<GameManager>.Instance.worldData.playerInfo.experienceDatas.Add(experienceData);
        postDatas.Clear();
        // 没有面试了！
        randomRootActive.StartRandom();
    }

    private EventData PostData2EventData(PostData postData)
    {
        EventData eventData = new EventData();
        // 面试技能
        eventData.post_ability = postData.ability;
        // int.Parse throws FormatException when pay is not a plain integer string.
        eventData.post_money = int.Parse(postData.pay);

        eventData.eventEnum = EventEnum.normal;
        eventData.main_text = postData.companyName +" 的面试开始了";
        // Two options with tag id 0, so EventCardOption shows them without a bracketed prefix;
        // every interview card uses the fixed id 2000.
        eventData.options = new string[2];
        eventData.option_ids = new int[2];
        eventData.options[0] = "去参加";
        eventData.options[1] = "不去参加";

        eventData.option_ids[0] = 0;
        eventData.option_ids[1] = 0;
        eventData.id = 2000;
        return eventData;
    }

    public void Show()
    {
        // Cleared right before it is tested, so each round tries the force pool first.
        isForceDone = false;
        eventCount = 5;
        root.SetActive(true);

        // Created on first use and then reused, so it holds only the ids from the current round.
        if(null==ids)
        {
            ids = new List<int>();
        }
        else
        {
            ids.Clear();
        }
        energy = MonoSingleton<GameManager>.Instance.worldData.playerInfo.abilityData.energy;
        upRootActive.Fresh();

        // 添加任务


        foreach (var oneplandata in MonoSingleton<GameManager>.Instance.worldData.playerInfo.planData.onePlanDatas)
        {
            // Plan names become extra categories after the four base ones; Close removes them
            // again.
            datas.Add(oneplandata.name);
        }


        //  加一个嘉奇的判断
        if (MathHelper.JiaqiJudge() == JiaqiEnum.none)
        {
            index = 0;
        }
        else
        {
            // Starting at 4 skips class, home, outside and community, leaving only plan categories
            // for this round.
            index = 4;
        }


        EventData eventData = null;

        if (!isForceDone)
        {
            // A forced event takes priority and ends this call; only a null result moves on to the
            // categories.
            eventData = SourceManager.LoadEvent(MonoSingleton<GameManager>.Instance.worldData, "force", ids);
            if(null==eventData)
            {
                isForceDone = true;
            }
            else
            {
                ids.Add(eventData.id);
                ShowEvent(eventData);
                return;
            }
        }

        // With no category left, which happens when index starts at 4 and there are no plans, the
        // round closes at once.
        if(index>=datas.Count)
        {
            // 关闭
            Close();
            return;
        }

        // Tries each category in order: an empty one is skipped, and a hit also advances index so
        // the next draw starts at the following category. Example: class empty and home hit leave
        // index at 2.
        while (true)
        {
            if (index >= datas.Count)
            {
                // 关闭
                Close();
                return;
            }

            eventData = SourceManager.LoadEvent(MonoSingleton<GameManager>.Instance.worldData, datas[index], ids);

            if (null == eventData)
            {
                // 下一种类型
                index++;
                continue;
            }
            else
            {
                index++;
                break;
            }
        }

        ids.Add(eventData.id);
        ShowEvent(eventData);
    }


    /// <summary>
    /// Shows the event LoadRelevanData returns for id, without touching index or ids.
    /// </summary>
    public void NextEvent(int id)
    {
        ShowEvent(SourceManager.LoadRelevanData(MonoSingleton<GameManager>.Instance.worldData, id));
    }

    /// <summary>
    /// Same draw as Show but without resetting the round state.
    /// </summary>
    public void NextEvent()
    {
        EventData eventData = null;

        if (!isForceDone)
        {
            eventData = SourceManager.LoadEvent(MonoSingleton<GameManager>.Instance.worldData, "force", ids);
            if (null == eventData)
            {
                isForceDone = true;
            }
            else
            {
                ids.Add(eventData.id);
                ShowEvent(eventData);
                return;
            }
        }

        if (index >= datas.Count)
        {
            // 关闭
            Close();
            return;
        }

        while (true)
        {
            if (index >= datas.Count)
            {
                // 关闭
                Close();
                return;
            }

            // Random.Range(1,101) yields 1 to 100, so this is a 50% roll; a failed roll leaves
            // eventData null, and that category is skipped like an empty one.
            if(Random.Range(1,101)>50)
            {
                eventData = SourceManager.LoadEvent(MonoSingleton<GameManager>.Instance.worldData, datas[index], ids);
            }
           
            

            if (null == eventData)
            {
                // 下一种类型
                index++;
                continue;
            }
            else
            {
                index++;
                break;
            }
        }
        ids.Add(eventData.id);
        ShowEvent(eventData);
    }

    /// <summary>
    /// 手动加载事件
    /// </summary>
    /// <param name="eventDatas"></param>
    public void Show(List<EventData> eventDatas)
    {
        root.SetActive(true);
        energy = MonoSingleton<GameManager>.Instance.worldData.playerInfo.abilityData.energy;

        curEventDatas = eventDatas;
        // Only element 0 is shown, so the list must be non-empty.
        ShowEvent(curEventDatas[0]);
        upRootActive.Fresh();
        energySliderActive.Fresh(energy);
    }

    private void ShowEvent(EventData eventData)
    {
        curEventData = eventData;

        // Stops any running card animation or CloseCor fade before the new card starts.
        StopAllCoroutines();
        background.SetActive(true);
        root.SetActive(true);

        // 控制面试 如果没有数据则跳过
		if(EventEnum.person==eventData.eventEnum&&null==eventData.personData)
		{
            // A person event without personData is skipped by drawing the next event instead.
            NextEvent();
            return;
		}

        StartCoroutine(ShowCor(eventData));
    }

    private IEnumerator ShowCor(EventData eventData)
    {


        // The card starts above the view at y 600 with zero width.
        card.localPosition = new Vector3(cardX, 600, 0);

        // 初始话显示框
        if (EventEnum.normal == eventData.eventEnum)
        {
            root2.SetActive(false);
            root1.SetActive(true);

            text.text = eventData.main_text;
        }

        if (EventEnum.person == eventData.eventEnum)
        {
            root1.SetActive(false);
            root2.SetActive(true);

            text2.text = eventData.main_text;
            personShowActive.Show(eventData.personData);
            name_text.text = eventData.personData.identity + "  "+ eventData.personData.name;
        }


        card.localScale = new Vector3(0, 1, 1);

        Vector3 sv = new Vector3(1, 1, 1);

        Vector3 posTar = new Vector3(cardX, cardY, 0);

        // Both eases move 30% per 0.02 s. Width goes 0.3, 0.51, 0.657, 0.76, 0.832, 0.882, 0.918,
        // so about seven steps, after which the pose is set exactly.
        while (card.localPosition.y > cardY + 5 || card.localScale.x < 0.9f)
        {
            card.localPosition = Vector3.Lerp(card.localPosition, posTar, 0.3f);
            card.localScale = Vector3.Lerp(card.localScale, sv, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }

        // 兜底
        card.localPosition = posTar;
        card.localScale = sv;



        // Options are filled only once the card is in place.
        InitOption(eventData);
	}



	/// <summary>
	/// 初始化选项
	/// </summary>
	/// <param name="eventData"></param>
	private void InitOption(EventData eventData)
    {

        int count = 0;

        // 事件选项
        foreach (var option in eventData.options)
        {
            // options and option_ids are read by the same position, and eventCardOptions needs at
            // least as many buttons as there are options.
            eventCardOptions[count].gameObject.SetActive(true);
            eventCardOptions[count].Show(option, eventData.option_ids[count]);
            count++;
        }
    }

    /// <summary>
    /// Reads the month before and after ChangeTime so the calendar can flip between the two. In
    /// months 1 and 7 it opens the reflection panel, adds the newest chufen entry when isHaveChufen
    /// is set, and adds the kaoyan part when term is 7 and isKaoYan is set.
    /// </summary>
    public void Close()
    {


        // 见面后两个等于见面前
        datas.RemoveRange(4, datas.Count - 4);

        root.SetActive(false);
        text.text = string.Empty;
        foreach (var option in eventCardOptions)
        {
            option.Close();
        }

        // Stops the card coroutines before CloseCor starts below, so only the fade keeps running.
        StopAllCoroutines();

        // 下面处理 结算和发现事件
        int before = MonoSingleton<GameManager>.Instance.worldData.dateData.mouth;
        timeRootActive.ChangeTime();

        // 处理反思相关
        int mouth = MonoSingleton<GameManager>.Instance.worldData.dateData.mouth;
        calendarRootActive.Flip(before, mouth);
        if (mouth == 1|| mouth ==7)
        {
            // 当时处于反思
            reventRootActive.Show();

            if(MonoSingleton<GameManager>.Instance.playerInfo.isHaveChufen)
            {
                List<string> s = MonoSingleton<GameManager>.Instance.playerInfo.chufen;
                reventRootActive.ShowChuFen(s[s.Count-1]);
            }

          
            // 7月不一定有考研
            if(MonoSingleton<GameManager>.Instance.worldData.dateData.term==7&& MonoSingleton<GameManager>.Instance.playerInfo.isKaoYan)
            {
                reventRootActive.ShowKaoyan();
            }

        }

        MonoSingleton<ChatManager>.Instance.ThrowChat();

        StartCoroutine(CloseCor());
    }

    /// <summary>
    /// Immediate teardown with no time step and no fade; EndingRootActive.Ensure and ExitRoot.Leave
    /// use it.
    /// </summary>
    public void CloseIm()
    {
        StopAllCoroutines();
        upRootActive.CloseIm();
        background.SetActive(false);
        root.SetActive(false);
    }

    public IEnumerator CloseCor()
    {
        // After 0.3 s, eases the colour 20% toward transparent black each 0.02 s until alpha is at
        // most 0.1; from alpha 1 that takes 11 steps.
        yield return new WaitForSeconds(0.3f);

        if (null == background_image)
        {
            background_image = background.GetComponent<Image>();
        }

        var temp = background_image.color;

        Color color = new Color(0, 0, 0, 0);

        while (background_image.color.a > 0.1f)
        {
            background_image.color = Color.Lerp(background_image.color, color, 0.2f);
            yield return new WaitForSeconds(0.02f);
        }
        background.SetActive(false);
        // The original colour is restored after hiding, so the background is opaque again the next
        // time it is shown.
        background_image.color = temp;
    }

    

    /// <summary>
    /// 事件完成处理
    /// </summary>
    /// <param name="index"></param>
    public void EventDone(int index)
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        // Cancels a show animation that is still running, so a fast click goes straight to the
        // exit animation.
        StopAllCoroutines();
        StartCoroutine(EventDoneCor(index));
        
    }

    IEnumerator EventDoneCor(int index)
    {
        foreach (var option in eventCardOptions)
        {
            option.Close();
        }

        // 放大
        Vector3 tar = new Vector3(1.2f, 1.2f, 1.2f);
        // Grows toward 1.2 until the width passes 1.1, then shrinks the width toward 0 while
        // sliding toward y -1000, stopping below 0.05.
        while (card.localScale.x < 1.1)
        {
            card.localScale = Vector3.Lerp(card.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }

        tar = new Vector3(cardX, -1000, 0);

        Vector3 tar_s = new Vector3(0, 1, 1);

        while (card.localScale.x > 0.05f)
        {
            card.localScale = Vector3.Lerp(card.localScale, tar_s, 0.4f);
            card.localPosition = Vector3.Lerp(card.localPosition, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }

        // The width is set to 0 before EventInfluence receives this root, curEventData and the
        // option index.
        card.localScale = tar_s;

        // 数值影响 + 结算
        EventManager.EventInfluence(this, curEventData, index);
    }
}
