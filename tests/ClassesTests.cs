/*
 * Tests the winter holiday's interview card handing on to the month's deck, the review shown when
 * a term closes, and the side-menu panels. Each test drives a new game through Do command strings
 * and then reads the widgets and the date back.
 */
using System.Collections.Generic;
using Xunit;

public class ClassesTests : Game
{
    [Fact]
    public void NoInterviewLeftHandsOnToTheDeck()
    {
        NewGame();
        // Winter holiday of term 2: one interview waiting, and the 专业学习 plan, whose cards a holiday deck draws.
        World.dateData.term = 2;
        World.dateData.mouth = 1;
        // Term 1's grade record is replaced with an empty one before the holiday deck is dealt.
        Player.gradeData.termGradeDatas[0] = new TermGradeData();
        Player.planData.onePlanDatas.Add(PlanBaseData.onePlanDatas[0]);
        Player.postDatas.Add(SourceManager.LoadPost()[0]);
        EventCardRoot deck = Get<EventCardRoot>();

        Do("EventCardRoot.ShowMianshiEvent");
        Assert.EndsWith("的面试开始了", deck.text.text);
        // 不去参加: no interview is left, so RandomRootActive hands on to the month's deck.
        Do("EventCardRoot.EventDone 1");
        // Either of the two 专业学习 holiday cards may come up, so the text is checked against both.
        Assert.Contains(deck.text.text, new List<string> { "去图书馆自习。", "约好的课后辅导被放了鸽子，白花20元。" });
        Do("EventCardRoot.EventDone 0");
        Assert.False(deck.root.activeSelf);
        // After the deck's last card the month goes from 1 to 3, skipping February, and the
        // calendar follows it.
        Assert.Equal(3, World.dateData.mouth);
        Assert.Equal("3月", Get<SceneCalendarActive>().text.text);
    }

    [Fact]
    public void TermEndShowsTheReview()
    {
        NewGame();
        REventRootActive review = Get<REventRootActive>();
        World.dateData.mouth = 12;
        Player.isHaveChufen = true;
        Player.chufen.Add("学业警告");
        // Closing December's card with a 学业警告 punishment on record opens term 1's review. It shows
        // that term's grade first and keeps the kaoyan line hidden.
        Do("EventCardRoot.Close");
        TermGradeData first = Player.gradeData.termGradeDatas[0];
        Assert.True(review.root.activeSelf);
        Assert.Equal("第1学期 反思", review.title.text);
        Assert.StartsWith("成绩：" + first.grade + "\n", review.grade_text.text);
        Assert.Equal("处分：学业警告", review.chufen_text.text);
        Assert.False(review.kaoyan_text.gameObject.activeSelf);

        // Term 6 closes in June; a player preparing for the kaoyan sees it in the term-7 review.
        Do("REventRootActive.Close");
        Assert.False(review.root.activeSelf);
        World.dateData.term = 6;
        World.dateData.mouth = 6;
        Player.isKaoYan = true;
        Do("EventCardRoot.Close");
        Assert.Equal("第6学期 反思", review.title.text);
        Assert.Equal("考研：备考中", review.kaoyan_text.text);
        Assert.True(review.kaoyan_text.gameObject.activeSelf);
    }

    [Fact]
    public void SideMenuPanelsOpenOneAtATime()
    {
        NewGame();
        GameSceneRootActive scene = Get<GameSceneRootActive>();
        // Showing panel 2 hides panel 1. Show 2 followed by Close hides it again. A second Close
        // with nothing open still lets Show 1 open its panel.
        Do("GameSceneRootActive.Show 1");
        Assert.True(scene.rootActives[1].gameObject.activeSelf);
        Do("GameSceneRootActive.Show 2");
        Assert.False(scene.rootActives[1].gameObject.activeSelf);
        Assert.True(scene.rootActives[2].gameObject.activeSelf);
        Do("GameSceneRootActive.Show 2", "GameSceneRootActive.Close");
        Assert.False(scene.rootActives[2].gameObject.activeSelf);
        Do("GameSceneRootActive.Close", "GameSceneRootActive.Show 1");
        Assert.True(scene.rootActives[1].gameObject.activeSelf);
    }
}
