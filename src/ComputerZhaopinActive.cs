using System;
using UnityEngine;

/// <summary>
/// Job panel: a post whose date has passed goes to the interview view first; otherwise posts fill
/// the slots.
/// </summary>
public class ComputerZhaopinActive : MonoBehaviour
{
    public ComputerPostActive[] computerPostActives;
    DateData dateData;
    public ComputerInterviewActive computerInterviewActive;
    public void Show()
    {
        if(dateData == null)
        {
            dateData = MonoSingleton<GameManager>.Instance.worldData.dateData;
        }
        bool hasSome = false;
        foreach (var item in MonoSingleton<PostManager>.Instance.postDatas)
        {
            // A negative SubDays result takes the interview path and stops at the first such post.
            if (dateData.SubDays(item.date) < 0)
            {
                hasSome = true;
                computerInterviewActive.Show(item);
                break;
            }
        }
        if (!hasSome)
        {
            for (int i = 0; i < computerPostActives.Length; i++)
            {
                // Slots past the post count keep whatever they showed before.
                if (i >= MonoSingleton<PostManager>.Instance.postDatas.Count)
                {
                    break;
                }
                {
                    computerPostActives[i].Show(MonoSingleton<PostManager>.Instance.postDatas[i]);
                }
            }
        }
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
