/*
 * Queued banner notices: every Show variant wraps its text and a style kind in a NoticeData and
 * passes it to ShowNotice. ShowNotice appends it to noticeDatas and starts playback only when
 * nothing is showing. ShowCor plays the head of the queue with its sound, colour, camera effect, a
 * pop-in and a one-second hold. The banner's width then shrinks away, the item is removed and the
 * next one starts. isShowing keeps a single playback chain running at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Text and style kind of one queued notice.
/// </summary>
public class NoticeData
{
    public string text;
    public NoticeEnum noticeEnum;
    public NoticeData(string text, NoticeEnum noticeEnum)
    {
        this.text = text;
        this.noticeEnum = noticeEnum;
    }
}
public class NoticeRootActive : MonoSingleton<NoticeRootActive>
{
    public Image image;
    public Text text;
    public GameObject root;
    public Color success_color;
    public Color fail_color;
    public Color shujia_color;
    public Color hanjia_color;
    public Color love_color;
    public Color ability_color;

    /// <summary>
    /// Full banner width, which each notice restores before shrinking it to zero.
    /// </summary>
    private float width;
    private RectTransform imageRect;
    private List<NoticeData> noticeDatas;
    private bool isShowing = false;
    private void Start()
    {
        // imageRect and width are cached here, and ShowCor uses both, so notices depend on Start
        // having run.
        imageRect = image.GetComponent<RectTransform>();
        width = imageRect.rect.width;
    }
    public void Show(string ss)
    {
        NoticeData n = new NoticeData(ss, NoticeEnum.success);
        ShowNotice(n);
    }
    /// <summary>
    /// The bool's value is not read: any call to this overload makes a fail notice.
    /// </summary>
    public void Show(string ss, bool fail)
    {
        NoticeData n = new NoticeData(ss, NoticeEnum.fail);
        ShowNotice(n);
    }
    public void ShowHanjia()
    {
        NoticeData n = new NoticeData("寒 假 ！", NoticeEnum.hanjia);
        ShowNotice(n);
    }
    public void ShowShujia()
    {
        NoticeData n = new NoticeData("暑 假 ！", NoticeEnum.shujia);
        ShowNotice(n);
    }
    public void ShowAbility(string ss)
    {
        NoticeData n = new NoticeData(ss, NoticeEnum.ability);
        ShowNotice(n);
    }
    public void ShowPink(string ss)
    {
        NoticeData n = new NoticeData(ss, NoticeEnum.love);
        ShowNotice(n);
    }
    private void ShowNotice(NoticeData noticeData)
    {        
        // The list is created on first use, so a notice can be queued whenever it arrives.
        if (noticeDatas == null)
        {
            noticeDatas = new List<NoticeData>();
        }
        noticeDatas.Add(noticeData);
        // While a notice is playing, the new one just waits in the list; the running ShowCor picks
        // it up when it finishes.
        if (isShowing)
        {
            return;
        }
        StartCoroutine(ShowCor(noticeDatas[0]));
    }
    private void NoticeStyleLoad(NoticeData noticeData)
    {
        // The fail kind gets the gray camera effect; each other kind listed here gets the white
        // effect plus its own colour.
        if (noticeData.noticeEnum == NoticeEnum.fail)
        {
            MonoSingleton<MainCameraManager>.Instance.ShowStretchGrayEffect(null);
            image.color = fail_color;
        }
        if(noticeData.noticeEnum == NoticeEnum.success)
        {
            MonoSingleton<MainCameraManager>.Instance.ShowStretchWhiteEffect(null);
            image.color = success_color;
        }
        if (noticeData.noticeEnum == NoticeEnum.hanjia)
        {
            MonoSingleton<MainCameraManager>.Instance.ShowStretchWhiteEffect(null);
            image.color = hanjia_color;
        }
        if (noticeData.noticeEnum == NoticeEnum.shujia)
        {
            MonoSingleton<MainCameraManager>.Instance.ShowStretchWhiteEffect(null);
            image.color = shujia_color;
        }
        if (noticeData.noticeEnum == NoticeEnum.love)
        {
            MonoSingleton<MainCameraManager>.Instance.ShowStretchWhiteEffect(null);
            image.color = love_color;
        }
        if (noticeData.noticeEnum == NoticeEnum.ability)
        {
            MonoSingleton<MainCameraManager>.Instance.ShowStretchWhiteEffect(null);
            image.color = ability_color;
        }
    }
    IEnumerator ShowCor(NoticeData noticeData)
    {
        // Fail notices play no sound.
        if (noticeData.noticeEnum != NoticeEnum.fail)
        {
            MonoSingleton<AudioManager>.Instance.PlayAudio("提升");
        }
        // Set at the start of playback so that notices queued during the animation wait rather
        // than start a second chain.
        isShowing = true;
        root.transform.localScale = Vector3.zero;
        NoticeStyleLoad(noticeData);
        root.SetActive(true);
        text.text = noticeData.text;
        // Restores full width, since the previous notice left the banner shrunk to about zero.
        imageRect.sizeDelta = new Vector2(width, imageRect.sizeDelta.y);
        Vector3 tar = new Vector3(1, 1, 1);
        // Halving the gap per step, the pop-in takes 5 steps to pass 0.95 (0.96875) before
        // snapping to 1.
        while (root.transform.localScale.x < 0.95f)
        {
            root.transform.localScale = Vector3.Lerp(root.transform.localScale, tar, 0.5f);
            yield return new WaitForSeconds(0.02f);
        }
        root.transform.localScale = tar;
        yield return new WaitForSeconds(1);
        // Only x shrinks; y keeps its current size. With a 400-unit banner, removing 40% per step
        // takes 12 steps to get under 1.
        tar = new Vector2(0, imageRect.sizeDelta.y);
        while (imageRect.sizeDelta.x > 1)
        {
            imageRect.sizeDelta = Vector2.Lerp(imageRect.sizeDelta, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }
        root.SetActive(false);
        // The played item is the head of the list. Removing it by reference leaves other queued
        // notices in place, even ones with the same text.
        noticeDatas.Remove(noticeData);
        isShowing = false;
        // Playback chains from here, one notice after another, until the list is empty.
        if (noticeDatas.Count > 0)
        {
            StartCoroutine(ShowCor(noticeDatas[0]));
        }
    }
}
