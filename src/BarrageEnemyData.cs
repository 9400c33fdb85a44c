/*
 * Holds the fight type and a difficulty level from 1 to 5; enemies read the level in Start to pick
 * their fire interval and red chance.
 */
using UnityEngine;

public class BarrageEnemyData
{
    public BarrageTypeEnum barrageTypeEnum;
    public int level;
    public BarrageEnemyData(PlayerInfo playerInfo, BarrageTypeEnum barrageTypeEnum)
    {
        this.barrageTypeEnum = barrageTypeEnum;
        // Only exam fights get a level, and lower completion gives a harder level. For example,
        // completion 65 passes only the 60–80 test and gives level 2. Normal fights and negative
        // completion leave level at 0.
        if (barrageTypeEnum == BarrageTypeEnum.exam) //如果是考试
        {
            if (playerInfo.abilityData.completion >= 80)
            {
                level = 1;
            }
            if (playerInfo.abilityData.completion >= 60 && playerInfo.abilityData.completion < 80)
            {
                level = 2;
            }
            if (playerInfo.abilityData.completion >= 40 && playerInfo.abilityData.completion < 60)
            {
                level = 3;
            }
            if (playerInfo.abilityData.completion >= 20 && playerInfo.abilityData.completion < 40)
            {
                level = 4;
            }
            if (playerInfo.abilityData.completion >= 0 && playerInfo.abilityData.completion < 20)
            {
                level = 5;
            }
        }
    }
}
