/*
 * Holds an empty buff list; BuffControl reads the player info and changes nothing.
 */
using UnityEngine;
public static class BuffManager
{
    public static string[] allBuffs = new string[]
    {
    };

    public static void BuffControl(WorldData worldData)
    {
        PlayerInfo playerInfo = worldData.playerInfo;
    }

}
