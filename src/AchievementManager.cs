/*
 * Records achievement ids in the game manager's unlock list; UnLock returns false for ids already
 * there and true after adding one.
 */
using UnityEngine;
using System.Collections.Generic;

public static class AchievementManager
{
    public static bool UnLock(int id)
    {
        List<int> lockId = MonoSingleton<GameManager>.Instance.achievementUnLockData.unlockId;
        if (lockId.Contains(id))
        {
            return false;
        }
        else {
            lockId.Add(id);
            return true;
        }
    }
}
