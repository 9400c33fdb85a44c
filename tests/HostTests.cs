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
}
