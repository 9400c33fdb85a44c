/*
 * Holds two static five-entry lists of personality traits, where each entry in the second list is
 * the opposite of the entry at the same index in the first.
 */
using UnityEngine;
using System;

public static class DispositionBaseData
{
    public static string[] disposions_up = { "乐观", "冷静", "耐心", "自信", "外向" };
    public static string[] disposions_down = { "悲观", "冲动", "急躁", "自卑", "内向" };

    public static string[] DisposionsGen() {
        UnityEngine.Random.Range(0, disposions_up.Length);
        return null;
    }
}
