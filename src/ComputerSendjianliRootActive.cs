/*
 * Application dialog for one job post. Show refuses a post whose id is already in postDatas and
 * shows an error box instead. Otherwise it fills a summary of the post and unfolds the dialog.
 * SendJianli records the post, asks MathHelper.PostJudge whether the player qualifies, adds a
 * passing post to the player's own list and unfolds a result box. CloseSendMessage hides that box
 * and folds the dialog. ClearPostDatas empties the record, so every post can be applied for again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
public class ComputerSendjianliRootActive : MonoBehaviour
{
    public Text text;
    /// <summary>
    /// Post from the last Show; SendJianli applies for this one.
    /// </summary>
    PostData postData;
    public GameObject messageroot;
    public GameObject errormessageroot;
    public Text messageText;
    /// <summary>
    /// Posts already applied for, each sendable once until ClearPostDatas; the list is created on
    /// demand when null.
    /// </summary>
    public List<PostData> postDatas;
    public void Show(PostData postData)
    {
        this.postData = postData;
        if (postDatas == null)
        {
            postDatas = new List<PostData>();
        }
        // Matching is by id, so a new PostData with a used id is still refused. In that case the
        // dialog itself stays hidden.
        foreach (var item in postDatas)
        {
            if(item.id == postData.id)
            {
                ShowErrorMessage();
                return;
            }
        }

        gameObject.SetActive(true);
        // 30 is only the starting capacity; the builder grows as needed.
        StringBuilder stringBuilder = new StringBuilder(30);
        stringBuilder.Append("公司：");
        stringBuilder.Append(postData.companyName);
        stringBuilder.Append("\n职位：");
        stringBuilder.Append(postData.postName);
        stringBuilder.Append("\n薪酬：");
        stringBuilder.Append(postData.pay);
        stringBuilder.Append("\n要求：");
        stringBuilder.Append(postData.ability_detail);
        text.text = stringBuilder.ToString();
        StopAllCoroutines();
        StartCoroutine(ShowCor());
    }
    IEnumerator ShowCor()
    {
        // Unfolds from flat by 30% every 0.02 s until y passes 0.95, then snaps to full size.
        transform.localScale = new Vector3(1,0,1);
        Vector3 tar = new Vector3(1, 1, 1);
        while (transform.localScale.y < 0.95f)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        transform.localScale = tar;
    }
    
    public void ClearPostDatas()
    {
        if(postDatas == null)
        {
            postDatas = new List<PostData>();
        }
        postDatas.Clear();
    }
    public void ShowErrorMessage()
    {
        errormessageroot.SetActive(true);
    }
    public void CloseErrorMessage()
    {
        errormessageroot.SetActive(false);
    }
    public void SendJianli()
    {
        
        StopAllCoroutines();
        StartCoroutine(ShowMessageCor());
    }
    IEnumerator ShowMessageCor()
    {
        if (postDatas == null)
        {
            postDatas = new List<PostData>();
        }
        // The post is recorded before judging, so a failed application also blocks a resend.
        postDatas.Add(postData);
        if (MathHelper.PostJudge(postData))
        {
            // Only passing posts go into playerInfo.postDatas.
            MonoSingleton<GameManager>.Instance.worldData.playerInfo.postDatas.Add(postData);
            messageText.text = "您已获得 " + postData.companyName + " 的面试资格,我们将于近日举行面试";
        }
        else
        {
            messageText.text = "您不适合这个职位";
        }
        messageroot.transform.localScale = new Vector3(1, 0, 1);
        Vector3 tar = new Vector3(1, 1, 1);
        messageroot.SetActive(true);
        while (messageroot.transform.localScale.y < 0.9f)
        {
            messageroot.transform.localScale = Vector3.Lerp(messageroot.transform.localScale, tar, 0.3f);
            yield return new WaitForSeconds(0.02f);
        }
        messageroot.transform.localScale = tar;
    }
    public void CloseSendMessage()
    {
        messageroot.SetActive(false);
        // The dialog is folded flat rather than deactivated; the next Show unfolds it from flat
        // again.
        Close();
    }
    public void Close()
    {
        // Stops any unfold still running, since both coroutines write transform.localScale.
        StopAllCoroutines();
        StartCoroutine(CloseCor());
    }
    IEnumerator CloseCor()
    {
        Vector3 tar = new Vector3(1, 0, 1);
        while (transform.localScale.y > 0.1f)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        transform.localScale = tar;
    }
}
