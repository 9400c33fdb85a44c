/*
 * Shows a flyer panel with two choice buttons, slides it in from the right, and applies the chosen
 * button's effect to the player. Show loads the flyer's texts and sprite from the fixed table in
 * PaperDataGen. OnClick then passes the button index to PaperHandle, which spends money and raises
 * a stat for the first button, runs the optional callback and hides the panel. Show sets paperData
 * and curAction and PaperHandle reads them, so Show must run before any button click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PaperRoot : MonoBehaviour
{
    public Image paperImage;
    public GameObject root;

    public Text button1;
    public Text button2;
    private PaperData paperData;
    /// <summary>
    /// Callback run once after a button is handled, whether or not the purchase went through;
    /// Show(int) clears it so a callback from an earlier flyer cannot fire again.
    /// </summary>
    private Action curAction;

    public GameObject mask;

    public void Show(int id)
    {
        curAction = null;
        paperData = PaperDataGen(id);
        button1.text = paperData.button1;
        button2.text = paperData.button2;
        paperImage.sprite = SourceManager.LoadPaper(paperData.paper_id);

        // The mask and root are hidden at different points: root at the end of PaperHandle, the
        // mask in OnClick right after it.
        mask.SetActive(true);
        root.SetActive(true);
        StartCoroutine(ShowCor());
    }

    public void Show(int id, Action t)
    {
        curAction = t;

        paperData = PaperDataGen(id);
        button1.text = paperData.button1;
        button2.text = paperData.button2;
        paperImage.sprite = SourceManager.LoadPaper(paperData.paper_id);

        mask.SetActive(true);
        root.SetActive(true);
        StartCoroutine(ShowCor());
    }

    /// <summary>
    /// Slides in from x = 2000, halving the distance every 0.02 s: 2000, 1000, 500 and so on down
    /// to 7.8 after eight steps, which ends the loop; the panel then snaps to zero.
    /// </summary>
    private IEnumerator ShowCor()
    {
        transform.localPosition = new Vector3(2000, 0, 0);

        while (transform.localPosition.x > 10)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 0.5f);

            yield return new WaitForSeconds(0.02f);
        }

        transform.localPosition = Vector3.zero;
    }

    public void OnClick(int index)
    {
        PaperHandle(index);
        mask.SetActive(false);
    }

    /// <summary>
    /// Only ids 1 and 2 build data; any other id returns null.
    /// </summary>
    private PaperData PaperDataGen(int id)
    {
        PaperData paperData = null;

        if(id == 1)
        {
            paperData = new PaperData(1, "健身传单", "办健身卡", "扔掉传单");
        }

        if(id == 2)
        {
            paperData = new PaperData(2, "演讲传单", "参加", "扔掉传单");
        }

        return paperData;
    }

    private void PaperHandle(int index)
    {
        // Only index 0 has an effect; any other index skips both branches and just runs the
        // callback and closes the panel.
        if (paperData.id == 1 && index == 0)
        {
            // The test is subtract-then-compare-with-zero, so a player can spend down to exactly
            // 0: money 298 passes and leaves 0, while 297 is refused.
            if (MonoSingleton<GameManager>.Instance.playerInfo.money - 298 >= 0)
            {
                MonoSingleton<GameManager>.Instance.playerInfo.money -= 298;
                MonoSingleton<UpRootActive>.Instance.money.Fresh(MonoSingleton<GameManager>.Instance.playerInfo.money);
                MonoSingleton<GameManager>.Instance.playerInfo.looks += 5;
                // The top bar shows the status copy of looks, so that copy rises too.
                EventManager.FreshLooks(5);
                MonoSingleton<UpRootActive>.Instance.looks.Fresh(MonoSingleton<GameManager>.Instance.playerInfo.statusData.looks);
                MonoSingleton<NoticeRootActive>.Instance.ShowAbility("魅力 提升");
            }
            else
            {
                MonoSingleton<NoticeRootActive>.Instance.Show("钱不够", true);
            }
        }

        if(paperData.id == 2 && index == 0)
        {
            if(MonoSingleton<GameManager>.Instance.playerInfo.money-399 >= 0)
            {
                MonoSingleton<GameManager>.Instance.playerInfo.money -= 399;
                MonoSingleton<UpRootActive>.Instance.money.Fresh(MonoSingleton<GameManager>.Instance.playerInfo.money);
                // Speech is raised on playerInfo only, with no top-bar refresh like the one done
                // for looks.
                MonoSingleton<GameManager>.Instance.playerInfo.speech += 5;
                MonoSingleton<NoticeRootActive>.Instance.ShowAbility("演讲 提升");
            }
            else
            {
                MonoSingleton<NoticeRootActive>.Instance.Show("钱不够", true);
            }
        }

        if(curAction!=null)
        {
            curAction();
        }

        root.SetActive(false);
    }
}
