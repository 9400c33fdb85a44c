/*
 * Job list. Show loads the posts from SourceManager and writes one summary per text slot.
 * CompanyClick opens the application dialog for the post at the given index.
 */
using System.Collections.Generic;
using UnityEngine;


public class ComputerZhaopinActive : MonoBehaviour
{
    private List<PostData> postDatas;
    public ComputerSendjianliRootActive computerSendjianliRootActive;
    public UnityEngine.UI.Text[] texts;
    public void Show()
    {
        gameObject.SetActive(true);

        // 加载岗位数据
        postDatas = SourceManager.LoadPost();

        // Slot i shows post i, so the loaded list needs at least as many posts as there are texts.
        int count = 0;
        foreach(var t in texts)
        {
            t.text = postDatas[count].companyName + "职位需求：" + postDatas[count].postName + " 薪酬：" + postDatas[count].pay;
            count++;
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    private bool AbilityJudge(string ability)
    {

        return true;
    }

    /// <summary>
    /// Show must have run first, because postDatas is null before it; index must be a valid
    /// position in that list.
    /// </summary>
    public void CompanyClick(int index)
    {

        computerSendjianliRootActive.Show(postDatas[index]);
        

    }
}
