/*
 * Message window of the computer. It shows how many messages are waiting. On ShowMessage it folds
 * the message panel shut, swaps in the first message, unfolds the panel and then removes that
 * message from worldData. Every count change is passed to sceneComputerActive.Fresh, so the
 * in-scene computer matches. Open and Close extend the base window to also show and hide the
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ComputerMessageWindow : ComputerWindowActive
{
    public Text message;
    public Image message_image;
    public SceneComputerActive sceneComputerActive;
    public override void Open()
    {
        base.Open();
        message_image.gameObject.SetActive(true);
        FreshMessage();
    }
    public void FreshMessage()
    {
        int messageDatasCount = MonoSingleton<GameManager>.Instance.worldData.messageDatas.Count;
        if (messageDatasCount == 0)
        {
            message.text = "暂无消息";
        }
        else
        {
            message.text = messageDatasCount + "条未读消息";
        }
        sceneComputerActive.Fresh(messageDatasCount);
    }
    public void ShowMessage()
    {
        message_image.gameObject.SetActive(true);
        // Restarting stops a half-run fold, so repeated clicks never run two folds on one panel.
        StopAllCoroutines();
        StartCoroutine(ShowMessageCor());
    }
    IEnumerator ShowMessageCor()
    {
        // Alpha is set to 1 and the colour is kept.
        message.color = new Color(message.color.r, message.color.g, message.color.b, 1);
        Vector3 tar = new Vector3(1, 0, 1);
        // Scale y folds toward 0 by 30% every 0.02 s until it falls below 0.05, then snaps to 0.
        // The text changes while the panel is flat.
        while (message_image.transform.localScale.y > 0.05f)
        {
            message_image.transform.localScale = Vector3.Lerp(message_image.transform.localScale,tar,0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        message_image.transform.localScale = tar;
        List<MessageData> messageDatas = MonoSingleton<GameManager>.Instance.worldData.messageDatas;
        if(messageDatas.Count > 0)
        {
            // Messages added with Add land at the end, so index 0 is the earliest message still
            // held.
            message.text = messageDatas[0].source + ":\n" + messageDatas[0].main_text + "\n   " + messageDatas[0].dateTime;
        }
        else
        {
            message.text = "暂无消息";
        }
        
        tar = new Vector3(1, 1, 1);
        while (message_image.transform.localScale.y < 0.95f)
        {
            message_image.transform.localScale = Vector3.Lerp(message_image.transform.localScale, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        message_image.transform.localScale = tar;
        // Removal waits until the message is fully shown, so the count sent below already excludes
        // it. Two clicks with two messages show both and leave 0.
        if (messageDatas.Count > 0)
        {
            messageDatas.RemoveAt(0);
        }
        sceneComputerActive.Fresh(messageDatas.Count);
    }
    public override void Close()
    {
        base.Close();
        message_image.gameObject.SetActive(false);
    }
}
