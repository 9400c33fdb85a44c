/*
 * Tests the in-game computer: messages, the shop, grades, job posts, the confession and tree-hole
 * board, goods, and the resume and interview checks. Most tests open it with
 * SceneComputerActive.OnClick and pick a window by OptionOnClick index: 1 for messages, 2 for the
 * net window with grades and jobs, and 3 for the shop. The tests then read the widgets and Player
 * back. The board test binds a local UDP listener and points NETMANAGER_ENDPOINT at it, so the
 * posts the game sends can be checked byte for byte. Goods and post checks also call
 * GoodsGetRootActive, GoodManager and MathHelper directly.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

public class ComputerTests : Game
{
    [Fact]
    public void ComputerShowsMessagesAndSwitchesWindows()
    {
        NewGame();
        Do("SceneComputerActive.OnClick", "ComputerRootActive.OptionOnClick 1");

        // One welcome message waits at the start, so both the window and the scene icon show a
        // count of 1.
        Assert.Equal("1条未读消息", Get<ComputerMessageWindow>().message.text);
        Assert.Equal("1", Get<SceneComputerActive>().text.text);
        ComputerTime time = Get<ComputerTime>();
        // The clock text is only filled in after a wait, and it then shows term and month.
        Do("wait 1");
        Assert.Equal("第1学期 9月", time.text.text);

        // ShowMessage displays the message, removes it from World.messageDatas and hides the
        // icon's count.
        Do("ComputerMessageWindow.ShowMessage");
        Assert.Contains("欢迎大家入学", Get<ComputerMessageWindow>().message.text);
        Assert.Empty(World.messageDatas);
        Assert.False(Get<SceneComputerActive>().text.gameObject.activeSelf);

        Do("ComputerRootActive.OptionOnClick 3");
        Assert.True(Get<ComputerShopWindow>().gameObject.activeSelf);
        Assert.False(Get<ComputerMessageWindow>().gameObject.activeSelf);
    }

    [Fact]
    public void ShopSellsForMoneyAndRefusesTooLittleOrNoAd()
    {
        NewGame();
        Do("SceneComputerActive.OnClick", "ComputerRootActive.OptionOnClick 3", "ComputerShopWindow.computerGoodActives[0].Buy");
        string name = Get<ComputerShopWindow>().computerGoodActives[0].good_name.text;
        int price = int.Parse(Get<ComputerShopWindow>().computerGoodActives[0].good_price.text);
        // Money is set to exactly the price, so the first purchase leaves 0 and the second one
        // must fail.
        Player.money = price;

        Do("ComputerBuyActive.Buy");
        Assert.Equal("支付成功", Get<ComputerBuyActive>().root2_text.text);
        Assert.Equal(0, Player.money);
        Assert.Equal(1, Player.playerGoodDatas.Single(g => g.goodData.name == name).count);

        Do("ComputerBuyActive.Buy");
        Assert.Equal("支付失败", Get<ComputerBuyActive>().root2_text.text);

        Player.money = 5000;
        // BuyByAds leaves both money and the stock count unchanged here.
        Do("ComputerBuyActive.BuyByAds");
        Assert.Equal(5000, Player.money);
        Assert.Equal(1, Player.playerGoodDatas.Single(g => g.goodData.name == name).count);
    }

    [Fact]
    public void AdPurchaseWithoutALazyItemSaysNoneWasUsed()
    {
        NewGame();
        Do("SceneComputerActive.OnClick", "ComputerRootActive.OptionOnClick 3", "ComputerShopWindow.computerGoodActives[0].Buy", "ComputerBuyActive.BuyByAds");
        GoodsGetRootActive goods = Get<GoodsGetRootActive>();
        Assert.NotEqual("已使用 拖延症", goods.messageUse.text);
        // After good 0 is added and a wait passes, UseGood 0 shows the 已使用 拖延症 message, which the
        // ad purchase above did not.
        Do("GoodsGetRootActive.AddGoods 0 1", "wait 3", "GoodManager.UseGood 0");
        Assert.Equal("已使用 拖延症", goods.messageUse.text);
    }

    [Fact]
    public void GradesShowTheRecord()
    {
        NewGame();
        Player.gradeData.grade = 85;
        Player.gradeData.GPA = 3.4f;
        Player.gradeData.credit = 25;
        Player.gradeData.ok_credit = 20;
        Do("SceneComputerActive.OnClick", "ComputerRootActive.OptionOnClick 2", "ComputerNetWindow.OnClick 1");

        Assert.Equal("平均成绩：85   GPA：3.4", Get<ComputerGradeActive>().grade_text.text);
        // The failed credits, 5, are credit minus ok_credit: 25 − 20.
        Assert.Equal("合格学分：20 不合格学分：5", Get<ComputerGradeActive>().credit_text.text);
    }

    [Fact]
    public void ResumeToAFittingPostAddsAnInterview()
    {
        NewGame();
        Player.abilityData.code_time = 240;
        Do("SceneComputerActive.OnClick", "ComputerRootActive.OptionOnClick 2", "ComputerNetWindow.OnClick 2");
        // The software engineer listing is found by its text instead of by an assumed index.
        int index = Array.FindIndex(Get<ComputerZhaopinActive>().texts, t => t.text.StartsWith("星火科技职位需求：软件工程师"));

        // With code_time at 240, sending the resume meets the 240-minute requirement. It shows the
        // interview offer and adds exactly one post to Player.postDatas.
        Do("ComputerZhaopinActive.CompanyClick " + index, "ComputerSendjianliRootActive.SendJianli");
        Assert.Contains("要求：编程练习240分钟以上", Get<ComputerSendjianliRootActive>().text.text);
        Assert.Equal("您已获得 星火科技 的面试资格,我们将于近日举行面试", Get<ComputerSendjianliRootActive>().messageText.text);
        Assert.Equal("星火科技", Player.postDatas.Single().companyName);
    }

    [Fact]
    public void ConfessionAndTreeHolePostsReachTheListener()
    {
        using UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        listener.Client.ReceiveTimeout = 5000;
        // The game reads its target as host:port from this environment variable.
        Environment.SetEnvironmentVariable("NETMANAGER_ENDPOINT", "127.0.0.1:" + ((IPEndPoint)listener.Client.LocalEndPoint).Port);
        IPEndPoint from = null;

        Do("ComputerBSRootActive.computerBSSinglerActives 5", "ComputerBiaobaiActive.OnPointerClick");
        // The fifth board entry starts with 表白5.
        Assert.StartsWith("表白5：", Get<ComputerBSRootActive>().computerBSSinglerActives[4].text.text);
        Do("ComputerBSRootActive.inputField 我喜欢你", "ComputerBSRootActive.SendMessage");
        // Each post arrives as one UTF-8 datagram made of the board kind, a bar and the typed
        // text.
        Assert.Equal("表白|我喜欢你", Encoding.UTF8.GetString(listener.Receive(ref from)));

        Do("ComputerShudongAcitve.OnPointerClick", "ComputerBSRootActive.inputField 期末好难", "ComputerBSRootActive.SendMessage");
        Assert.Equal("树洞|期末好难", Encoding.UTF8.GetString(listener.Receive(ref from)));
        Assert.True(Get<ComputerSendCall>().gameObject.activeSelf);
        // Sending shows the send-call widget and empties the input field.
        Assert.Equal("", Get<ComputerBSRootActive>().inputField.text);
    }

    [Fact]
    public void ShopDrawsFiveDistinctGoodsButNeverTheToken()
    {
        // LoadGoods draws at random, so it is checked 20 times. Each draw must give five distinct
        // gids, all in 1 to 8, which leaves out gid 0.
        for (int i = 0; i < 20; i++)
        {
            int[] gids = SourceManager.LoadGoods().Select(g => g.gid).ToArray();
            Assert.Equal(5, gids.Distinct().Count());
            Assert.All(gids, gid => Assert.InRange(gid, 1, 8));
        }
    }

    [Fact]
    public void EachGoodHasItsEffectAndUseSpendsOne()
    {
        NewGame();
        GoodsGetRootActive goods = Get<GoodsGetRootActive>();
        AbilityData a = Player.abilityData;
        StatusData s = Player.statusData;
        // From these start values, adding gids 1 to 8 once each takes completion from 95 to 100,
        // draw time from 0 to 50, code from 0 to 20 and study from 0 to 30. Inspiration and
        // happiness go from 50 to 70, and pressure from 3 to 0.
        a.completion = 95; a.draw_time = 0; a.code_time = 0; a.GEE_time = 0; s.inspiration = 50; s.happy = 50; s.perssure = 3;
        for (int gid = 1; gid <= 8; gid++) goods.AddGoods(SourceManager.LoadGood(gid), 1);

        Assert.Equal(100, a.completion);
        Assert.Equal(50, a.draw_time);
        Assert.Equal(20, a.code_time);
        Assert.Equal(30, a.GEE_time);
        Assert.Equal(70, s.inspiration);
        Assert.Equal(70, s.happy);
        Assert.Equal(0, s.perssure);

        // Two of gid 0 are stacked as a single entry with count 2. UseGood returns true while one
        // is left and false once none is, and the entry is removed at zero.
        goods.AddGoods(0, 2);
        Assert.Equal(2, Player.playerGoodDatas.Single(g => g.goodData.gid == 0).count);
        Assert.True(Get<GoodManager>().UseGood(0));
        Assert.True(Get<GoodManager>().UseGood(0));
        Assert.False(Get<GoodManager>().UseGood(0));
        Assert.DoesNotContain(Player.playerGoodDatas, g => g.goodData.gid == 0);

        // In October, a chat with a classmate run for Engine.Run(3) removes gid 8 and shows the
        // 增高鞋垫 achievement.
        World.dateData.mouth = 10;
        Get<ChatManager>().ChatInit(World.personDatas.First(p => p.identity == "同学"));
        Engine.Run(3);
        Assert.DoesNotContain(Player.playerGoodDatas, g => g.goodData.gid == 8);
        Assert.Equal("长高了：增高鞋垫被同学发现", Get<AchievementRootActive>().text.text);
    }

    [Fact]
    public void ResumeCheckReadsNameCommaMinutes()
    {
        NewGame();
        PostData coder = SourceManager.LoadPost().Single(p => p.id == 1);
        PostData painter = SourceManager.LoadPost().Single(p => p.id == 2);
        PostData clerk = SourceManager.LoadPost().Single(p => p.id == 7);

        // The coder post needs 240 code minutes, so 239 fails and 240 passes. The painter post
        // fails with no draw time, and the clerk post passes as things stand.
        Player.abilityData.code_time = 239;
        Assert.False(MathHelper.PostJudge(coder));
        Player.abilityData.code_time = 240;
        Assert.True(MathHelper.PostJudge(coder));
        Assert.False(MathHelper.PostJudge(painter));
        Assert.True(MathHelper.PostJudge(clerk));
    }

    [Fact]
    public void InterviewCheckReadsNameColonLevel()
    {
        NewGame();
        // Speech and looks are both 100, so the coder interview turns on code_level alone: 0 fails
        // and 1 passes.
        Player.speech = 100;
        Player.looks = 100;
        PostData coder = SourceManager.LoadPost().Single(p => p.id == 1);

        Player.postDatas.Add(coder);
        Do("EventCardRoot.ShowMianshiEvent", "EventCardRoot.EventDone 0");
        Assert.Contains("面试没有通过。", Shown(Get<EventCardRoot>()));

        Player.abilityData.code_level = 1;
        // postDatas is cleared before the coder post is added back, so ShowMianshiEvent finds only
        // this one interview.
        Player.postDatas.Clear();
        Player.postDatas.Add(coder);
        Do("EventCardRoot.ShowMianshiEvent", "EventCardRoot.EventDone 0");
        Assert.Contains("面试通过，拿到了offer！", Shown(Get<EventCardRoot>()));
    }
}
