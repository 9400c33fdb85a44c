/*
 * Serializable list of unlocked achievement ids, which starts empty.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class AchievementUnLockData
{
    public List<int> unlockId;

    public AchievementUnLockData()
    {
        this.unlockId = new List<int>();
    }
}
