/*
 * Pairs an achievement's display text with its numeric id.
 */
using UnityEngine;

public class AchievementData
{
    public string text;
    public int id;
    public AchievementData(string text,int id)
    {
        this.text = text;
        this.id = id;
    }
}
