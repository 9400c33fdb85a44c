/*
 * Drives the game's people-related screens through scripted UI steps and checks what they show.
 * The steps cover chatting with classmates, the classmate list and person panel, the history of
 * endings, the top bar, achievements, the side menu, graduation scoring and timed notices. Most
 * tests start from NewGame() and then set fields on World or Player directly to force a case.
 * Steps run in the order given, and later steps read the panel state left by earlier ones.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Chat, classmates, top bar, achievements, side-menu panels, ending and history.</summary>
public class PeopleTests : Game
{
    /// <summary>The chat bubbles are prefabs in the real scene; these lines give them their component.</summary>
    static readonly string[] ChatPrefabs = { "ChatRootActive.LeftChatPrefeb ChatSingleActive", "ChatRootActive.RightChatPrefeb ChatSingleActive" };

    /// <summary>
    /// Applies the bubble lines, opens the person list and picks entry row, then clicks each option
    /// index in turn. Indexes are zero-based, so Chat(0, 1, 0) picks the second option and then the
    /// first.
    /// </summary>
    static void Chat(int row, params int[] options)
    {
        Do(ChatPrefabs);
        Do("UpRootActive.ShowPersons", "ChatPersonRootActive.chatPersonActives[" + row + "].OnClick");
        foreach (int option in options) Do("ChatRootActive.OnClickOption " + option);
    }

    [Fact]
    public void ChatWithAClassmatePlaysItsLinesToTheEnd()
    {
        NewGame();
        PersonData classmate = World.personDatas[0];
        // The first month's ThrowChat gives the instructor the class-meeting chat.
        Assert.Equal(11, World.personDatas.Last().curChat);
        // The green point on the top bar marks that a chat is waiting.
        Assert.True(Get<UpRootActive>().green_point.gameObject.activeSelf);

        // A good-looking player may have been offered chat 9 by chance; the first month's own chat is 0.
        classmate.curChat = 0;
        // No options are passed, so only the chat's opening options are on screen when the next
        // lines check them.
        Chat(0);
        ChatRootActive chat = Get<ChatRootActive>();
        Assert.Equal("你好，我是小明。", chat.option_1_text.text);
        Do("ChatRootActive.OnClickOption 0");
        Assert.Contains("你好，我是小明。|你好！我叫" + classmate.name + "，以后多关照。", Shown(chat.content));
        // After the only exchange the chat has ended, and the first option falls back to the
        // no-chat text.
        Assert.Equal("(无对话)", chat.option_1_text.text);
    }

    [Fact]
    public void ChatFromThePersonPanelPlaysInThePanel()
    {
        NewGame();
        PersonData classmate = World.personDatas[3];
        classmate.curChat = 0;
        // The person panel has its own pair of bubble lines, separate from the chat panel's, so
        // they are set here too.
        Do("PersonRootActive.LeftChatPrefeb ChatSingleActive", "PersonRootActive.RightChatPrefeb ChatSingleActive");
        Do("UpRootActive.ShowClassmate", "ClassmateRootActive.classmateSingleActives[3].OnClick");
        PersonRootActive panel = Get<PersonRootActive>();
        Assert.Equal("你好，我是小明。", panel.option1.text);
        Do("PersonRootActive.OnClick 0");
        // Shown() joins the panel's lines with '|', so the player's line comes before the reply.
        Assert.Equal("你好，我是小明。|你好！我叫" + classmate.name + "，以后多关照。", Shown(panel.content));
    }

    [Fact]
    public void HistoryPagesThroughTheEndings()
    {
        // Three endings are saved before the history screen opens.
        SourceManager.SaveendingDatas(new[] { "甲", "乙", "丙" }.Select(n => new EndingData { player_name = n, school_name = "星海大学" }).ToList());
        HistoryRootActive history = Get<HistoryRootActive>();
        // The history screen gets two slots, so three endings make two pages. Right moves to page
        // 2, which holds only the third ending.
        Do("HistoryRootActive.historySingleActives 2", "MainMenuRootActive.ShowHistory", "HistoryRootActive.Right");
        Assert.Equal("丙  星海大学", history.historySingleActives[0].text_name.text);
        // The second slot on the last page has no ending, so it is hidden, and so is the right
        // button.
        Assert.False(history.historySingleActives[1].gameObject.activeSelf);
        Assert.False(history.button_right.activeSelf);
        Do("HistoryRootActive.Left");
        Assert.Equal("乙  星海大学", history.historySingleActives[1].text_name.text);
        // Back on page 1, the left button is hidden and the right button is shown again.
        Assert.False(history.button_left.activeSelf);
        Assert.True(history.button_right.activeSelf);
    }

    [Fact]
    public void ClassmatesPageAndOpenAPerson()
    {
        NewGame();
        PersonShowActive look = Get<PersonShowActive>();
        // The player's trouser sprite is kept so the test can see it change once the list draws a
        // classmate.
        Sprite playersPant = look.pant.sprite;
        Do("UpRootActive.ShowClassmate");
        ClassmateRootActive list = Get<ClassmateRootActive>();
        // A person's look draws the trousers too, not only the player's.
        Assert.NotSame(playersPant, look.pant.sprite);
        // Ceiling division into pages of ten: for example, 25 classmates give (25 + 9) / 10 = 3
        // pages.
        int pages = (World.classmate_count + 9) / 10;
        Assert.Equal(World.personDatas[0].name, list.classmateSingleActives[0].name_text.text);
        Assert.Equal("1/" + pages, list.num_text.text);

        Do("ClassmateRootActive.Next");
        Assert.Equal(World.personDatas[10].name, list.classmateSingleActives[0].name_text.text);
        // Page 2 shows at most ten entries: 25 classmates leave 10 shown, and 14 classmates leave
        // 4.
        Assert.Equal(System.Math.Min(10, World.classmate_count - 10), list.classmateSingleActives.Count(s => s.gameObject.activeSelf));

        // Slot 0 on page 2 stands for personDatas[10], so clicking it opens that person.
        Do("ClassmateRootActive.classmateSingleActives[0].OnClick");
        Assert.Equal(World.personDatas[10].name, Get<PersonRootActive>().nameText.text);
    }

    [Fact]
    public void TopBarShowsMoneyBuffsStatusAndGoods()
    {
        NewGame();
        Player.money = 1234;
        Player.buffDatas.Add(new BuffData("感冒", true));
        Player.statusData.happy = 130;
        Player.identity = "班长";
        Player.communityData = new CommunityData("音乐社");
        // The first OnClick opens the extra root (root1), and the later OnClick closes it again.
        Do("UpRootActive.Init", "UpRootActive.OnClick", "StatusRootActive.ShowStatus");

        UpRootActive up = Get<UpRootActive>();
        Assert.Equal("1234", up.money.text.text);
        Assert.Equal("班长", up.identy.text);
        // The add_huodong marker is expected to be shown once a community is set.
        Assert.True(up.add_huodong.activeSelf);
        Assert.Equal("音乐社 部员", up.upCommunityActive.text.text);
        Assert.Equal("感冒", up.upBuffRootActive.upBuffSingleActives[0].text.text);
        Assert.False(up.upBuffRootActive.upBuffSingleActives[1].gameObject.activeSelf);
        Assert.True(up.root1.activeSelf);
        // happy was set to 130, but the status panel is expected to show 100.
        Assert.Equal("100", Get<StatusRootActive>().happy.num_text.text);
        Do("UpRootActive.OnClick");
        Assert.False(up.root1.activeSelf);

        // The arguments are good id 2 and count 1. The check after it expects exactly one of that
        // good.
        Do("GoodsGetRootActive.AddGoods 2 1");
        Assert.Equal("提神咖啡", Get<GoodsGetRootActive>().messageGoodName.text);
        Assert.Equal(1, Player.playerGoodDatas.Single(g => g.goodData.gid == 2).count);
    }

    [Fact]
    public void AchievementsAreListedAsTheyUnlock()
    {
        NewGame();
        // NewGame() has already unlocked the admission achievement, so the banner names it.
        Assert.Equal("金榜题名：接受录取通知书", Get<AchievementRootActive>().text.text);
        AchieveRootActive list = Get<AchieveRootActive>();
        Do("AchieveRootActive.Show");
        Assert.True(list.achieveSingleActives[0].image.activeSelf);
        Assert.False(list.achieveSingleActives[1].image.activeSelf);

        // Unlocked after the list was first opened: the next open shows it.
        Do("AchieveRootActive.Close", "AdmissionRootActive.OnClick 2", "AchieveRootActive.Show");
        Assert.True(list.achieveSingleActives[1].image.activeSelf);
    }

    [Fact]
    public void SideMenuOpensThePowerPanelWithTheAbilitiesItsHeadingsName()
    {
        NewGame();
        Player.abilityData.completion = 40;
        Player.abilityData.code_time = 120;
        Player.abilityData.code_level = 1;
        // Places the credit panel in slot 1 and the power panel in slot 4, then clicks menu entry
        // 4 to open the power panel.
        Do("GameSceneRootActive.rootActives[1] CredetRootActive", "GameSceneRootActive.rootActives[4] PowerRootActive", "ActiveRootActive.OnClick 4");
        string text = Get<PowerRootActive>().text.text;
        Assert.True(Get<PowerRootActive>().gameObject.activeSelf);
        Assert.Contains("课程完成情况：\n完成度：40%", text);
        Assert.Contains("技能能力：\n编程：120    LEVEL：1", text);

        // Clicking entry 1 hides the power panel and shows the credit panel in its place.
        Do("ActiveRootActive.OnClick 1");
        Assert.False(Get<PowerRootActive>().gameObject.activeSelf);
        Assert.True(Get<CredetRootActive>().gameObject.activeSelf);
    }

    [Fact]
    public void GraduationEndingIsSavedShownAndListed()
    {
        NewGame();
        HistoryRootActive history = Get<HistoryRootActive>();
        Do("MainMenuRootActive.ShowHistory");
        // Before any ending has been saved, no history slot is active.
        Assert.DoesNotContain(history.historySingleActives, h => h.gameObject.activeSelf);

        Player.sex = SexEnum.girl;
        // Term 8, month 6 is the point at which ChangeTime is expected to end the game and save
        // one ending.
        World.dateData.term = 8;
        World.dateData.mouth = 6;
        Do("TimeRootActive.ChangeTime");
        EndingData ending = SourceManager.LoadEndingDatas().Single();
        Assert.Equal(SexEnum.girl, ending.sex);
        // With default credits and English level, the state expected here is 结业 rather than 毕业.
        Assert.Equal("结业", ending.gradute_state);
        Assert.Equal("小明  " + Player.sid, Get<EndingPersonActive>().name_text.text);
        Assert.Equal("得分：" + ending.points, Get<EndingRootActive>().points_text.text);

        Do("MainMenuRootActive.ShowHistory");
        // The history line pairs the player's name with the school name, while the ending screen
        // pairs it with Player.sid.
        Assert.Equal("小明  星海大学", history.historySingleActives[0].text_name.text);
        Assert.Equal("结业", history.historySingleActives[0].text_biye.text);
        Assert.False(history.historySingleActives[1].gameObject.activeSelf);
    }

    [Fact]
    public void ChatLinesFillPlaceholdersAndSpecialPathsTakeEffect()
    {
        NewGame();
        ChatRootActive chat = Get<ChatRootActive>();
        PersonData first = World.personDatas[0];

        // Chat 7, options 2 then 1 (log 71234): the exam cheat mode.
        Assert.Equal(ExamModelEnum.normal, Player.examModelEnum);
        first.curChat = 7;
        // Option indexes 1 then 0 are the second and first options, matching the 2-then-1 path in
        // the comment above. The chat's end resets curChat to 0.
        Chat(0, 1, 0);
        Assert.Equal(ExamModelEnum.help_zuobi, Player.examModelEnum);
        Assert.Equal(0, first.curChat);

        // Chat 9, options 1 then 1 (log 9002): friendliness +10.
        int friendliness = first.friendliness;
        first.curChat = 9;
        // The person list is already open from Chat, so Back followed by a pick reopens person 0
        // with the new curChat.
        Do("ChatPersonRootActive.Back", "ChatPersonRootActive.chatPersonActives[0].OnClick", "ChatRootActive.OnClickOption 0", "ChatRootActive.OnClickOption 0");
        Assert.Equal(friendliness + 10, first.friendliness);

        // Another way through chat 9 (log 9001) changes nothing.
        first.curChat = 9;
        Do("ChatPersonRootActive.Back", "ChatPersonRootActive.chatPersonActives[0].OnClick", "ChatRootActive.OnClickOption 0", "ChatRootActive.OnClickOption 1");
        Assert.Equal(friendliness + 10, first.friendliness);

        // Placeholders: gpa in the player's options, random (1-4) in the other's line.
        Player.gradeData.GPA = 2.5f;
        first.curChat = 6;
        Do("ChatPersonRootActive.Back", "ChatPersonRootActive.chatPersonActives[0].OnClick");
        // GPA 2.5f is written into the option as "2.5".
        Assert.Equal("我的绩点只有2.5，我会努力的。", chat.option_1_text.text);
        first.curChat = 13;
        Do("ChatPersonRootActive.Back", "ChatPersonRootActive.chatPersonActives[0].OnClick");
        // Assert.Matches reads the text as a regular expression, so [1-4] accepts any one digit
        // from 1 to 4.
        Assert.Matches("听说咱们班有[1-4]个人拿到保研名额了。", Shown(chat.content));

        // A chat whose begin is the other's line, and a person with no chat.
        first.curChat = 0;
        // In month 10, chat 0 is expected to open with the other person's line, so that line
        // becomes the player's only option.
        World.dateData.mouth = 10;
        Do("ChatPersonRootActive.Back", "ChatPersonRootActive.chatPersonActives[0].OnClick");
        Assert.Equal("最近在忙什么？", chat.option_1_text.text);
        // Changing the identity to 老师 leaves person 0 with no chat to play.
        first.identity = "老师";
        Do("ChatPersonRootActive.Back", "ChatPersonRootActive.chatPersonActives[0].OnClick");
        Assert.Equal("(无对话)", chat.option_1_text.text);

        // Owning good 8 turns a classmate's chat into chat 18, using the good.
        first.identity = "同学";
        // Person 0 is a classmate again, and owning good 8 is expected to redirect the chat. The
        // checks after it expect the good to be used up and achievement 14 to be unlocked.
        Do("GoodsGetRootActive.AddGoods 8 1", "ChatPersonRootActive.Back", "ChatPersonRootActive.chatPersonActives[0].OnClick");
        Assert.Contains("咦，你是不是长高了？", Shown(chat.content));
        Assert.DoesNotContain(Player.playerGoodDatas, g => g.goodData.gid == 8);
        Assert.Contains(14, Get<GameManager>().achievementUnLockData.unlockId);
    }

    [Fact]
    public void EndingScoreRankAndGraduation()
    {
        NewGame();
        GradeData grade = Player.gradeData;
        // With 135 credits and isPassBiye set, the English exam level alone decides the result:
        // level 4 gives 毕业 and level 0 gives 结业.
        grade.ok_credit = 135;
        Player.isPassBiye = true;
        Player.english_exam_level = 4;
        Assert.Equal("毕业", MathHelper.BiyeStatu(World));
        Player.english_exam_level = 0;
        Assert.Equal("结业", MathHelper.BiyeStatu(World));

        // Grade 80, 1920 minutes of code (+200), one experience of weight 30, 结业 (+20).
        grade.grade = 80;
        Player.abilityData.code_time = 1920;
        Player.abilityData.draw_time = 959;
        Player.experienceDatas.Add(new ExperienceData { weight = 30 });
        // 80 + 200 + 30 + 20 = 330. draw_time 959 is expected to add nothing.
        Assert.Equal(330, MathHelper.EndingScore(World));
        Player.biye_status = "毕业";
        // 410 − 330 = 80, so 毕业 is expected to be worth 100 where 结业 gave 20. Reaching this score
        // also unlocks achievement 20.
        Assert.Equal(410, MathHelper.EndingScore(World));
        Assert.Contains(20, Get<GameManager>().achievementUnLockData.unlockId);

        // The rank bounds are counted among persons whose identity is 同学.
        int classmates = World.personDatas.Count(p => p.identity == "同学");
        grade.grade = 95;
        // A higher grade gives a better, smaller rank. The lower grades are checked against ranges
        // because the expected rank varies from run to run.
        Assert.Equal(1, MathHelper.RankCalc(World));
        grade.grade = 85;
        Assert.InRange(MathHelper.RankCalc(World), 3, 10);
        grade.grade = 60;
        Assert.InRange(MathHelper.RankCalc(World), 13, classmates - 5);
        grade.grade = 40;
        Assert.InRange(MathHelper.RankCalc(World), classmates - 3, classmates);
    }

    [Fact]
    public void AnAchievementUnlocksOnce()
    {
        NewGame();
        List<int> unlocked = Get<GameManager>().achievementUnLockData.unlockId;
        // UnLock returns true only the first time an id is added, and a repeat leaves a single
        // entry.
        Assert.True(AchievementManager.UnLock(5));
        Assert.False(AchievementManager.UnLock(5));
        Assert.Equal(1, unlocked.Count(id => id == 5));

        // A repeat through the banner neither shows nor saves again.
        Do("AchievementRootActive.text x", "AchievementRootActive.UnLockAchievement 1");
        Assert.Equal("x", Get<AchievementRootActive>().text.text);
        // The saved unlock list holds only id 1.
        Assert.Equal(new[] { 1 }, SourceManager.LoadAchievementUnlockData().unlockId);
    }

    [Fact]
    public void NoticesShowOneAtATimeInOrder()
    {
        NoticeRootActive notice = Get<NoticeRootActive>();
        notice.Show("第一条");
        notice.ShowPink("第二条");
        // At 0.5 s only the first notice is showing, and the pink one waits in the queue.
        Engine.Run(0.5f);
        Assert.Equal("第一条", notice.text.text);
        // The first stays a second, then the queued one takes its place.
        Engine.Run(1.2f);
        // By 1.7 s in total the queued notice has replaced the first one.
        Assert.Equal("第二条", notice.text.text);
        Assert.True(notice.root.activeSelf);
        Engine.Run(2f);
        // By 3.7 s the queue is empty and the notice root is hidden.
        Assert.False(notice.root.activeSelf);
    }
}
