using System.Linq;
using System.Reflection;
using Together;
using UnityEngine;
using Xunit;

public class BarrageTests : Game
{
    /// <summary>Plays term 1 to December and the deck's forced cards until the exam card shows.</summary>
    static void ToExamCard()
    {
        NewGame();
        Do("EventCardRoot.Close", "EventCardRoot.Close", "EventCardRoot.Close", "EventCardRoot.Show");
        for (int i = 0; i < 3 && Get<EventCardRoot>().text.text != "期末考试开始了！"; i++) Do("EventCardRoot.EventDone 0");
        Assert.Equal("期末考试开始了！", Get<EventCardRoot>().text.text);
    }

    [Fact]
    public void ExamFromEvent23StoresTheScoreAndGoesBackToTheDeck()
    {
        UnityEngine.Random.InitState(8);
        ToExamCard();
        // What the real scene holds: the README's exam lines, and a 0-100 timing bar.
        Do(ExamLines);
        BarrageManage manage = Get<BarrageManage>();
        manage.barrageTimingActive.time_slider.maxValue = 100;

        Do("EventCardRoot.EventDone 0", "wait 5");
        BarrageRootActive barrage = Get<BarrageRootActive>();
        Assert.True(Get<MainCameraManager>().bloomEffect.enabled);
        Assert.InRange(manage.barrageTimingActive.time_slider.value, 1, 99);
        Assert.Equal(3, manage.barkground.Cast<Transform>().Count());
        // The left button (its direction stored in the scene) steers the ship, which keeps firing.
        BarragePlayerActive player = Get<BarragePlayerActive>();
        player.left_border.localPosition = new Vector3(-300, 0, 0);
        Get<BarrageDirButton>().playerDirEnum = PlayerDirEnum.left;
        Do("BarrageDirButton.OnPointerDown", "BarrageDirButton.OnPointerUp");
        Assert.Equal(-300, player.transform.localPosition.x);
        Assert.True(player.bg_rtf.Cast<Transform>().Count() > 5);

        // No collisions: every wave ends by its timer (10+10+10+30+30 countdown s, stretched by the 0.05 s waits), then the score shows.
        Do("wait 115");
        Assert.True(barrage.done_root.activeSelf);
        Assert.Equal(5, Player.abilityData.barrage_score);   // 0 kills, +5 for no damage
        Assert.Equal("5", barrage.score_text.text);

        Do("BarrageRootActive.OnClick 2");
        Assert.False(barrage.done_root.activeSelf);
        Assert.False(Get<MainCameraManager>().bloomEffect.enabled);
        Assert.NotEqual("期末考试开始了！", Get<EventCardRoot>().text.text);
        // Closing December grades the term from the barrage score and the regular grade.
        Do("EventCardRoot.Close");
        Assert.Equal((int)(5 * 0.7f + 100 * 0.3f), Player.gradeData.termGradeDatas[0].grade);
    }

    [Fact]
    public void RetryUsesOneLazyItemOrElseAsksForTheBarrageAd()
    {
        NewGame();
        BarrageRootActive barrage = Get<BarrageRootActive>();
        BarragePlayerActive player = Get<BarragePlayerActive>();
        barrage.StartFight(BarrageTypeEnum.exam);
        barrage.EndFight(40);
        Do("wait 2", "GoodsGetRootActive.AddGoods 0 1");
        BarragePlayerData before = player.barragePlayerData;

        Do("BarrageRootActive.OnClick 1");
        Assert.Empty(Player.playerGoodDatas);
        Assert.False(barrage.done_root.activeSelf);
        Assert.NotSame(before, player.barragePlayerData);
        Assert.Equal("已使用 拖延症", Get<GoodsGetRootActive>().messageUse.text);

        // Without one an ad is asked for; the stand-in has none, and the failure callback restarts.
        barrage.EndFight(40);
        Do("wait 2");
        string asked = null;
        var fail = TGSDK.AdShowFailedCallback;
        TGSDK.AdShowFailedCallback = (scene, name, error) => { asked = scene; fail(scene, name, error); };
        before = player.barragePlayerData;
        Do("BarrageRootActive.OnClick 1");
        TGSDK.AdShowFailedCallback = fail;
        Assert.Equal("YOUR_BARRAGE_SCENE_ID", asked);
        Assert.Empty(Player.playerGoodDatas);
        Assert.False(barrage.done_root.activeSelf);
        Assert.NotSame(before, player.barragePlayerData);
    }

    [Fact]
    public void AnEnemyDiesOnceAndANormalFightScoresFromZero()
    {
        NewGame();
        Do(ExamLines);
        Do("BarrageManage.enemy_xuanze_1 BarrageEXuanzeActive");
        Player.abilityData.completion = 50;
        Get<BarrageRootActive>().StartFight(BarrageTypeEnum.exam);
        Do("wait 3");
        BarrageManage manage = Get<BarrageManage>();
        BarrageEXuanzeActive[] wave = manage.barkground.GetComponentsInChildren<BarrageEXuanzeActive>();
        Assert.Equal(3, wave.Length);

        // Two bullets hit the first enemy in one frame (the engine's physics, not run here), one hits the second.
        MethodInfo hit = typeof(BarrageEXuanzeActive).GetMethod("OnTriggerEnter2D", BindingFlags.NonPublic | BindingFlags.Instance);
        Collider2D bullet = new GameObject("bullet") { tag = "Player_bullet" }.AddComponent<BoxCollider2D>();
        hit.Invoke(wave[0], new object[] { bullet });
        hit.Invoke(wave[0], new object[] { bullet });
        hit.Invoke(wave[1], new object[] { bullet });
        Do("wait 1");
        Assert.Equal(new[] { wave[2] }, manage.barkground.GetComponentsInChildren<BarrageEXuanzeActive>());

        // The wave cleared in time scores 10; a normal fight after it starts again from 0.
        hit.Invoke(wave[2], new object[] { bullet });
        Do("wait 1");
        manage.Fight(BarrageTypeEnum.normal);
        Do("wait 1");
        Assert.Equal(0, manage.EndFight());
    }

    [Fact]
    public void EnemyLevelFallsAsThePlayersCompletionRises()
    {
        NewGame();
        BarrageRootActive barrage = Get<BarrageRootActive>();
        foreach (var (completion, level) in new[] { (85, 1), (60, 2), (59, 3), (20, 4), (0, 5), (-1, 0) })
        {
            Player.abilityData.completion = completion;
            barrage.StartFight(BarrageTypeEnum.exam);
            Assert.Equal(level, barrage.barrageEnemyData.level);
        }
        Player.abilityData.completion = 85;
        barrage.StartFight(BarrageTypeEnum.normal);
        Assert.Equal(0, barrage.barrageEnemyData.level);
    }

    [Fact]
    public void SubsideEffectDistortsTheScreenAndStops()
    {
        SubsideSceneEffect subside = Get<MainCameraManager>().GetComponent<SubsideSceneEffect>();
        Do("MainCameraManager.ShowSubsideEffect");
        Assert.True(subside.enabled);
        Assert.InRange(subside.mmm.GetFloat("_cubicDistortion"), 0.89f, 0.9f);
        Do("MainCameraManager.StopSubSideEffect");
        Assert.False(subside.enabled);
        Assert.Equal(0f, subside.mmm.GetFloat("_cubicDistortion"));
    }
}
