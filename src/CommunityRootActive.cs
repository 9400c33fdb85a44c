/*
 * Lets the player browse a fixed ring of four communities and join one. Show resets to the first
 * entry, opens the panel and keeps a callback. GoLeft and GoRight step around the ring, update the
 * title and image, and play a wipe by driving the "k" and "b" floats of a material. Join stores a
 * new CommunityData on the player, refreshes the top bar, posts a notice and a welcome message,
 * and appends two people to personDatas. Join and Close then both run the callback and hide the
 * panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CommunityRootActive : MonoBehaviour
{
    /// <summary>
    /// This array sets the browse order, and Show always starts at entry 0.
    /// </summary>
    static string[] communitys = new string[] { "学生会", "极客社", "音乐社", "动漫社" };
    public Text title;
    public Image image;
    public GameObject root;
    public GameObject mask;
    public UpRootActive upRootActive;
    public Material material;
    /// <summary>
    /// Callback given to Show; it runs when the panel is left through Join or Close.
    /// </summary>
    Action action;
    int index;
    public void Show(WorldData worldData,Action action)
    {
        index = 0;
        image.sprite = SourceManager.LoadCommunity(communitys[index]);
        title.text = communitys[index];
        mask.SetActive(true);
        root.SetActive(true);
        this.action = action;
    }
    public void GoRight()
    {
        index++;
       // Stepping right from the last entry wraps to the first.
       if(index >= communitys.Length)
       {
            index = 0;
       }
        title.text = communitys[index];
        image.sprite = SourceManager.LoadCommunity(communitys[index]);
        StopAllCoroutines();
        StartCoroutine(GoRightCor());
    }
    IEnumerator GoLeftCor()
    {
        // Both floats start at 1.1. "b" eases first, then "k", each moving 30% of the way toward
        // -0.1 every 0.02 s until it drops below 0. Aiming past 0 is what ends each loop: from 1.1
        // this takes seven steps.
        material.SetFloat("k", 1.1f);
        material.SetFloat("b", 1.1f);
        float k = 1.1f;
        while (k >= 0)
        {
            k = Mathf.Lerp(k, -0.1f, 0.3f);
            material.SetFloat("b", k);
            yield return new WaitForSeconds(0.02f);
        }
        k = 1.1f;
        while (k >= 0)
        {
            k = Mathf.Lerp(k, -0.1f, 0.3f);
            material.SetFloat("k", k);
            yield return new WaitForSeconds(0.02f);
        }
    }

    public void GoLeft()
    {
        index--;

        if (index < 0)
        {
            // Stepping left from the first entry wraps to the last.
            index = communitys.Length-1;
        }
        title.text = communitys[index];
        image.sprite = SourceManager.LoadCommunity(communitys[index]);
        // Stopping first halts a half-played wipe, so two coroutines never write the same material
        // floats.
        StopAllCoroutines();
        StartCoroutine(GoLeftCor());
    }
    IEnumerator GoRightCor()
    {
        // Mirror of GoLeftCor: both floats start at -0.05, then "k" and afterwards "b" ease toward
        // 1.1 until they pass 1, about seven steps each. The target above 1 lets each loop finish.
        material.SetFloat("k", -0.05f);
        material.SetFloat("b", -0.05f);
        float k = -0.05f;
        while(k <= 1)
        {
            k = Mathf.Lerp(k, 1.1f, 0.3f);
            material.SetFloat("k", k);
            yield return new WaitForSeconds(0.02f);
        }
        k = -0.05f;
        while (k <= 1)
        {
            k = Mathf.Lerp(k, 1.1f, 0.3f);
            material.SetFloat("b", k);
            yield return new WaitForSeconds(0.02f);
        }
    }
    public void Close()
    {
        // Leaving without joining hands the deck on, as Join does.
        if(action != null)
        {
            action.Invoke();
        }
        root.SetActive(false);
        mask.SetActive(false);
    }
    public void Join()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio("按钮");
        // The CommunityData is built from the name alone; it also supplies the two people added
        // below.
        CommunityData communityData = new CommunityData(communitys[index]);
        MonoSingleton<GameManager>.Instance.worldData.playerInfo.communityData = communityData;
        upRootActive.FreshCommunity(communityData);
        MonoSingleton<NoticeRootActive>.Instance.Show("成功加入 " + communitys[index]);
        MonoSingleton<GameManager>.Instance.worldData.messageDatas.Add(new MessageData(communitys[index],"欢迎加入" + communitys[index] + "！","1月"));
        // Both people are appended at the end of personDatas.
        MonoSingleton<GameManager>.Instance.worldData.personDatas.Add(communityData.buzhang);
        MonoSingleton<GameManager>.Instance.worldData.personDatas.Add(communityData.zhuxi);
        if(action != null)
        {
            action.Invoke();
        }
        root.SetActive(false);
        mask.SetActive(false);
    }
}
