/*
 * Plays the monthly loop through scene lines and direct calls, covering plan time, the turn with
 * the runner, deck order, term-end grading and saving, holiday notices and interviews, card
 * conditions, the calendar, grade maths and event effects. Most facts start with NewGame and then
 * write WorldData and PlayerInfo fields directly to reach a month or state without playing up to
 * it. Judge reaches the private SourceManager.Judge through reflection. Before testing max and
 * noevent, the conditions fact seeds SourceManager's private static event_ids and ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using UnityEngine;
using Xunit;

/// <summary>The main loop: monthly plan, the turn with the runner, event cards, month and term end, holiday interviews.</summary>
public class LoopTests : Game
{
    /// <summary>
    /// One full turn: open the calendar, advance a week, let the runner play for 15 s, then confirm
    /// its end. The event deck is then open, as the second fact checks.
    /// </summary>
    static readonly string[] Turn = { "SceneCalendarActive.OnClick", "TimeRootActive.NextWeek", "wait 15", "RuningRootActive.EnsureEnd" };

    /// <summary>
    /// Counts only the active option buttons, so OptionsShown - 1 is the index of the last option
    /// shown.
    /// </summary>
    static int OptionsShown { get { return Get<EventCardRoot>().eventCardOptions.Count(o => o.gameObject.activeSelf); } }

    [Fact]
    public void PlanOffersEverySkillPlanAndSharesTheTimePool()
    {
        NewGame();
        Do("ToPlanScene.OnClick", "PlanRootActive.AddPlan");
        PlanChangeRootActive picker = Get<PlanChangeRootActive>();
        string[] offered = picker.planSingleActives.Where(p => p.gameObject.activeSelf).Select(p => p.nameText.text).ToArray();
        // OnClick indexes below follow this order: 4 is 编程 and 0 is 专业学习.
        Assert.Equal(new[] { "专业学习", "英语学习", "游戏", "绘画", "编程", "音乐", "做视频" }, offered);

        Do("PlanChangeRootActive.OnClick 4", "PlanChangeRootActive.Add", "PlanRootActive.AddPlan", "PlanChangeRootActive.OnClick 0", "PlanChangeRootActive.Add");
        // Seven steps of 10 put 70 on 编程, leaving 30 of the 100 pool for the second plan.
        Do(Enumerable.Repeat("PlanRootActive.planOneActives[0].AddTime", 7).ToArray());
        Do(Enumerable.Repeat("PlanRootActive.planOneActives[1].AddTime", 5).ToArray());
        Do("PlanRootActive.planOneActives[1].JianTime");
        List<OnePlanData> plans = Player.planData.onePlanDatas;
        Assert.Equal(new[] { "编程", "专业学习" }, plans.Select(p => p.name));
        // The pool holds 100: the fourth 10 for 专业学习 was refused, and one 10 went back.
        Assert.Equal(70, plans[0].time);
        Assert.Equal(20, plans[1].time);
        Assert.Equal("20", Get<PlanRootActive>().planOneActives[1].time_text.text);
    }

    [Fact]
    public void TurnRunsTheRunnerThenStudiesAndDealsTheDeck()
    {
        NewGame();
        Do("ToPlanScene.OnClick", "PlanRootActive.AddPlan", "PlanChangeRootActive.OnClick 4", "PlanChangeRootActive.Add");
        Do("PlanRootActive.planOneActives[0].AddTime", "PlanRootActive.planOneActives[0].AddTime", "PlanRootActive.Close");
        Do("SceneCalendarActive.OnClick", "TimeRootActive.NextWeek", "wait 15");
        // With 20 time on 编程, the runner reports a score of 100 after the 15 s wait.
        Assert.Equal("score:100", Get<RuningRootActive>().score_text.text);
        Do("RuningRootActive.EnsureEnd");
        AbilityData ability = Player.abilityData;
        Assert.Equal(80f, ability.knowage_all);
        Assert.False(float.IsNaN(ability.knowage));
        Assert.InRange(ability.completion, 0, 100);
        // The slider text is completion followed by '%', so it must change with completion.
        Assert.Equal(ability.completion + "%", Get<SliderActive>().text.text);
        Assert.True(ability.code_time > 0);
        Assert.True(Get<EventCardRoot>().root.activeSelf);
        Assert.True(OptionsShown > 0);
    }

    [Fact]
    public void DeckDealsTheForcedCardsThenTheCategoriesAndClosesTheMonth()
    {
        NewGame();
        Do(Turn);
        EventCardRoot deck = Get<EventCardRoot>();
        List<string> cards = new List<string>();
        // Stops when the month leaves 9 or after 20 cards, so a deck that never closes fails at
        // the month check instead of looping forever.
        for (int i = 0; i < 20 && World.dateData.mouth == 9; i++)
        {
            // A card's text sits in `text` while root1 is active and in `text2` otherwise.
            cards.Add(deck.root1.activeSelf ? deck.text.text : deck.text2.text);
            // The last option never opens a side panel (club picker, flyer).
            Do("EventCardRoot.EventDone " + (OptionsShown - 1));
        }
        Assert.Equal(10, World.dateData.mouth);
        Assert.Equal("10月", Get<SceneCalendarActive>().text.text);
        // The forced cards of September come first.
        Assert.Equal(new[] { "班会上要选班长，你要参加竞选吗？", "社团招新开始了，要去看看吗？" }, cards.Take(2).OrderBy(c => c, StringComparer.Ordinal));
        Assert.False(deck.root.activeSelf);
    }

    [Fact]
    public void TermEndGradesResetsAndOpensTheNextPlan()
    {
        NewGame();
        Player.planData.onePlanDatas.Add(PlanBaseData.onePlanDatas[0]);
        PlanRootActive plan = Get<PlanRootActive>();
        // The add button is hidden first, so the later check proves that the term end turns it
        // back on.
        plan.addButton.gameObject.SetActive(false);
        World.dateData.mouth = 12;
        Player.abilityData.barrage_score = 90;
        Player.abilityData.completion = 55;
        Player.next_credit = 30;
        int probase = Player.abilityData.probase;
        // With the month at 12, closing the deck runs the term end checked below.
        Do("EventCardRoot.Close");

        TermGradeData term = Player.gradeData.termGradeDatas[0];
        Assert.Equal(93, term.grade);
        Assert.Equal(20, term.credit_ok);
        // The third argument is the decimal precision: both values are compared rounded to 3
        // places.
        Assert.Equal(3.72f, term.GPA, 3);
        Assert.Equal(3.72f, Player.gradeData.GPA, 3);
        // probase rises by 20 but is capped at 100.
        Assert.Equal(Math.Min(probase + 20, 100), Player.abilityData.probase);
        // next_credit, set to 30 above, becomes the current credit of the new term.
        Assert.Equal(30, Player.cur_credit);
        Assert.Equal(0, Player.abilityData.completion);
        Assert.Empty(Player.planData.onePlanDatas);
        Assert.True(plan.root.activeSelf);
        Assert.True(plan.addButton.gameObject.activeSelf);
        Assert.Equal((2, 1), (World.dateData.term, World.dateData.mouth));
        // Loading the save from disk shows that the term end wrote the new term.
        Assert.Equal(2, SourceManager.LoadSaveData().worldData.dateData.term);

        // The 8th term's end closes the game.
        World.dateData.term = 8;
        World.dateData.mouth = 6;
        // From term 8, month 6, the same close ends the game and records exactly one ending.
        Do("EventCardRoot.Close");
        Assert.False(Get<GameManager>().isGameing);
        Assert.Equal("结业", Player.biye_status);
        Assert.Single(SourceManager.LoadEndingDatas());
    }

    [Fact]
    public void TermCloseShowsItsHolidayNotice()
    {
        NewGame();
        NoticeRootActive notice = Get<NoticeRootActive>();
        World.dateData.mouth = 12;
        // ChangeTime from month 12 shows the winter notice; from month 6 (line below) it shows the
        // summer one.
        Do("TimeRootActive.ChangeTime");
        Assert.Equal("寒 假 ！", notice.text.text);
        World.dateData.mouth = 6;
        Do("TimeRootActive.ChangeTime");
        Assert.Equal("暑 假 ！", notice.text.text);
    }

    [Fact]
    public void HolidayInterviewOfferPaysAndTheDeckGoesOn()
    {
        NewGame();
        World.dateData.mouth = 7;
        World.dateData.term = 3;
        // speech is set to 100 before the turn; the outcome below follows from the options chosen.
        Player.speech = 100;
        Player.postDatas.Add(new PostData { id = 4, companyName = "蓝海游戏", postName = "游戏测试", pay = "6000", ability = "", weight = 30 });
        Player.postDatas.Add(new PostData { id = 7, companyName = "远航贸易", postName = "行政专员", pay = "5000", ability = "", weight = 20 });
        EventCardRoot deck = Get<EventCardRoot>();
        // The summer turn deals one interview card per held post, in list order.
        Do(Turn);
        Assert.Equal("蓝海游戏 的面试开始了", deck.text.text);
        // Option 1 on the first interview leaves no offer from it: only the second post's pay and
        // experience appear in the checks below.
        Do("EventCardRoot.EventDone 1");
        Assert.Equal("远航贸易 的面试开始了", deck.text.text);
        Do("EventCardRoot.EventDone 0");
        Assert.Equal("面试通过，拿到了offer！", deck.text.text);
        Do("EventCardRoot.EventDone 0");

        // Money starts at 2000, and the accepted post's pay of 5000 is added.
        Assert.Equal(2000 + 5000, Player.money);
        Assert.Equal("远航贸易 担任 行政专员", Player.experienceDatas.Single().detail);
        // Both posts leave the list, the declined one as well as the accepted one.
        Assert.Empty(Player.postDatas);
        // The summer deck has drawn what it holds and closed the month.
        Assert.Equal(9, World.dateData.mouth);
    }

    static bool Judge(string attributes)
    {
        XmlDocument doc = new XmlDocument();
        // Wraps the attributes in a minimal card with id 900 and one option. Inside an XML
        // attribute value '<' has to be written as &lt;, which is why the conditions below use it.
        doc.LoadXml("<event id=\"900\" enum=\"0\" " + attributes + "><main>m</main><option id=\"0\">o</option></event>");
        MethodInfo judge = typeof(SourceManager).GetMethod("Judge", BindingFlags.NonPublic | BindingFlags.Static);
        // Judge is static, so Invoke gets a null target; "class" is passed as the section.
        return (bool)judge.Invoke(null, new object[] { World, doc.DocumentElement, "class" });
    }

    [Fact]
    public void EventConditionsAdmitOrRejectACard()
    {
        NewGame();
        World.dateData.term = 3;
        World.dateData.mouth = 10;
        // Points SourceManager's private event_ids at the world's list so that the 900s added
        // below are seen by the max condition.
        typeof(SourceManager).GetField("event_ids", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, World.event_ids);
        typeof(SourceManager).GetField("ids", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new List<int> { 50 });
        // Card 900 is logged twice: max="3" admits it and max="2" rejects it, so a card passes
        // only while its count is below max.
        World.event_ids.AddRange(new[] { 900, 900 });
        Player.willpower = 60;
        Player.abilityData.probase = 70;
        Player.abilityData.game_time = 300;
        Player.abilityData.completion = 40;
        Player.abilityData.code_level = 2;
        Player.class_huodong = "KTV";
        Player.communityData = new CommunityData("极客社") { playerIdentify = "部员" };

        Assert.True(Judge("dateTime=\"2,9,4,11\""));
        Assert.False(Judge("dateTime=\"3,9,4,11\""));
        // sureTime lists term,month pairs split by ';'. "3,10" is the current date, so the first
        // list admits the card and "3,9" alone rejects it.
        Assert.True(Judge("sureTime=\"1,9;3,10\""));
        Assert.False(Judge("sureTime=\"3,9\""));
        Assert.True(Judge("max=\"3\""));
        Assert.False(Judge("max=\"2\""));
        // Bounds are inclusive: willpower 60 passes ">:60", and on the line below completion 40
        // passes "<:40" and game_time 300 passes ">:300".
        Assert.True(Judge("property=\"意志力:>:60;专业基础:&lt;:80\""));
        Assert.False(Judge("property=\"意志力:&lt;:59\""));
        Assert.True(Judge("ability=\"游戏:>:300;完成度:&lt;:40\""));
        Assert.False(Judge("ability=\"编程:>:1\""));
        // code_level 2 passes ">:2" but not ">:3"; several name:op:value clauses are joined with
        // ';'.
        Assert.True(Judge("ability_level=\"编程:>:2;英语:&lt;:0\""));
        Assert.False(Judge("ability_level=\"编程:>:3\""));
        // A leading '!' negates a club, and "all" matches any club the player is in.
        Assert.True(Judge("community=\"!学生会\"") && Judge("community=\"all\"") && Judge("community=\"极客社\""));
        Assert.False(Judge("community=\"音乐社\""));
        Assert.True(Judge("c_identity=\"部员\"") && Judge("c_identity=\"!部长\""));
        Assert.False(Judge("c_identity=\"!部员\""));
        Assert.True(Judge("identity=\"学生\"") && Judge("identity=\"!班长\""));
        Assert.False(Judge("identity=\"班长\""));
        // In month 10 only jiaqi 0 is admitted. In month 7, 1 and 3 pass; in month 1, 1 passes but
        // 0 and 3 do not.
        Assert.True(Judge("jiaqi=\"0\""));
        Assert.False(Judge("jiaqi=\"1\"") || Judge("jiaqi=\"2\"") || Judge("jiaqi=\"3\""));
        Assert.True(Judge("noevent=\"3,4\""));
        // noevent is rejected when any listed id is in the seeded `ids`, and 50 is in it.
        Assert.False(Judge("noevent=\"4,50\""));
        Assert.True(Judge("class_huodong=\"all\"") && Judge("class_huodong=\"KTV\""));
        // shetuan_huodong "all" fails while the player's club activity is still unset after
        // NewGame; it passes once a value is set on the next line.
        Assert.False(Judge("class_huodong=\"聚餐\"") || Judge("shetuan_huodong=\"all\""));
        Player.shetuan_huodong = "CTF训练";
        Assert.True(Judge("shetuan_huodong=\"all\"") && Judge("shetuan_huodong=\"CTF训练\""));
        // The first failing condition rejects the card.
        Assert.False(Judge("sureTime=\"3,10\" jiaqi=\"3\""));

        World.dateData.mouth = 7;
        Assert.True(Judge("jiaqi=\"1\"") && Judge("jiaqi=\"3\""));
        World.dateData.mouth = 1;
        Assert.True(Judge("jiaqi=\"1\""));
        Assert.False(Judge("jiaqi=\"3\"") || Judge("jiaqi=\"0\""));
    }

    [Fact]
    public void CalendarJumpsOverTheHolidaysWithTermsAtDecemberAndJune()
    {
        NewGame();
        // next_credit is set so that the term ends passed over in the loop have credits to grade.
        Player.next_credit = 20;
        TimeRootActive time = Get<TimeRootActive>();
        List<string> seen = new List<string>();
        for (int i = 0; i < 10; i++)
        {
            seen.Add(World.dateData.term + "," + World.dateData.mouth + ":" + MathHelper.JiaqiJudge());
            time.ChangeTime();
        }
        // Months 2 and 8 never appear: the step after 12 lands on term 2, month 1, and the step
        // after 6 lands on term 3, month 7. JiaqiJudge reports hanjia for month 1 and shujia for
        // month 7.
        Assert.Equal(new[] { "1,9:none", "1,10:none", "1,11:none", "1,12:none", "2,1:hanjia", "2,3:none", "2,4:none", "2,5:none", "2,6:none", "3,7:shujia" }, seen);
        Assert.Equal((3, 9), (World.dateData.term, World.dateData.mouth));
        // Two term ends have passed (months 12 and 6), so grade slots 0 and 1 are filled and slot
        // 2 is still null.
        Assert.NotNull(Player.gradeData.termGradeDatas[1]);
        Assert.Null(Player.gradeData.termGradeDatas[2]);
    }

    [Fact]
    public void GradeCreditsAndGpaFollowTheExamScore()
    {
        NewGame();
        Player.abilityData.barrage_score = 80;
        // barrage_score 80 gives a grade of 86; below, 100 with a regular grade of 95 gives 100.
        Assert.Equal(86, MathHelper.GradeCalc(World));
        Player.abilityData.barrage_score = 100;
        Player.abilityData.regular_grade = 95;
        Assert.Equal(100, MathHelper.GradeCalc(World));

        TermGradeData first = Player.gradeData.termGradeDatas[0] = new TermGradeData { credit = 25, grade = 85 };
        // PassCredit(world, grade, term) splits term 1's 25 credits into passed and failed; at 85
        // all pass.
        MathHelper.PassCredit(World, 85, 1);
        Assert.Equal((25, 0), (first.credit_ok, first.credit_not));
        Assert.Equal(3.4f, MathHelper.TermGPACalc(World, 1), 3);
        for (int i = 0; i < 5; i++)
        {
            // At 67 the failed part varies between calls but stays between 0 and 4, and passed
            // plus failed is always 25.
            MathHelper.PassCredit(World, 67, 1);
            Assert.InRange(first.credit_not, 0, 4);
            Assert.Equal(25 - first.credit_not, first.credit_ok);
        }
        // At 40 from 19 to 22 of the 25 credits fail, and a single 学业警告 penalty is recorded.
        MathHelper.PassCredit(World, 40, 1);
        Assert.InRange(first.credit_not, 19, 22);
        Assert.Equal(25 - first.credit_not, first.credit_ok);
        Assert.Equal("学业警告", Player.chufen.Single());
        Assert.True(Player.isHaveChufen);

        Player.gradeData.termGradeDatas[1] = new TermGradeData { credit = 20, GPA = 3.0f, grade = 75, credit_ok = 20 };
        first.credit_ok = 25;
        // The result matches a credit-weighted mean: (3.4 × 25 + 3.0 × 20) / 45 = 145 / 45 ≈
        // 3.222, rounded to 3.22.
        Assert.Equal(3.22f, MathHelper.GPACalc(World), 3);
        Assert.Equal((45, 45, 80), (Player.gradeData.credit, Player.gradeData.ok_credit, Player.gradeData.grade));
        Player.abilityData.probase = 90;
        // With probase 90, a GPA of 3.22 raises it to 100, 1.5 keeps it at 90, and 0.5 lowers it
        // to 70.
        Assert.Equal(100, MathHelper.ProbaseCalc(World, 3.22f));
        Assert.Equal(90, MathHelper.ProbaseCalc(World, 1.5f));
        Assert.Equal(70, MathHelper.ProbaseCalc(World, 0.5f));
    }

    [Fact]
    public void EventEffectsChangeThePlayerAndQueueTheirFollowUps()
    {
        NewGame();
        Do(Turn);
        EventCardRoot deck = Get<EventCardRoot>();
        // The club's power starts at 0 so that card 1050's drill fails first and succeeds only
        // after power is set to 60.
        Player.communityData = new CommunityData("极客社") { power = 0 };

        // 31 and 1050 queue a follow-up card: it plays, and the deck moves on only after it.
        EventManager.EventInfluence(deck, new EventData { id = 31 }, 0);
        // Running one second lets the queued follow-up card show before its text is read.
        Engine.Run(1);
        Assert.Equal("简历没通过评估。", deck.text.text);
        EventManager.EventInfluence(deck, new EventData { id = 1050 }, 2);
        Engine.Run(1);
        Assert.Equal("实力不够，演练失败了。", deck.text.text);
        Player.communityData.power = 60;
        EventManager.EventInfluence(deck, new EventData { id = 1050 }, 2);
        Engine.Run(1);
        Assert.Equal("演练很成功，拉到了赞助。", deck.text.text);
        // Only the successful drill pays: 2000 + 3000.
        Assert.Equal(2000 + 3000, Player.money);

        EventManager.EventInfluence(deck, new EventData { id = 3 }, 0);
        // Card 3 with option 0 costs 50 of the 5000.
        Assert.Equal(4950, Player.money);
        EventManager.EventInfluence(deck, new EventData { id = 7 }, 2);
        Assert.Equal(10, Player.next_credit);
        EventManager.EventInfluence(deck, new EventData { id = 1003 }, 0);
        Assert.Equal("班长", Player.identity);
        // The programming contest's prizes train programming.
        EventManager.EventInfluence(deck, new EventData { id = 160 }, 0);
        EventManager.EventInfluence(deck, new EventData { id = 161 }, 0);
        // After both contest prizes, code_time is 70 and draw_time is still 0.
        Assert.Equal((70, 0), (Player.abilityData.code_time, Player.abilityData.draw_time));
    }
}
