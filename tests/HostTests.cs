/*
 * Runs scene lines through the Host to check three things: a new game reaches the game screen with
 * the created player; a prefab assigned by a scene line stays inactive while copies of it act; and
 * bullets fired by a player placed in the exam background stop once the exam is closed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests : Game
{
    [Fact]
    public void NewGameReachesTheGameScreenWithThePlayer()
    {
        NewGame();

        UpRootActive up = Get<UpRootActive>();
        Assert.Equal("小明", up.person_name.text);
        Assert.Equal("学生", up.identy.text);
        Assert.Equal("软件学院", Player.xueyuan_name);
        Assert.Equal("信息安全", Player.profession);
        Assert.False(string.IsNullOrEmpty(Player.sid));
        Assert.NotEmpty(World.personDatas);
        Assert.Equal("9月", Get<SceneCalendarActive>().text.text);
        Assert.Contains("2000", Shown(up));
    }

    [Fact]
    public void APrefabLineKeepsThePrefabOutOfTheSceneWhileItsCopiesRun()
    {
        BarrageManage manage = Get<BarrageManage>();
        Transform background = Get<BarrageRootActive>().background;
        // A running boss fires or calls up minions into the background every 5 s.
        Do("BarrageManage.enemy_zhenmin_1 BarrageEZhenminActive", "wait 6");
        // After 6 s the assigned object itself has put nothing into the background.
        Assert.Equal(0, background.childCount);

        // A copy made under `barkground` runs, so the same 6 s wait now adds children.
        Object.Instantiate(manage.enemy_zhenmin_1, manage.barkground);
        Do("wait 6");
        Assert.NotEqual(0, background.childCount);
    }

    [Fact]
    public void APlayerPutInTheExamBackgroundStopsFiringWhenTheExamCloses()
    {
        NewGame();
        Do(ExamLines);
        BarrageRootActive barrage = Get<BarrageRootActive>();
        Transform bullets = Get<BarragePlayerActive>().bg_rtf;
        barrage.StartFight(BarrageTypeEnum.exam);
        Do("wait 5");
        Assert.Contains(bullets.Cast<Transform>(), b => b.gameObject.activeSelf);

        barrage.EndFight(40);
        // The bullets are counted again only after the result panel is closed with OnClick 2 and 5
        // more seconds have run.
        Do("wait 2", "BarrageRootActive.OnClick 2", "wait 5");
        Assert.DoesNotContain(bullets.Cast<Transform>(), b => b.gameObject.activeSelf);
    }
}
