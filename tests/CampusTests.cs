/*
 * These tests cover clubs, class and club activities, the graduate and English exams, flyers, the
 * class election vote, notes and the calendar. Each test starts a game through the Game base class
 * and drives it with Do command strings. It then reads Player, World and the text held by UI
 * widgets. Cards come either from the month's deck or from the Card helper, which shows a single
 * EventData and picks an option on it. Relevan loads the text of a follow-up card so that expected
 * texts come from the game's own data. Many tests set Player or World fields directly before a
 * card to reach a particular branch.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Clubs, class and club activities, the graduate exam, flyers, the class election, notes and the
/// calendar.
/// </summary>
public class CampusTests : Game
{
    /// <summary>Starts a game and deals the first month's deck, so cards can follow.</summary>
    static void NewGameWithDeck()
    {
        NewGame();
        Do("EventCardRoot.Show");
    }

    /// <summary>Shows one card by hand (EventCardRoot.Show(List)) and picks an option on it.</summary>
    static void Card(int id, int option)
    {
        string[] options = { "a", "b", "c" };
        // main_text is "#" plus the id, so a test can tell whether this card is still on show.
        // ClubElectionOutcomes does this with "#1". The three option labels are placeholders, and
        // option_ids holds three zeros.
        Get<EventCardRoot>().Show(new List<EventData> { new EventData { id = id, main_text = "#" + id, options = options, option_ids = new int[3] } });
        Do("EventCardRoot.EventDone " + option);
    }

    /// <summary>
    /// Returns the text of whichever card the card root currently shows.
    /// </summary>
    static string CardText { get { return Get<EventCardRoot>().text.text; } }

    /// <summary>
    /// Loads the follow-up event with this id from the world's data and returns its main text, so
    /// assertions track the data files instead of literal strings.
    /// </summary>
    static string Relevan(int id) { return SourceManager.LoadRelevanData(World, id).main_text; }

    [Fact]
    public void Event1OpensTheClubPickerAndJoinMakesTheClub()
    {
        NewGameWithDeck();
        // Events 1 and 5 both come first in September; the monitor race is declined.
        if (!CardText.StartsWith("社团招新")) Do("EventCardRoot.EventDone 1");
        // Option 0 on the recruitment card opens the club picker. GoRight then steps once past the
        // first club, and the assertions below show the club joined is 极客社.
        Do("EventCardRoot.EventDone 0", "CommunityRootActive.GoRight", "CommunityRootActive.Join");

        // Joining creates the club record with the player as 部员. It also fills in a 部长 and a 主席,
        // both of them people already in World.personDatas.
        CommunityData club = Player.communityData;
        Assert.Equal("极客社", club.communityName);
        Assert.Equal("部员", club.playerIdentify);
        Assert.Contains(club.buzhang, World.personDatas);
        Assert.Equal("主席", club.zhuxi.identity);
        Assert.Contains(club.zhuxi, World.personDatas);
        // The top bar shows club and role together. The picker closes, and the deck moves on past
        // the recruitment card.
        Assert.Equal("极客社 部员", Get<UpCommunityActive>().text.text);
        Assert.False(Get<CommunityRootActive>().root.activeSelf);
        Assert.False(CardText.StartsWith("社团招新"));
    }

    [Fact]
    public void ClubElectionOutcomes()
    {
        NewGameWithDeck();
        // Leaving the picker without joining hands on to the deck.
        Card(1, 0);
        // While the picker is open, card 1 is still showing, and closing the picker without
        // joining lets the deck deal on.
        Assert.Equal("#1", CardText);
        Do("CommunityRootActive.Close");
        Assert.Null(Player.communityData);
        Assert.False(Get<CommunityRootActive>().root.activeSelf);
        Assert.NotEqual("#1", CardText);

        Card(1, 0);
        // Join without GoRight takes the picker's first club, which the experience texts below
        // show to be 学生会.
        Do("CommunityRootActive.Join");
        // With speech set to 200, club election card 21 leads to follow-up 1025. Option 0 there
        // makes the player 部长 and leaves buzhang null.
        Player.speech = 200;
        Card(21, 0);
        Assert.Equal(Relevan(1025), CardText);
        Do("EventCardRoot.EventDone 0");
        Assert.Equal("部长", Player.communityData.playerIdentify);
        Assert.Null(Player.communityData.buzhang);
        Assert.Contains("部长", Get<UpCommunityActive>().text.text);

        // Card 22 leads to 1030, whose option 0 promotes the player to 主席 and puts another person
        // back into the 部长 seat.
        Card(22, 0);
        Assert.Equal(Relevan(1030), CardText);
        Do("EventCardRoot.EventDone 0");
        Assert.Equal("主席", Player.communityData.playerIdentify);
        Assert.Equal("部长", Player.communityData.buzhang.identity);
        Assert.Contains("主席", Get<UpCommunityActive>().text.text);

        // A lost election or the second option leaves the club, and the role becomes experience.
        Card(22, 1);
        // Leaving as 主席 records experience of weight 100, while leaving as 部员 below records weight
        // 20.
        Assert.Null(Player.communityData);
        Assert.Equal(100, Player.experienceDatas.Single(e => e.detail == "在 学生会 担任 主席").weight);
        Card(1, 0);
        Do("CommunityRootActive.Join");
        // Card 1026 is dealt directly while the player is still 部员, and it too ends the
        // membership.
        Card(1026, 0);
        Assert.Null(Player.communityData);
        Assert.Equal(20, Player.experienceDatas.Single(e => e.detail == "在 学生会 担任 部员").weight);

        // A close vote goes to a second speech, won here.
        Card(1, 0);
        Do("CommunityRootActive.Join");
        // Card 1027 leads on to 1028, and option 0 there ends with the player as 部长.
        Card(1027, 0);
        Assert.Equal(Relevan(1028), CardText);
        Do("EventCardRoot.EventDone 0");
        Assert.Equal("部长", Player.communityData.playerIdentify);

        // From term 7 the club is dropped.
        World.dateData.term = 6;
        World.dateData.mouth = 6;
        // ChangeTime is called directly from term 6, month 6, and the asserts show this moves the
        // game into term 7. That step also empties the club text on the top bar.
        Get<TimeRootActive>().ChangeTime();
        Assert.Equal(7, World.dateData.term);
        Assert.Null(Player.communityData);
        Assert.Equal("", Get<UpCommunityActive>().text.text);
    }

    [Fact]
    public void TheMonitorPicksTheClassActivityAndEvent34PlaysIt()
    {
        NewGameWithDeck();
        // NextEvent 1003 jumps straight to that card. Its option 0 makes the player 班长, which
        // shows the add-activity button on the top bar.
        Do("EventCardRoot.NextEvent 1003", "EventCardRoot.EventDone 0");
        Assert.True(Get<UpRootActive>().add_huodong.activeSelf);

        // Show opens the activity picker titled 班级活动. Clicking entry 1 picks the second of its
        // four entries, KTV, and stores it in Player.class_huodong.
        Do("HuodongRootActive.Show", "HuodongRootActive.huodongSingleActives[1].OnClick");
        HuodongRootActive huodong = Get<HuodongRootActive>();
        Assert.Equal("班级活动", huodong.title.text);
        Assert.Equal(new[] { "聚餐", "KTV", "轰趴", "课后辅导" }, huodong.huodongSingleActives.Take(4).Select(s => s.text.text));
        Assert.Equal("KTV", Player.class_huodong);

        int money = Player.money;
        // Card 34 plays the stored activity: KTV leads to 1037. Option 0 there costs 500 money and
        // sets class points to 20.
        Card(34, 0);
        Assert.Equal(Relevan(1037), CardText);
        Do("EventCardRoot.EventDone 0");
        Assert.Equal(money - 500, Player.money);
        Assert.Equal(20, Player.class_points);
    }

    [Fact]
    public void ActivityToFollowUpMapping()
    {
        NewGameWithDeck();
        var classCards = new Dictionary<string, int> { { "聚餐", 1036 }, { "KTV", 1037 }, { "轰趴", 1038 }, { "课后辅导", 1039 } };
        // For each activity, class_huodong is set directly and card 34 is dealt again, so the
        // follow-up depends only on the stored name.
        foreach (var pair in classCards)
        {
            Player.class_huodong = pair.Key;
            Card(34, 0);
            Assert.Equal(Relevan(pair.Value), CardText);
        }
        var clubCards = new Dictionary<string, int>
        {
            { "聚餐", 1055 }, { "KTV", 1056 }, { "声音训练", 1040 }, { "编曲学习", 1041 }, { "社费收取", 1045 },
            { "CTF训练", 1046 }, { "入侵/防御训练", 1047 }, { "编程训练", 1048 }, { "入侵策划", 1050 },
            { "绘画练习", 1053 }, { "参加漫展", 1054 }, { "技能培训", 1058 }, { "活动赞助", 1059 },
        };
        // The player joins 音乐社 once, and every club activity in the table, including those of
        // other clubs, still maps to its follow-up card for event 35 while in it.
        Player.communityData = new CommunityData("音乐社");
        foreach (var pair in clubCards)
        {
            Player.shetuan_huodong = pair.Key;
            Card(35, 0);
            Assert.Equal(Relevan(pair.Value), CardText);
        }
        // 活动策划 depends on the club.
        Player.shetuan_huodong = "活动策划";
        Card(35, 0);
        Assert.Equal(Relevan(1043), CardText);
        Player.communityData = new CommunityData("动漫社");
        // With the same activity name, switching the club to 动漫社 turns follow-up 1043 into 1057.
        Card(35, 0);
        Assert.Equal(Relevan(1057), CardText);

        // The month change clears both choices.
        Player.class_huodong = "KTV";
        // Only class_huodong is set here, yet ChangeTime also clears shetuan_huodong, which was
        // left at 活动策划 above.
        Get<TimeRootActive>().ChangeTime();
        Assert.Equal("", Player.class_huodong);
        Assert.Equal("", Player.shetuan_huodong);
    }

    [Fact]
    public void GraduateExamScoreSchoolAndAdmission()
    {
        NewGame();
        World.dateData.term = 8;
        World.dateData.mouth = 3;
        // Term 8, month 3, a 考研学习 plan and 400 minutes of study make the deck open with the
        // results card.
        Player.planData.onePlanDatas.Add(new OnePlanData(PlanEnum.three, "考研学习", -0.1f, 0.1f, 0, 0.1f));
        Player.abilityData.GEE_time = 400;
        Do("EventCardRoot.Show");
        Assert.Equal("考研成绩公布了。", CardText);

        Do("EventCardRoot.EventDone 0");
        // Option 0 works out the score. The test pairs 240→250, 400→416 and 480→500 all fit
        // minutes × 500 / 480 rounded down: 400 × 500 / 480 = 416.7, which gives 416.
        Assert.Equal(416, Player.kaoyanScore);
        Assert.Equal("分数：416(500)", Get<SelectRootActive>().grade_text.text);
        // Docked far off and small, the panel still opens at full size.
        Get<SelectRootActive>().root.transform.localPosition = new UnityEngine.Vector3(1000, 0, 0);
        Get<SelectRootActive>().root.transform.localScale = new UnityEngine.Vector3(0.2f, 0.2f, 0.2f);
        Do("SelectRootActive.Show");
        Assert.Equal(UnityEngine.Vector3.one, Get<SelectRootActive>().root.transform.localScale);
        // OnClick 1 picks the second school, 交通大学, whose cutoff of 380 lies below the 416 scored.
        Do("SelectRootActive.OnClick 1", "SelectRootActive.Close");
        Assert.Equal("交通大学", Player.kaoyan_school);

        // Card 37 hides the school panel. Since 416 meets the cutoff, it leads to admission card
        // 1060, whose option 0 records the place as experience.
        Card(37, 0);
        Assert.False(Get<SelectRootActive>().root.activeSelf);
        Assert.Equal(Relevan(1060), CardText);
        Do("EventCardRoot.EventDone 0");
        Assert.Contains(Player.experienceDatas, e => e.detail == "考入 交通大学 研究生");
    }

    [Fact]
    public void ExamScoreAndAdmissionRule()
    {
        NewGameWithDeck();
        Player.abilityData.GEE_time = 480;
        Assert.Equal(500, MathHelper.KaoyanScore(World));
        Player.abilityData.GEE_time = 240;
        Assert.Equal(250, MathHelper.KaoyanScore(World));
        var cutoffs = new Dictionary<string, int> { { "清北大学", 420 }, { "交通大学", 380 }, { "科技大学", 330 }, { "胖海大学", 280 }, { "新田大学", 250 } };
        // Every cutoff is inclusive: the exact score is admitted and one point less is refused.
        foreach (var pair in cutoffs)
        {
            Player.kaoyan_school = pair.Key;
            Player.kaoyanScore = pair.Value;
            Assert.True(MathHelper.KaoyanLuqu(World));
            Player.kaoyanScore = pair.Value - 1;
            Assert.False(MathHelper.KaoyanLuqu(World));
        }
        // No school picked: never admitted.
        Player.kaoyan_school = "";
        Player.kaoyanScore = 500;
        Assert.False(MathHelper.KaoyanLuqu(World));

        // The English exams pass on study time alone; the fee is paid either way.
        int money = Player.money;
        // 99 minutes fails the first exam and 300 passes it, giving level 4. Card 26 then raises
        // the level to 6. The three sittings, one of them failed, cost 270 together.
        Player.abilityData.english_time = 99;
        Card(25, 0);
        Assert.Equal(0, Player.english_exam_level);
        Player.abilityData.english_time = 300;
        Card(25, 0);
        Assert.Equal(4, Player.english_exam_level);
        Card(26, 0);
        Assert.Equal(6, Player.english_exam_level);
        Assert.Equal(money - 270, Player.money);
        // On card 27, option 0 signs up for the graduate exam and option 1 withdraws.
        Card(27, 0);
        Assert.True(Player.isKaoYan);
        Card(27, 1);
        Assert.False(Player.isKaoYan);
    }

    [Fact]
    public void TheFitnessFlyerRaisesTheLooksTheTopBarShows()
    {
        NewGameWithDeck();
        int money = Player.money;
        // Looks start at 60 and the random state is seeded before the choice, so option 0 on flyer
        // 150 always shows the fitness offer.
        int looks = Player.statusData.looks = 60;
        Get<EventCardRoot>().Show(new List<EventData> { new EventData { id = 150, main_text = "#150", options = new[] { "看看", "不看" }, option_ids = new int[2] } });
        UnityEngine.Random.InitState(1);
        Do("EventCardRoot.EventDone 0");
        Assert.Equal("办健身卡", Get<PaperRoot>().button1.text);

        // Buying costs 298, adds 5 looks and refreshes the top bar's looks text. It also closes
        // the flyer and lets the deck move on.
        Do("PaperRoot.OnClick 0");
        Assert.Equal(money - 298, Player.money);
        Assert.Equal(looks + 5, Player.statusData.looks);
        Assert.Equal((looks + 5).ToString(), Get<UpRootActive>().looks.text.text);
        Assert.False(Get<PaperRoot>().root.activeSelf);
        Assert.NotEqual("#150", CardText);
    }

    [Fact]
    public void TheWonElectionPlaysTheClassMeetingVote()
    {
        NewGameWithDeck();
        // The slider's maximum is 100 so its value can be read as a vote count. Winning the 班长
        // race with 1003 opens the election meeting.
        Get<GatherSliderActive>().slider.maxValue = 100;
        Do("EventCardRoot.NextEvent 1003", "EventCardRoot.EventDone 0");
        GatherRootActive gather = Get<GatherRootActive>();
        Assert.Equal("班长", Player.identity);
        Assert.Equal("班长选举", gather.titleText.text);
        Assert.Equal("我会认真为大家服务。", gather.gatherChoiceActives[0].text.text);

        // The answers 1, 0, 1 bring the vote to 80. After the third answer the meeting is closed.
        Do("GatherRootActive.OnClick 1", "GatherRootActive.OnClick 0", "GatherRootActive.OnClick 1");
        Assert.Equal(80, Get<GatherSliderActive>().slider.value);
        Assert.Contains(gather.gatherImageActives, i => i.text.text == "30");
        Assert.False(gather.root.activeSelf);
    }

    [Fact]
    public void GatherVoteCount()
    {
        NewGame();
        GatherRootActive gather = Get<GatherRootActive>();
        UnityEngine.UI.Slider slider = Get<GatherSliderActive>().slider;
        slider.maxValue = 100;
        // Only the election is scored; another meeting stops after its first answer.
        gather.Show(new GatherData { title = "班会", gatherChoiceDatas = new[] { new GatherChoiceData { id = 1, text = new[] { "x", "y" } }, new GatherChoiceData { id = 2, text = new[] { "z", "w" } } } });
        // The wait lets the meeting open before the answer. The slider stays at 0, and button 1
        // still holds y, the first question's second answer.
        Do("wait 2", "GatherRootActive.OnClick 1");
        Assert.Equal(0, slider.value);
        Assert.Equal("y", gather.gatherChoiceActives[1].text.text);

        // A question with fewer answers leaves no earlier button up, and none stays after the last.
        gather.Show(new GatherData { title = "班长选举", gatherChoiceDatas = new[] { new GatherChoiceData { id = 1, text = new[] { "x", "y" } }, new GatherChoiceData { id = 2, text = new[] { "z" } } } });
        Do("wait 2", "GatherRootActive.gatherChoiceActives[0].OnClick");
        Assert.Equal(new[] { "z" }, gather.gatherChoiceActives.Where(c => c.gameObject.activeSelf).Select(c => c.text.text));
        Do("GatherRootActive.gatherChoiceActives[0].OnClick");
        Assert.DoesNotContain(gather.gatherChoiceActives, c => c.gameObject.activeSelf);

        // In the 班长 data each case scores 60 plus 10 for every answer 1. So 0 0 0 gives 60, 0 1 0
        // gives 70 and 1 1 1 gives 90, and 1 0 1 in the election test above gives 80.
        foreach (var (answers, votes) in new[] { ("0 0 0", 60), ("1 1 1", 90), ("0 1 0", 70) })
        {
            gather.Show(SourceManager.LoadGatherData("banzhang"));
            Do("wait 2");
            foreach (string answer in answers.Split(' ')) Do("GatherRootActive.OnClick " + answer);
            Assert.Equal(votes, slider.value);
        }
    }

    [Fact]
    public void TheNotesAddKnowledgeAndNeverDivideByZero()
    {
        NewGame();
        // Opening the notes hides the scene's notes icon until Close shows it again.
        Do("SceneBijiActive.OnClick");
        Assert.True(Get<BijiRootActive>().root.activeSelf);
        Assert.False(Get<SceneBijiActive>().image.gameObject.activeSelf);

        // At a term's start nothing is to be learnt yet.
        Do("BijiRootActive.Biji");
        // knowage_all is still 0 here, and completion comes out as 0 rather than failing on a
        // division.
        Assert.Equal(0, Player.abilityData.completion);
        Assert.Equal(0, Player.abilityData.knowage);

        // With knowage_all 80 and probase 50, one Biji gives knowage 40, which is 80 × 50 / 100.
        // Completion is 40 of 80, so 50, and the top bar shows it as 50%.
        Player.abilityData.knowage_all = 80;
        Player.abilityData.probase = 50;
        Do("BijiRootActive.Biji");
        Assert.Equal(40, Player.abilityData.knowage);
        Assert.Equal(50, Player.abilityData.completion);
        Assert.Equal("50%", Get<UpRootActive>().sliderActive.text.text);

        Do("BijiRootActive.Close");
        Assert.False(Get<BijiRootActive>().root.activeSelf);
        Assert.True(Get<SceneBijiActive>().image.gameObject.activeSelf);
    }

    [Fact]
    public void TheCalendarFlipsEachMonthAndTheTermEndOpensTheReview()
    {
        NewGameWithDeck();
        // Closing September's card moves the month on. The scene calendar reads 10月, and the
        // calendar panel holds the old and new month but stays closed.
        Do("EventCardRoot.Close");
        CalendarRootActive calendar = Get<CalendarRootActive>();
        Assert.Equal("10月", Get<SceneCalendarActive>().text.text);
        Assert.Equal("9", calendar.mouthText1.text);
        Assert.Equal("10", calendar.mouthText2.text);
        Assert.False(calendar.root.activeSelf);

        World.dateData.mouth = 12;
        // Closing December's card rolls the month to 1 and, since it is the end of term 1, opens
        // that term's review.
        Do("EventCardRoot.Show", "EventCardRoot.Close");
        Assert.Equal("1月", Get<SceneCalendarActive>().text.text);
        Assert.Equal("12", calendar.mouthText1.text);
        Assert.Equal("1", calendar.mouthText2.text);
        Assert.True(Get<REventRootActive>().root.activeSelf);
        Assert.Equal("第1学期 反思", Get<REventRootActive>().title.text);
    }
}
