/*
 * Saves a small world with a player and a date, then loads it back and checks that the player's
 * fields and the month come through unchanged.
 */
using Xunit;

public class SaveTests : Game
{
    [Fact]
    public void SavedPlayerComesBack()
    {
        PlayerInfo player = new PlayerInfo { name = "小明", sex = SexEnum.girl, money = 321, sid = "2024001" };
        WorldData world = new WorldData { playerInfo = player, dateData = new DateData { term = 3, mouth = 10 } };

        // SavesaveData is expected to return true when the write succeeds.
        Assert.True(SourceManager.SavesaveData(new SaveData(world)));
        SaveData loaded = SourceManager.LoadSaveData();

        Assert.Equal("小明", loaded.worldData.playerInfo.name);
        Assert.Equal(SexEnum.girl, loaded.worldData.playerInfo.sex);
        Assert.Equal(321, loaded.worldData.playerInfo.money);
        Assert.Equal("2024001", loaded.worldData.playerInfo.sid);
        Assert.Equal(10, loaded.worldData.dateData.mouth);
    }
}
