/*
 * Plays a new game, gives the player the identity, club, activities, plan and skill values used
 * below, then calls each SourceManager loader the game asks for and checks that the data answers.
 * Event cards are drawn section by section into one shared `drawn` list, so the final check of
 * handled ids sees every card drawn in every section. Follow-up cards, chats, achievements, goods,
 * posts, gather data, texts and sprites are then loaded by fixed ids or names, with their shape
 * checked where the game parses them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Deriving from Game means the constructor builds a fresh scene and an empty data folder before
/// each fact runs.
/// </summary>
public class DataTests : Game
{
    /// <summary>Options each effect in EventManager reads (option_num up to n-1); every other card needs one.</summary>
    static readonly Dictionary<int, int> optionsRead = new Dictionary<int, int>
    {
        {2, 2}, {4, 2}, {5, 2}, {7, 3}, {8, 2}, {9, 2}, {21, 2}, {22, 2}, {27, 2}, {50, 2}, {53, 2}, {55, 2},
        {151, 2}, {153, 2}, {200, 2}, {201, 2}, {207, 2}, {250, 2}, {251, 2}, {252, 2}, {300, 2},
        {1036, 3}, {1037, 3}, {1038, 3}, {1042, 3}, {1043, 2}, {1045, 3}, {1050, 3}, {1055, 3}, {1056, 3}, {1057, 3},
    };

    /// <summary>
    /// A card passes when its main text is non-empty and it has at least as many options as the
    /// table gives for its id, or one option when the id is not in the table.
    /// </summary>
    static void HasOptions(EventData e)
    {
        Assert.False(string.IsNullOrEmpty(e.main_text), "card " + e.id + " has no text");
        // TryGetValue picks the required count: card 7 needs 3 options, card 2 needs 2, and an id
        // missing from the table, such as 3, needs 1.
        Assert.True(e.options.Length >= (optionsRead.TryGetValue(e.id, out int n) ? n : 1), "card " + e.id + " lacks options");
    }

    [Fact]
    public void EveryLoaderFindsWhatTheCodeAsksFor()
    {
        NewGame();
        WorldData world = World;
        PlayerInfo player = Player;
        // A class leader in a club, with chosen activities, the kaoyan plan and practised skills.
        player.identity = "班长";
        player.communityData = new CommunityData("极客社");
        player.class_huodong = "聚餐";
        player.shetuan_huodong = "聚餐";
        player.planData.onePlanDatas.Add(PlanBaseData.onePlanDatas.First(p => p.name == "考研学习"));
        // The chained assignment gives game_time, draw_time and code_time the same value of 600.
        player.abilityData.game_time = player.abilityData.draw_time = player.abilityData.code_time = 600;
        player.abilityData.game_level = 2;

        // Shared by every draw call and passed to LoadEvent each time, so ids pile up across
        // sections and months for the check against `handled`.
        List<int> drawn = new List<int>();
        Func<string, int> draw = section =>
        {
            int n = 0;
            // Keeps calling LoadEvent until it returns null and checks each card on the way. The
            // loop stops only on null, and the method returns how many cards came back.
            for (EventData e; (e = SourceManager.LoadEvent(world, section, drawn)) != null; n++) HasOptions(e);
            return n;
        };
        // Writes term and `mouth` straight into dateData and runs no other calendar step.
        Action<int, int> date = (term, month) => { world.dateData.term = term; world.dateData.mouth = month; };

        // Forced cards, through every month of the calendar.
        int force = 0;
        for (int term = 1; term <= 8; term++)
        {
            // Odd terms walk months 7 and 9 to 12, even terms months 1 and 3 to 6, so months 2 and
            // 8 are never set. Over 8 terms that makes 40 dates.
            foreach (int month in term % 2 == 1 ? new[] { 7, 9, 10, 11, 12 } : new[] { 1, 3, 4, 5, 6 })
            {
                date(term, month);
                force += draw("force");
            }
        }
        // Only the total over all 40 dates must be positive; a single month may yield no forced
        // card.
        Assert.True(force > 0, "force");
        date(1, 9);
        // At term 1, month 9, each of these four sections must yield at least one card.
        foreach (string section in new[] { "class", "home", "outside", "community" }) Assert.True(draw(section) > 0, section);
        date(3, 9);
        // Community is drawn at term 3, first as the default member and then as 部长. Counts are not
        // checked here, but every card returned still goes through HasOptions and into `drawn`.
        draw("community");
        player.communityData.playerIdentify = "部长";
        draw("community");
        // Plan sections, in a summer month for 旅游. The sections left empty in the data are allowed to yield nothing.
        date(3, 7);
        string[] empty = { "英语学习", "音乐", "做视频", "毕业设计" };
        foreach (OnePlanData plan in PlanBaseData.onePlanDatas)
        {
            // A plan name in `empty` passes even when its section yields nothing; every other plan
            // must yield at least one card.
            Assert.True(draw(plan.name) > 0 || empty.Contains(plan.name), plan.name);
        }
        // Every id EventManager.EventInfluence handles can be drawn.
        int[] handled = Enumerable.Range(1, 10).Concat(new[] { 21, 22, 23, 24, 25, 26, 27, 28, 30, 31, 32, 34, 35, 36, 37, 50, 53, 55, 56, 101,
            150, 151, 153, 154, 156, 158, 159, 160, 161, 162, 163, 164, 200, 201, 205, 206, 207, 250, 251, 252, 300 }).ToArray();
        // Except leaves every handled id that was never drawn, so a failure names the ids that no
        // section produced.
        Assert.Empty(handled.Except(drawn));

        // Every follow-up card EventManager queues with NextEvent(id).
        foreach (int id in Enumerable.Range(1000, 5).Concat(Enumerable.Range(1020, 29)).Concat(Enumerable.Range(1050, 12)).Concat(Enumerable.Range(2001, 10)))
        {
            // The ids are 1000–1004, 1020–1048, 1050–1061 and 2001–2010. Each must load through
            // LoadRelevanData, be of the normal kind and pass HasOptions.
            EventData e = SourceManager.LoadRelevanData(world, id);
            Assert.True(e != null, "relevan " + id);
            Assert.Equal(EventEnum.normal, e.eventEnum);
            HasOptions(e);
        }

        // Every chat id ChatManager asks for, each line in the form ChatCor parses.
        foreach (int id in new[] { 0, 3, 6, 7, 8, 9, 11, 13, 14, 15, 16, 17, 18 })
        {
            ChatData chat = SourceManager.LoadChat(id);
            // `begin` is split on '|': its first part says who speaks first, and its second part
            // holds the starting line indexes.
            string[] begin = chat.begin.Split('|');
            // When the player opens, every comma-separated index must point into player_chats;
            // otherwise the single index must point into other_chats. int.Parse throws on text
            // that is not a number, which also fails the fact.
            if (begin[0] == "player") Assert.All(begin[1].Split(','), i => Assert.InRange(int.Parse(i), 0, chat.player_chats.Count - 1));
            else Assert.InRange(int.Parse(begin[1]), 0, chat.other_chats.Count - 1);
            // A player line names one other line to follow, or -1 for the end.
            foreach (string line in chat.player_chats) Assert.InRange(int.Parse(line.Split('|')[1]), -1, chat.other_chats.Count - 1);
            foreach (string line in chat.other_chats)
            {
                string[] next = line.Split('|')[1].Split(',');
                // An other line whose list starts with -1 is not checked further; any other list
                // must name only valid player_chats indexes.
                if (next[0] != "-1") Assert.All(next, i => Assert.InRange(int.Parse(i), 0, chat.player_chats.Count - 1));
            }
        }

        // The two logs ChatEnd matches. 71234: chat 7 opens with the player, whose line 1 leads to other line 2,
        // which offers player line 3, leading to other line 4, which ends. 9002: chat 9, player 0, other 0, player 2, end.
        ChatData c7 = SourceManager.LoadChat(7), c9 = SourceManager.LoadChat(9);
        Assert.StartsWith("player|", c7.begin);
        // Element [1] of begin split on ',' is the second player line offered at the start, and it
        // must be "1".
        Assert.Equal("1", c7.begin.Split(',')[1]);
        Assert.EndsWith("|2", c7.player_chats[1]);
        Assert.Contains("3", c7.other_chats[2].Split('|')[1].Split(','));
        Assert.EndsWith("|4", c7.player_chats[3]);
        Assert.EndsWith("|-1", c7.other_chats[4]);
        Assert.StartsWith("player|0,", c9.begin);
        Assert.EndsWith("|0", c9.player_chats[0]);
        Assert.Contains("2", c9.other_chats[0].Split('|')[1].Split(','));
        Assert.EndsWith("|-1", c9.player_chats[2]);

        // Each listed achievement id must load with non-empty text.
        foreach (int id in new[] { 1, 2, 3, 5, 6, 7, 8, 9, 11, 12, 14, 15, 17, 19, 20 }) Assert.False(string.IsNullOrEmpty(SourceManager.LoadAchievement(id).text));

        Assert.Equal("拖延症", SourceManager.LoadGood(0).name);
        // Goods 0 to 8 must each resolve a sprite through their image_id.
        for (int gid = 0; gid <= 8; gid++) Assert.NotNull(SourceManager.LoadGoodSprite(SourceManager.LoadGood(gid).image_id));
        List<GoodData> goods = SourceManager.LoadGoods();
        // The list of goods on offer holds 1 to 5 entries and never good 0.
        Assert.InRange(goods.Count, 1, 5);
        Assert.DoesNotContain(goods, g => g.gid == 0);
        SourceManager.LoadGoodSprite("thank");

        List<PostData> posts = SourceManager.LoadPost();
        // Eight distinct post ids are required, so duplicate entries do not count toward the
        // eight.
        Assert.Equal(8, posts.Select(p => p.id).Distinct().Count());
        // int.Parse throws when a pay value is not a whole number.
        Assert.All(posts, p => int.Parse(p.pay));
        // The result of PostJudge is discarded, so this only requires that it does not throw for
        // any post.
        Assert.All(posts, p => MathHelper.PostJudge(p));

        // Distinct counts unique strings, so repeated entries would bring the count below 5.
        Assert.Equal(5, SourceManager.LoadBiaobai().Distinct().Count());
        Assert.Equal(5, SourceManager.LoadShudong().Distinct().Count());
        GatherData gather = SourceManager.LoadGatherData("banzhang");
        Assert.Equal("班长选举", gather.title);
        // Every choice of the 班长 gather must hold exactly two texts.
        Assert.All(gather.gatherChoiceDatas, c => Assert.Equal(2, c.text.Length));
        Assert.False(string.IsNullOrWhiteSpace(SourceManager.LoadTxt("hell")));

        // Sprites: a missing one throws in LoadSprite.
        SourceManager.LoadSpriteNone();
        foreach (string club in new[] { "学生会", "极客社", "音乐社", "动漫社" }) SourceManager.LoadCommunity(club);
        foreach (string paper in new[] { "健身传单", "演讲传单" }) SourceManager.LoadPaper(paper);
        foreach (string s in new[] { "b", "g" })
        {
            // Hair 1–4, cloth 1–3 and pant 1–2 are loaded for both "b" and "g", 18 sprites in all.
            for (int i = 1; i <= 4; i++) SourceManager.LoadHair("hair_" + s + "_" + i);
            for (int i = 1; i <= 3; i++) SourceManager.LoadCloth("cloth_" + s + "_" + i);
            for (int i = 1; i <= 2; i++) SourceManager.LoadPant("pant_" + s + "_" + i);
        }
    }
}
